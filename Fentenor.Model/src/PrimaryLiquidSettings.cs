/*
 * Holds primary liquid settings: a PGTSetting, a flowmeter Z factor and a TAD value built with
 * translated names and 40 as the second argument, plus copies prefixed _last. Each instance builds
 * its own objects.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;
using System.Xml.Serialization;

namespace Fentenor.Model
{
    [Serializable]
    public class PrimaryLiquidSettings
    {
        public bool Received = false;
        public PGTSetting PGTSetting = new PGTSetting();
        public SLDouble FlowmeterZFactor { get; set; } = new SLDouble(TranslationSource.Instance["Devices_Name_PrimaryFlowCalibrationFactor"], 40d, E_ValueUnitTypes.flowmeter_zfactor, E_ValueLimitType.MinMax, E_ValueLimitType.MinMax, 1d, 2000d, 0.1, E_FormatSpecifiers.F2);
        public SLInt TAD { get; set; } = new SLInt(TranslationSource.Instance["Devices_Name_TurnAroundDelay"], 40, E_ValueLimitType.MinMax, E_ValueLimitType.MinMax, 0, 255, 1);
        public bool UseIntelliFlowPressureTransducer = false;

        /// <summary>
        /// The _last copies start as a separate PGTSetting and -1 values, so they differ from the
        /// 40 passed above until assigned; -1f widens to exactly -1.0.
        /// </summary>
        public PGTSetting _lastPGTSetting = new PGTSetting();
        public double _lastFlowmeterZFactor = -1f;
        public int _lastTAD = -1;

    }
}
