/*
 * Collects starting values and allowed ranges for an electric gate: torques, holdoff and timeout
 * times, _thirtysecond levels, encoder angles, calibration angles per gate size, latch tolerances
 * per size and gearing, and enum choices for gate type, closing direction, jam handling and
 * security switch use. Each tunable number is wrapped in an SLDouble or SLUInt whose display name
 * comes from TranslationSource.Instance. Those lookups sit in field and property initializers, so
 * they run on every construction. The class has no behaviour of its own; it mixes public fields
 * and auto-properties.
 */
using System;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;

namespace Fentenor.Model
{
    [Serializable()]
    public class DevicesElectricGateSetupModel : BaseSetupObject
    {
	    /// <summary>
	    /// Every SLDouble here takes the same arguments: a translated name, a number, a unit type,
	    /// two limit kinds, then three groups of two bounds, a third number and a format. The two
	    /// torque entries are the only ones whose second group is filled in (50 to 250 and 1 to
	    /// 530, Integer format). All the others leave groups two and three at double.MinValue to
	    /// double.MaxValue with 0.0.
	    /// </summary>
	    public SLDouble ManualDumpTorque { get; set; } = new SLDouble(TranslationSource.Instance["Devices_Name_ManualDumpTorque"], 8.473862199788083, E_ValueUnitTypes.Torque, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 5.649241466525389, 28.246207332626945, 1.0, E_FormatSpecifiers.Decimal, 50.0, 250.0, 1.0, E_FormatSpecifiers.Integer, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
	    public SLDouble JammedGateTorque { get; set; } = new SLDouble(TranslationSource.Instance["Devices_Name_JammedGateTorque"], 22.596965866101556, E_ValueUnitTypes.Torque, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 0.11298482933050778, 59.881959545169124, 10.0, E_FormatSpecifiers.Decimal, 1.0, 530.0, 10.0, E_FormatSpecifiers.Integer, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
	    
	    /// <summary>
	    /// Both holdoff times use Integer format in milliseconds. The 600.0 given here lies inside
	    /// 1 to 1000, and CleanoutHoldoffTime's 200.0 lies inside 50 to 2500.
	    /// </summary>
	    public SLDouble ManualOverrideHoldoffTime { get; set; } = new SLDouble(TranslationSource.Instance["Devices_Name_ManualOverrideHoldoffTime"], 600.0, E_ValueUnitTypes.Milliseconds, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 1.0, 1000.0, 1.0, E_FormatSpecifiers.Integer, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
	    public SLDouble CleanoutHoldoffTime { get; set; } = new SLDouble(TranslationSource.Instance["Devices_Name_CleanoutHoldoffTime"], 200.0, E_ValueUnitTypes.Milliseconds, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 50.0, 2500.0, 1.0, E_FormatSpecifiers.Integer, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
	    /// <summary>
	    /// The two gate timeouts are public fields rather than properties, with identical settings:
	    /// 2.0 seconds within 0.05 to 2.5, third value 0.1, FourSig format. Reflection that
	    /// enumerates only properties will not see them.
	    /// </summary>
	    public SLDouble GateTimeoutClose = new SLDouble(TranslationSource.Instance["Devices_Name_GateTimeoutClose"], 2.0, E_ValueUnitTypes.Seconds, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 0.05, 2.5, 0.1, E_FormatSpecifiers.FourSig, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
	    public SLDouble GateTimeoutOpen = new SLDouble(TranslationSource.Instance["Devices_Name_GateTimeoutOpen"], 2.0, E_ValueUnitTypes.Seconds, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 0.05, 2.5, 0.1, E_FormatSpecifiers.FourSig, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);

	    /// <summary>
	    /// The _thirtysecond values are plain uints with no SLDouble wrapper, so nothing in this
	    /// class bounds them. Here 64 equals GateMaxOpLevel_thirtysecond below.
	    /// </summary>
	    public uint JamOpenLevel_thirtysecond = 64;
	    public SLDouble JamOpenTime { get; set; } = new SLDouble(TranslationSource.Instance["Devices_Name_JamRemainOpenTime"], 500.0, E_ValueUnitTypes.Milliseconds, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 1.0, 2500.0, 1.0, E_FormatSpecifiers.Integer, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
	    
	    /// <summary>
	    /// SLUInt takes a shorter argument list: a name, 30U, two limit kinds, and one group of 1U
	    /// to 50U with third value 1U. It has no unit type and no format arguments.
	    /// </summary>
	    public SLUInt GateSpeed { get; set; } = new SLUInt(TranslationSource.Instance["Devices_Name_GateDoorSpeed"], 30U, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 1U, 50U, 1U);
	    /// <summary>
	    /// These levels are unchecked uints. Their initial values rise as GateMinOpLevel (2),
	    /// NoJamDeadband (6), both cleanout levels (48), GateMaxOpLevel (64), but no code here
	    /// enforces that order.
	    /// </summary>
	    public uint GPSAdjustLevel_thirtysecond = 1;
	    public uint GateMaxOpLevel_thirtysecond =  64;
	    public uint GateMinOpLevel_thirtysecond =  2;
	    public uint NoJamDeadband_thirtysecond =  6;
	    public uint DryCleanoutLevel_thirtysecond =  48;
	    public uint LiquidCleanoutLevel_thirtysecond =  48;

	    public uint TrimToggleStepsPer_thirtysecond = 1;
	    
	    /// <summary>
	    /// LatchedEncoder and SoftEncoder share one range, 0.0 to 6.283185307179586 with third
	    /// value 0.008726646259971648. They differ only in name and starting number.
	    /// </summary>
	    public SLDouble LatchedEncoder = new SLDouble(Languages.TranslationSource.Instance["Devices_Name_LatchedEncoder"], 0.19198621771937624, E_ValueUnitTypes.Angle, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 0.0, 6.283185307179586, 0.008726646259971648, E_FormatSpecifiers.FourSig, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
	    public SLDouble SoftEncoder = new SLDouble(Languages.TranslationSource.Instance["Devices_Name_SoftEncoder"], 0.7853981633974483, E_ValueUnitTypes.Angle, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 0.0, 6.283185307179586, 0.008726646259971648, E_FormatSpecifiers.FourSig, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);

	    /// <summary>
	    /// The four calibration angles share a wider range, 0.0 to 13.962634015954636. For each
	    /// gate size, the starting Min value lies below its Max value.
	    /// </summary>
	    public SLDouble Max_Cal_5Inch = new SLDouble(Languages.TranslationSource.Instance["Devices_Name_MaxCal5"], 3.490658503988659, E_ValueUnitTypes.Angle, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 0.0, 13.962634015954636, 0.008726646259971648, E_FormatSpecifiers.FourSig, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
	    public SLDouble Min_Cal_5Inch = new SLDouble(Languages.TranslationSource.Instance["Devices_Name_MinCal5"], 0.3490658503988659, E_ValueUnitTypes.Angle, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 0.0, 13.962634015954636, 0.008726646259971648, E_FormatSpecifiers.FourSig, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
	    public SLDouble Max_Cal_7_5Inch = new SLDouble(Languages.TranslationSource.Instance["Devices_Name_MaxCal75"], 6.981317007977318, E_ValueUnitTypes.Angle, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 0.0, 13.962634015954636, 0.008726646259971648, E_FormatSpecifiers.FourSig, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
	    public SLDouble Min_Cal_7_5Inch = new SLDouble(Languages.TranslationSource.Instance["Devices_Name_MinCal75"], 0.8726646259971648, E_ValueUnitTypes.Angle, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 0.0, 13.962634015954636, 0.008726646259971648, E_FormatSpecifiers.FourSig, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);

	    /// <summary>
	    /// Latch variance has three cases: 5 inch, 7.5 inch with 2 to 1 gearing, and 7.5 inch with
	    /// 1.5 to 1 gearing. Their upper bounds are 0.17453292519943295, 0.4363323129985824 and
	    /// 0.3490658503988659. The matching LatchDeadband entries below reuse the same upper bound
	    /// for each case, and each deadband starts smaller than its variance.
	    /// </summary>
	    public SLDouble MaxLatchVariance_5Inch = new SLDouble(Languages.TranslationSource.Instance["Devices_Name_MaxLatchVariance5"], 0.06143558967020041, E_ValueUnitTypes.Angle, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 0.0, 0.17453292519943295, 0.0017453292519943296, E_FormatSpecifiers.FourSig, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
	    public SLDouble MaxLatchVariance_7_5Inch_2_to_1_Gearing = new SLDouble(Languages.TranslationSource.Instance["Devices_Name_MaxLatchVariance7_5_2to1"], 0.22619467105846514, E_ValueUnitTypes.Angle, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 0.0, 0.4363323129985824, 0.0017453292519943296, E_FormatSpecifiers.FourSig, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
	    public SLDouble MaxLatchVariance_7_5Inch_1_5_to_1_Gearing = new SLDouble(Languages.TranslationSource.Instance["Devices_Name_MaxLatchVariance7_5_1_5to1"], 0.17034413499464657, E_ValueUnitTypes.Angle, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 0.0, 0.3490658503988659, 0.0017453292519943296, E_FormatSpecifiers.FourSig, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);

	    public SLDouble LatchDeadband_5Inch = new SLDouble(Languages.TranslationSource.Instance["Devices_Name_LatchDeadband5"], 0.03839724354387525, E_ValueUnitTypes.Angle, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 0.0, 0.17453292519943295, 0.0017453292519943296, E_FormatSpecifiers.FourSig, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
	    public SLDouble LatchDeadband_7_5Inch_2_to_1_Gearing = new SLDouble(Languages.TranslationSource.Instance["Devices_Name_LatchDeadband7_5_2to1"], 0.1413716694115407, E_ValueUnitTypes.Angle, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 0.0, 0.4363323129985824, 0.0017453292519943296, E_FormatSpecifiers.FourSig, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
	    public SLDouble LatchDeadband_7_5Inch_1_5_to_1_Gearing = new SLDouble(Languages.TranslationSource.Instance["Devices_Name_LatchDeadband7_5_1_5to1"], 0.10646508437165408, E_ValueUnitTypes.Angle, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 0.0, 0.3490658503988659, 0.0017453292519943296, E_FormatSpecifiers.FourSig, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);

	    /// <summary>
	    /// DBVersion starts at 7 here, while the other setup models start at 1 or 2. It is a
	    /// settable property, so any assignment replaces the initializer.
	    /// </summary>
	    public int DBVersion { get; set; } = 7;
	    
	    public E_SecuritySwitchUsage RequireSecuritySwitch = E_SecuritySwitchUsage.Required;
		
	    /// <summary>
	    /// Unknown is the starting gear ratio, even though two 7.5 inch gearings have their own
	    /// latch fields above.
	    /// </summary>
	    public E_7_5_GateGearRatio GateGearRatio_7_5 = E_7_5_GateGearRatio.Unknown;
		public E_GateType GateType = E_GateType.BottomOpenNAIT_V2_00;
		public E_GateClosedPosition GateClosedPosition = E_GateClosedPosition.ClockWise;
		public E_TLElectricGateJamMode JamMode { get; set; } = E_TLElectricGateJamMode.Reverse;
		
		public long CalibratedSerialNumber { get; set; } = -1;
	}
}
