/*
 * Holds the runtime state of a display unit: heartbeat and alive time, key presence, hardware and
 * firmware version info and an internal temperature reading. Of the members declared here only
 * ResetState is mapped, and every other one carries NotMapped.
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
	public class FalconDisplayStatus : BaseObjectNonActive
	{
		[NotMapped]
		public bool HeartBeating { get; set; } = false;
		[NotMapped]
		public DateTime LastHeartbeat { get; set; }
		[NotMapped]
		public float AliveSec { get; set; } = 0;

		[NotMapped]
		public bool HasKey { get; set; } = false;
		[NotMapped]
		public VersionInfo FirmwareVersionInfo { get; set; } = new VersionInfo();

		[NotMapped]
		public bool TemperatureValid = false;
		/// <summary>
		/// Starts at -1000 while TemperatureValid starts false, so check the flag before showing
		/// the value; the label comes from the translation table and the value is formatted to one
		/// decimal.
		/// </summary>
		[NotMapped]
		public SLDouble Temperature = new SLDouble(
													pTextLabel: TranslationSource.Instance[nameof(Translations.DiagGPS_Text_InternalTemperature)],
													pInitialValue: -1000,
													pUnitType: E_ValueUnitTypes.Temperature,
													pMinLimitType: E_ValueLimitType.Constant,
													pMaxLimitType: E_ValueLimitType.Constant,
													pMinValueMetric: double.MinValue,
													pMaxValueMetric: double.MaxValue,
													pIntevalMetric: 5.0,
													pFormatSpecifierMetric: E_FormatSpecifiers.One_Decimal);

		public E_FTDIPowerResetState ResetState { get; set; }
		[NotMapped]
		public VersionInfo HardwareVersionInfo { get; set; } = new VersionInfo();
	}


}
