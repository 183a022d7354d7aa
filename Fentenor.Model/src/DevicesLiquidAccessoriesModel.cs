/*
 * Holds liquid-system setup: flowmeter calibration factors, flow switch and boom relay settings,
 * hopper type and pressure transducer use. Calibration factors appear as SLDouble properties
 * marked [NotMapped] beside plain double _DB properties. The class itself never copies values
 * between a pair.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;

namespace Fentenor.Model
{
	/// <summary>
	/// If you have a dual tank, then the IntelliFlow and Boom NormPosition is for both
	/// If you have a Falcon, then there are 2 SLDoubles for meter K (Hopper 2 being ignored)
	/// </summary>
	[Serializable()]
	public class DevicesLiquidAccessoriesModel : BaseSetupObject
	{
		public int DBVersion { get; set; } = 2;
		
		[NotMapped] public SLDouble PrimaryFlowmeterKFactor { get; set; } = new SLDouble(TranslationSource.Instance["Devices_Name_PrimaryFlowCalibrationFactor"], 40.0, E_ValueUnitTypes.Ratio, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 1.0, 1000.0, 1.0, E_FormatSpecifiers.Decimal, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
		public E_FlowSwitchRequirements FlowSwitchInput = E_FlowSwitchRequirements.NotRequired;
		public E_BoomNormalRelayPosition PrimaryBoomRelayNormalPosition { get; set; } = E_BoomNormalRelayPosition.NormalOpen;
		[NotMapped] 	public E_AutoDispersalFlowingRelayOutputCircuitSetting PrimaryBoomRelayOutputCircuitSetting
		{
			get;set;
		}= E_AutoDispersalFlowingRelayOutputCircuitSetting.CloseRelayCircuitToFlow;
		public E_HopperType HopperType = E_HopperType.None;
		public bool UseIntelliFlowPressureTransducer = false;
		
		/// <summary>
		/// The Falcon factor has the same shape as the primary factor, except that its first
		/// group's upper bound is 2000.0 instead of 1000.0.
		/// </summary>
		[NotMapped] public SLDouble FalconHopperMeterKFactor
		{
			get; set;
		} = new SLDouble(TranslationSource.Instance["Devices_Name_FalconFlowCalibrationFactor"], 40.0, E_ValueUnitTypes.Ratio, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 1.0, 2000.0, 1.0, E_FormatSpecifiers.Decimal, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
		
		/// <summary>
		/// PrimaryFlowmeterKFactor_DB is itself [NotMapped], unlike the two [Required] _DB values
		/// after it. IF2HopperMeterKFactor_DB has no SLDouble partner in this class.
		/// </summary>
		[NotMapped]
		public double PrimaryFlowmeterKFactor_DB { get; set; }
		[Required]
		public double FalconHopperMeterKFactor_DB { get; set; }
		[Required]
		public double IF2HopperMeterKFactor_DB { get; set; }
	}
}
