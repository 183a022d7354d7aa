using Newtonsoft.Json;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web.Mvc;

namespace Fentenor.Model
{
	/// <summary>
	/// Live state of the display unit; most members are NotMapped, so only ResetState and the base
	/// class data reach the database.
	/// </summary>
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
		[NotMapped]
		public SLDouble Temperature = new SLDouble(
													title: TranslationSource.Instance[nameof(Translations.DiagGPS_Text_InternalTemperature)],
													setValue: -1000,
													valueType: E_ValueUnitTypes.Temperature,
													minSetting: E_ValueLimitType.Constant,
													maxSetting: E_ValueLimitType.Constant,
													minValue: double.MinValue,
													maxValue: double.MaxValue,
													precision: 5.0,
													formatting: E_FormatSpecifiers.One_Decimal);

		/// <summary>
		/// Unlike the other members here, this one is mapped and so is persisted.
		/// </summary>
		public E_FTDIPowerResetState ResetState { get; set; }
		[NotMapped]
		public VersionInfo HardwareVersionInfo { get; set; } = new VersionInfo();
	}


}
