/*
 * Holds the state reported by a liquid flow controller: heartbeat, flow and control state, rates,
 * valve positions, voltage, per-setting configuration acknowledgements, and ECU and software
 * identity text that arrives in pages and bytes. Valve positions are kept in percent, and three
 * read-only properties turn them into degrees on each read. Reset returns received values,
 * configuration statuses and identity buffers to their starting values, after which ECUSet and
 * SWSet report false until the identity text is filled again. The display helpers format
 * ApplicationRate and FlowRate for the screen and hide the number when nothing is being applied.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{


	[Serializable]
	public class FalconLiquidStatus : BaseObjectNonActive
	{
		//start of received data
		[NotMapped]
		public bool HeartBeating { get; set; } = false;
		[NotMapped]
		public DateTime LastHeartBeat { get; set; }
		public DateTime LastEnableSet { get; set; }

		public SLDouble StandardDeviation { get; set; } = new SLDouble("Flowmeter Standard Deviation", -1, E_ValueUnitTypes.Percent, E_ValueLimitType.Constant, E_ValueLimitType.Constant);

		public E_FalconFlowState State { get; set; } = E_FalconFlowState.Unknown;

		public E_FalconFlowControlState ControlState { get; set; } = E_FalconFlowControlState.Unknown;

		public SLDouble TargetRateCumulative { get; set; } = new SLDouble("Cum Target Rate", -1, E_ValueUnitTypes.LiquidFlowRate, E_ValueLimitType.Constant, E_ValueLimitType.Constant);

		public double _lastTargetRate = -1; //this is in % for most, and rate for RawFloat... 0 -> 1 val, we use per application swath/speed, if these change w have to review in the Recieve data operations for out of bounds numbers, otherwise dont need to change here

		//information back on what we have configured
		public E_ConfigSentStatus ConfigMeterCal { get; set; } = E_ConfigSentStatus.None;
		public E_ConfigSentStatus ConfigSwathWidth { get; set; } = E_ConfigSentStatus.None;
		public E_ConfigSentStatus ConfigPIDkp { get; set; } = E_ConfigSentStatus.None;
		public E_ConfigSentStatus ConfigPIDki { get; set; } = E_ConfigSentStatus.None;
		public E_ConfigSentStatus ConfigPIDkd { get; set; } = E_ConfigSentStatus.None;
		public E_ConfigSentStatus ConfigTolerance { get; set; } = E_ConfigSentStatus.None;
		public E_ConfigSentStatus ConfigGeneral { get; set; } = E_ConfigSentStatus.None;


		/// <summary>
		/// The getter rewrites the cached degree value from ValvePositionCurrent on every read,
		/// mapping 0–100 percent onto 0–90 degrees, so a Value of 50 gives (50 / 100) * 90 = 45.
		/// The same instance is returned each time, so a held reference changes only when the
		/// property is read again.
		/// </summary>
		public SLDouble ValvePositionCurrentDegrees
		{
			get
			{
				_valvePositionCurrentDegrees.UserValue = (ValvePositionCurrent.Value / 100) * 90;
				return _valvePositionCurrentDegrees;
			}
		}

		private SLDouble _valvePositionCurrentDegrees = new SLDouble("Valve Position", -1, E_ValueUnitTypes.Degrees, E_ValueLimitType.Inside_Limit, E_ValueLimitType.Inside_Limit, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.One_Decimal);

		/// <summary>
		/// Same percent-to-degree mapping as ValvePositionCurrentDegrees, applied to
		/// OpenedPosition.
		/// </summary>
		public SLDouble OpenedPositionDegrees
		{
			get
			{
				_openedPositionDegrees.UserValue = (OpenedPosition.Value / 100) * 90;
				return _openedPositionDegrees;
			}
		}

		private SLDouble _openedPositionDegrees = new SLDouble("Full-Open Position", -1, E_ValueUnitTypes.Degrees, E_ValueLimitType.Inside_Limit, E_ValueLimitType.Inside_Limit, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.One_Decimal);

		/// <summary>
		/// Same mapping for ClosedPosition, so 100 percent reads as 90 degrees.
		/// </summary>
		public SLDouble ClosedPositionDegrees
		{
			get
			{
				_closedPositionDegrees.UserValue = (ClosedPosition.Value / 100) * 90;
				return _closedPositionDegrees;
			}
		}

		private SLDouble _closedPositionDegrees = new SLDouble("Full-Closed Position", -1, E_ValueUnitTypes.Degrees, E_ValueLimitType.Inside_Limit, E_ValueLimitType.Inside_Limit, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.One_Decimal);

		//Operational sensor data
		public SLDouble ApplicationRate { get; set; } = new SLDouble("Application Rate", -1, E_ValueUnitTypes.LiquidFlowRate, E_ValueLimitType.Constant, E_ValueLimitType.Constant);

		public SLDouble FlowRate { get; set; } = new SLDouble("Flow Rate", -1, E_ValueUnitTypes.FlowRateLiquidVolume, E_ValueLimitType.Constant, E_ValueLimitType.Constant);

		public SLDouble TargetValvePosition { get; set; } = new SLDouble("Target Valve Position", -1, E_ValueUnitTypes.Percent, E_ValueLimitType.Inside_Limit, E_ValueLimitType.Inside_Limit, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.One_Decimal);

		public SLDouble ValvePositionCurrent { get; set; } = new SLDouble("Valve Position", -1, E_ValueUnitTypes.Percent, E_ValueLimitType.Inside_Limit, E_ValueLimitType.Inside_Limit, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.One_Decimal);

		public SLDouble OpenedPosition { get; set; } = new SLDouble("Full-Open Position", -1, E_ValueUnitTypes.Percent, E_ValueLimitType.Inside_Limit, E_ValueLimitType.Inside_Limit, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.One_Decimal);

		public SLDouble ClosedPosition { get; set; } = new SLDouble("Full-Closed Position", -1, E_ValueUnitTypes.Percent, E_ValueLimitType.Inside_Limit, E_ValueLimitType.Inside_Limit, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.One_Decimal);

		public SLDouble Voltage = new SLDouble(TranslationSource.Instance[nameof(Translations.Enum_ValueUnit_Voltage)], 0.0,
													pUnitType: E_ValueUnitTypes.Voltage,
													pMinLimitType: E_ValueLimitType.Constant,
													pMaxLimitType: E_ValueLimitType.Constant,
													pMinValueMetric: double.MinValue,
													pMaxValueMetric: double.MaxValue,
													pIntevalMetric: 5.0,
													pFormatSpecifierMetric: E_FormatSpecifiers.One_Decimal);
		/// <summary>
		/// Sets heartbeat to false, both states to Unknown, the rates, positions, voltage and
		/// standard deviation to zero, every configuration status to None, _lastTargetRate to -1,
		/// and the ECU and software buffers back to their declared defaults. TargetRateCumulative,
		/// TargetValvePosition, LastEnableSet and LastHeartBeat keep their values.
		/// </summary>
		public void Reset()
		{
			HeartBeating = false;

			State = E_FalconFlowState.Unknown;
			ControlState = E_FalconFlowControlState.Unknown;

			FlowRate.UserValue = 0;
			ApplicationRate.UserValue = 0;
			ValvePositionCurrent.Value = 0;
			OpenedPosition.Value = 0;
			ClosedPosition.Value = 0;
			Voltage.Value = 0;

			ConfigMeterCal = E_ConfigSentStatus.None;
			ConfigSwathWidth = E_ConfigSentStatus.None;
			ConfigPIDkp = E_ConfigSentStatus.None;
			ConfigPIDki = E_ConfigSentStatus.None;
			ConfigPIDkd = E_ConfigSentStatus.None;
			ConfigTolerance = E_ConfigSentStatus.None;
			ConfigGeneral = E_ConfigSentStatus.None;

			_lastTargetRate = -1;

			ECUPages = -1;
			ECUBytes = -1;
			ECUCurrentPage = -1;
			ECUCurrentByte = -1;
			ECUString = "";
			ECUPartNumber = "";
			ECUSerialNumber = "";
			ECULocation = "";
			ECUType = "";
			ECUMfgName = "";
			ECUDate = "";

			SWPages = -1;
			SWBytes = -1;
			SWCurrentPage = -1;
			SWCurrentByte = -1;
			SWString = "";

			StandardDeviation.Value = 0;

			ManualTrimSteps = 0;
		}

		/// <summary>
		/// With extras, the applied rate is shown with its unit, or as a dash and the short unit
		/// when not applying; without extras, only the number is shown, or " - " when not applying.
		/// When applying is false the stored value is never shown.
		/// </summary>
		public string GetDisplayAppliedRate(bool applying, bool extras = true)
		{
			if (extras)
			{
				if (applying)
				{
					return $"{this.ApplicationRate.FormattedValueText()}";
				}
				else
				{
					return $"- {this.ApplicationRate.ShortUnit}";
				}
			}
			else
			{
				if (applying)
				{
					return $"{this.ApplicationRate.FormattedValueOnlyText()}";
				}
				else
				{
					return " - ";
				}
			}
		}

		/// <summary>
		/// Same four cases as GetDisplayAppliedRate, using FlowRate.
		/// </summary>
		public string GetDisplayFlowRate(bool applying, bool extras = true)
		{
			if (extras)
			{
				if (applying)
				{
					return $"{this.FlowRate.FormattedValueText()}";
				}
				else
				{
					return $"- {this.FlowRate.ShortUnit}";
				}
			}
			else
			{
				if (applying)
				{
					return $"{this.FlowRate.FormattedValueOnlyText()}";
				}
				else
				{
					return " - ";
				}
			}
		}

		/// <summary>
		/// Page and byte counts start at -1 and Reset returns them there, while the ECU strings
		/// start empty.
		/// </summary>
		public int ECUPages = -1;
		public int ECUBytes = -1;

		public int ECUCurrentPage = -1;
		public int ECUCurrentByte = -1;

		public string ECUString = "";
		public string ECUPartNumber = "";
		public string ECUSerialNumber = "";
		public string ECULocation = "";
		public string ECUType = "";
		public string ECUMfgName = "";
		public string ECUDate = "";

		public int ManualTrimSteps { get; set; } = 0;

		/// <summary>
		/// True only when part number, serial number, type, manufacturer and date are all
		/// non-empty; ECUString and ECULocation are not checked.
		/// </summary>
		public bool ECUSet()
		{
			return (ECUPartNumber.Length > 0 && ECUSerialNumber.Length > 0 && ECUType.Length > 0 && ECUMfgName.Length > 0 && ECUDate.Length > 0);
		}

		public int SWPages = -1;
		public int SWBytes = -1;

		public int SWCurrentPage = -1;
		public int SWCurrentByte = -1;

		public string SWString = "";

		/// <summary>
		/// The last 7 characters hold the count, so 100 bytes are complete at 93 characters. With
		/// SWBytes at -1 no count has been received and this is false.
		/// </summary>
		public bool SWSet()
		{
			// With SWBytes from 0 to 7 the bound is zero or negative, so even an empty SWString
			// counts as complete once any count has arrived.
			return (SWBytes >= 0 && SWString.Length >= SWBytes - 7); //strip of 7 character for the count at the end
		}
	}


}
