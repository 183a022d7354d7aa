/*
 * Holds the state of a legacy flow controller: heartbeat, firmware text, partly assembled incoming
 * messages with their pointers, rates, hopper status and encoder count. Settings are kept in
 * pairs, Set* for the value wanted and Last* for the value last reported, and the *Set methods say
 * whether each pair agrees. Reset empties the Last* values and message buffers but leaves the Set*
 * values, so any pair whose wanted value is non-empty reads as not set afterwards.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{


	[Serializable]
	public class LegacyIntelliFlowStatus : BaseObjectNonActive
	{
		public bool InValveTest { get; set; } = false;

		public void Reset()  //reset flags so we resend with out errors
		{
			FirmwwareVersion = "";
			FirmwwareDateTime = "";
			HeartBeating = false;
			FCMessagePointer = -1;
			FCMessage = "";
			PDNTMessagePointer = -1;
			PDNTMessage = "";
			VersionMessagePointer = -1;
			VersionMessage = "";

			LastSwathWidth = "";
			LastMeterCal = "";
			LastTAD = "";
			LastTurnsOnValue = "";
			LastTurnsOnOffState = -1;

			Status_Hopper_Open = false;
			Status_Reinit_Ctrl = false;

			CurrentEncoder.Value = -1;
		}

		/// <summary>
		/// True once both firmware strings are non-empty; Reset empties both, which makes this
		/// false.
		/// </summary>
		public bool FirmwareSet()
		{
			return (FirmwwareDateTime.Length > 0 && FirmwwareVersion.Length > 0);
		}

		[NotMapped]
		public string FirmwwareVersion { get; set; } = "";

		[NotMapped]
		public string FirmwwareDateTime { get; set; } = "";

		[NotMapped]
		public bool HeartBeating { get; set; } = false;
		[NotMapped]
		public DateTime LastHeartbeat { get; set; }

		/// <summary>
		/// The pointers start at -1, and Reset returns them and their message strings to that start
		/// state.
		/// </summary>
		[NotMapped]
		public int FCMessagePointer { get; set; } = -1;

		[NotMapped]
		public string FCMessage { get; set; } = "";

		[NotMapped]
		public int PDNTMessagePointer { get; set; } = -1;

		[NotMapped]
		public string PDNTMessage { get; set; } = "";

		[NotMapped]
		public int VersionMessagePointer { get; set; } = -1;

		[NotMapped]
		public string VersionMessage { get; set; } = "";


		public string LastSwathWidth = "";
		public string LastMeterCal = "";
		public string LastTAD = "";
		public string LastTurnsOnValue = "";
		public int LastTurnsOnOffState = -1;

		public string SetSwathWidth = "";
		public string SetMeterCal = "";
		public string SetTAD = "";
		public string SetTurnsOnValue = "";
		public int SetTurnsOnOffState = -1;

		public DateTime LastOutGoingMessage = DateTime.MinValue;

		/// <summary>
		/// string.Compare returning 0 means the strings match; two empty strings also match, so a
		/// setting never given a wanted value reads as set.
		/// </summary>
		public bool SwathSet()
		{
			return (string.Compare(this.LastSwathWidth, this.SetSwathWidth) == 0);
		}

		public bool MeterCalSet()
		{
			return (string.Compare(this.LastMeterCal, this.SetMeterCal) == 0);
		}

		public bool TADSet()
		{
			return (string.Compare(this.LastTAD, this.SetTAD) == 0);
		}

		/// <summary>
		/// A wanted state of 1 needs both the state and the turns-on value to match, and 0 needs
		/// only the state; any other wanted state, including the starting -1, gives false. After
		/// Reset, LastTurnsOnOffState is -1, so this returns false for a wanted state of 0 or 1.
		/// </summary>
		public bool TurnsOnOffSet()
		{
			if (SetTurnsOnOffState == 1)
			{
				return (LastTurnsOnOffState == SetTurnsOnOffState && string.Compare(LastTurnsOnValue, SetTurnsOnValue) == 0);
			}
			else if (SetTurnsOnOffState == 0)
			{
				return (LastTurnsOnOffState == SetTurnsOnOffState);
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Same four display cases as in FalconLiquidStatus: value with unit, dash with short unit,
		/// value only, or " - " when not applying.
		/// </summary>
		public string GetDisplayAppliedRate(bool applying, bool extras = true)
		{
			if (extras)
			{
				if (applying)
				{
					return $"{this.AppliedRate.FormattedValueText()}";
				}
				else
				{
					return $"- {this.AppliedRate.ShortUnit}";
				}
			}
			else
			{
				if (applying)
				{
					return $"{this.AppliedRate.FormattedValueOnlyText()}";
				}
				else
				{
					return " - ";
				}
			}
		}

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

		//these are sent at a rate of 9Hz
		public SLDouble AppliedRate { get; set; } = new SLDouble("Applied Rate", -1, E_ValueUnitTypes.FlowRateWet, E_ValueLimitType.Constant, E_ValueLimitType.Constant);
		public SLDouble FlowRate { get; set; } = new SLDouble("Flow Rate", -1, E_ValueUnitTypes.FlowRateWetVolume, E_ValueLimitType.Constant, E_ValueLimitType.Constant);

		public bool Status_Hopper_Open { get; set; } = false;
		public bool Status_Reinit_Ctrl { get; set; } = false;
		public SLInt CurrentEncoder { get; set; } = new SLInt(TranslationSource.Instance[nameof(Translations.Application_Name_CurrentEncoder)], -1);
	}


}
