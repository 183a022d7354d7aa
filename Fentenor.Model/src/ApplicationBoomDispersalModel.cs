/*
 * Holds the boom dispersal settings for an application setup: edge on and off lead times in
 * milliseconds, and cross-track swath and AOI deviation tolerances, each tolerance with its own
 * enable flag. Each measured value is an SLDouble built with a translated label, a default, a
 * unit, two clamp flags and bounds, so a new instance already carries usable defaults.
 */
using System;
using Fentenor.Units;
using Fentenor.Enums;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations.Schema;
using Fentenor.Languages;

namespace Fentenor.Model
{
    /*     <AutoDispersal>true</AutoDispersal>
    <EdgeOnLeadTime unit="milliseconds">100</EdgeOnLeadTime>
    <EdgeOffLeadTime unit="milliseconds">100</EdgeOffLeadTime>
    <SwathDeviationToleranceEnable>false</SwathDeviationToleranceEnable>
    <SwathDeviationTolerance displayUnit="feet" unit="meters">100</SwathDeviationTolerance>
    <AOIDeviationToleranceEnable>false</AOIDeviationToleranceEnable>
    <AOIDeviationTolerance displayUnit="degrees" unit="radians">0.349066</AOIDeviationTolerance>
    */
    [Serializable]
    public class ApplicationBoomDispersalModel : BaseSetupObject
    {
        /// <summary>
        /// Starts at 2 on every new instance, and nothing in this class changes it.
        /// </summary>
        public int DBVersion { get; set; } = 2;

        /// <summary>
        /// Json.NET leaves this property out when it is null on output. On input it ignores a null
        /// token, so the 100 ms default built here survives.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SLDouble BoomEdgeOnLeadTime { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_EdgeOnLeadTime"], 100F, E_ValueUnitTypes.Milliseconds, E_ValueLimitType.MinClamps, E_ValueLimitType.MaxClamps, 0F, 100 * 1000F, 1F, E_FormatSpecifiers.StandardZeroDigits);

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SLDouble BoomEdgeOffLeadTime { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_EdgeOffLeadTime"], 100F, E_ValueUnitTypes.Milliseconds, E_ValueLimitType.MinClamps, E_ValueLimitType.MaxClamps, 0F, 100 * 1000F, 1F, E_FormatSpecifiers.StandardZeroDigits);

        public bool SwathDeviationToleranceEnable { get; set; } = false;
        public SLDouble SwathDeviationTolerance { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_XTrackDeviationTol"], 50, E_ValueUnitTypes.Meters, E_ValueLimitType.MinClamps, E_ValueLimitType.MaxClamps, 10, 100, 1, E_FormatSpecifiers.StandardZeroDigits);


        public bool AOIDeviationToleranceEnable { get; set; } = false;
        /// <summary>
        /// Stored in radians. The default 0.349 rad is 20 degrees, and the following arguments
        /// equal 10 degrees, 90 degrees and 1 degree.
        /// </summary>
        public SLDouble AOIDeviationTolerance { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_AOIDeviationTolerance"], 0.3490658503988659, E_ValueUnitTypes.Radians, E_ValueLimitType.MinClamps, E_ValueLimitType.MaxClamps, 0.17453292519943295, 1.5707963267948966, 0.017453292519943295, E_FormatSpecifiers.StandardZeroDigits);

        public ApplicationBoomDispersalModel()
        {
        }

        /// <summary>
        /// NotMapped keeps this flag out of the database mapping, so it is not stored with the
        /// mapped properties and starts false on each new instance.
        /// </summary>
        [NotMappedAttribute]
        public bool AutoDispersal { get; set; }


    }
}
