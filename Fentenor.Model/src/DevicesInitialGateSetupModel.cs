/*
 * Stores a gate actuation pulse time (20.0 ms within 10 to 1500, Integer format) and the type of
 * the uncontrolled gate as a serializable setup object.
 */
using System;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;

namespace Fentenor.Model
{
    [Serializable()]
    public class DevicesInitialGateSetupModel : BaseSetupObject
    {
	    public SLDouble GateActuatePulseTime = new SLDouble(Languages.TranslationSource.Instance["Devices_Name_GateActuationTime"], 20.0, E_ValueUnitTypes.Milliseconds, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 10.0, 1500.0, 10.0, E_FormatSpecifiers.Integer, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
		public int DBVersion { get; set; } = 1;
		
		public E_GateType UnControlledGateType = E_GateType.BottomOpenNAIT_V2_00;
	}
}
