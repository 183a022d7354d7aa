using System;
using System.ComponentModel.DataAnnotations.Schema;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;

namespace Fentenor.Model
{
	/// <summary>
	/// This class is needed to remember the IntelliFlow2 items since we might not connect to an IntelliFlow for the next flight
	/// </summary>
	[Serializable()]
	public class DevicesLastIF2_3SettingsModel : BaseSetupObject
	{
		/// <summary>
		/// Record layout version for the remembered IntelliFlow settings.
		/// </summary>
		public int DBVersion { get; set; } = 1;
		
		public string SerialNumber { get; set; } ="";
		public PGTSetting PGTSetting { get; set; } = new PGTSetting();
		/// <summary>
		/// The -1 default lies below the lower limit of 1. TAD's -1 likewise falls under its 0 to
		/// 255 range.
		/// </summary>
		public SLDouble FlowmeterZFactor { get; set; } = new SLDouble(TranslationSource.Instance["Devices_Name_PrimaryFlowCalibrationFactor"], -1.0, E_ValueUnitTypes.Ratio, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 1.0, 1000.0, 1.0, E_FormatSpecifiers.Decimal, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
		public SLInt TAD { get; set; } = new SLInt(TranslationSource.Instance["Devices_Name_TurnAroundDelay"],-1, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 0, 255, 1);
		public bool UseIntelliFlowPressureTransducer = false;
	}
}
