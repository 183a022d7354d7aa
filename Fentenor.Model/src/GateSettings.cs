/*
 * Holds gate configuration as public fields with defaults: enum selections, two encoder values and
 * five timing values wrapped in SLInt or SLDouble with translated names, three raw uint levels,
 * and a small record pairing a calibration index with two integers. No method here reads or
 * changes them. Each field's initializer runs once per new instance, so every instance starts from
 * the same defaults.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    /// <summary>
    /// [Serializable] lets runtime serializers handle this type, and Newtonsoft.Json also picks up
    /// public fields by default, so renaming a field changes its name in any JSON produced from it.
    /// </summary>
    [Serializable]
    public class GateSettings
    {
        /// <summary>
        /// Starts false on every new instance; nothing in this class sets it.
        /// </summary>
        public bool Received = false;

        public E_GateEncoderType EncoderType = E_GateEncoderType.Display;

        public E_GateClosedPosition GateClosedPosition = E_GateClosedPosition.Closed;

        public E_GateReverseEncoder ReverseEncoder = E_GateReverseEncoder.HEDB;

        public E_DryGateDevices DryGateDevices = E_DryGateDevices.NormalWithDevices;

        /// <summary>
        /// The display name comes from the TranslationSource.Instance indexer, read once when the
        /// instance is built, so a later language switch does not change it here.
        /// </summary>
        public SLInt LatchedEncoder = new SLInt(TranslationSource.Instance["Devices_Name_LatchedEncoder"], -1, E_ValueLimitType.MinMax, E_ValueLimitType.MinMax, 0, 10000, 1);

        public SLInt SoftEncoder = new SLInt(TranslationSource.Instance["Devices_Name_SoftEncoder"], -1, E_ValueLimitType.MinMax, E_ValueLimitType.MinMax, 0, 10000, 1);


        /// <summary>
        /// The three _thirtysecond levels are plain uints starting at 0, with no limit types
        /// attached, unlike the SLInt and SLDouble fields around them.
        /// </summary>
        public uint GateMaxOpLevel_thirtysecond = 0;

        public uint GateMinOpLevel_thirtysecond = 0;

        public uint GateMaxPhysicalLevel_thirtysecond = 0;

        /// <summary>
        /// Only this timing value passes E_FormatSpecifiers.F2 and the literals 0, 25.5 and 0.1;
        /// the three timeouts share 0.05, 2.5 and 0.1, while GateOpenTimeDuration uses 1.5 in place
        /// of 2.5.
        /// </summary>
        public SLDouble GateMaxAutoRuntime = new SLDouble(TranslationSource.Instance["Application_Name_GateMaxAutoRuntime"], -1, E_ValueUnitTypes.gate_time_three_digi, E_ValueLimitType.MinMax, E_ValueLimitType.MinMax, 0, 25.5, 0.1, E_FormatSpecifiers.F2);

        public SLDouble GateTimeoutClose = new SLDouble(TranslationSource.Instance["Devices_Name_GateTimeoutClose"], -1, E_ValueUnitTypes.gate_time_three_digi, E_ValueLimitType.MinMax, E_ValueLimitType.MinMax, 0.05, 2.5, 0.1);

        public SLDouble GateTimeoutOpen = new SLDouble(TranslationSource.Instance["Devices_Name_GateTimeoutOpen"], -1, E_ValueUnitTypes.gate_time_three_digi, E_ValueLimitType.MinMax, E_ValueLimitType.MinMax, 0.05, 2.5, 0.1);

        public SLDouble GateTimeoutOverClose = new SLDouble(TranslationSource.Instance["Devices_Name_GateTimeoutOverClose"], -1, E_ValueUnitTypes.gate_time_three_digi, E_ValueLimitType.MinMax, E_ValueLimitType.MinMax, 0.05, 2.5, 0.1);

        public SLDouble GateOpenTimeDuration = new SLDouble(TranslationSource.Instance["Application_Name_GateOpenTimeDuration"], -1, E_ValueUnitTypes.gate_time_three_digi, E_ValueLimitType.MinMax, E_ValueLimitType.MinMax, 0.05, 1.5, 0.1);




        public E_GateType GateType = E_GateType.Hall;

        public int GateMaxEncoderSettings = 0;
    }

    /// <summary>
    /// Index names the calibration item the two integers belong to; both integers default to 0.
    /// </summary>
    [Serializable]
    public class GateCalibrationUpdateInfo
    {
        public E_CANDryCalibrationInfoFromFlowController Index;
        public int val1 = 0;
        public int val2 = 0;
    }
}
