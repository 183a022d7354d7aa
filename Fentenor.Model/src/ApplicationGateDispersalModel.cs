/*
 * Holds gate dispersal settings for dry application: whether automatic dispersal is on, gate edge
 * on and off lead times, and cross-track swath and AOI deviation tolerances with enable flags. The
 * lead times exist twice. One copy is a NotMapped SLDouble carrying label, unit and bounds for the
 * program. The other is a Required plain double with a _DB suffix for the database. Nothing in
 * this class copies between a pair, so code that edits one side must set the other before saving
 * or after loading.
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
    /* Example:
             <GateEdgeOnLeadTime unit="milliseconds">600</GateEdgeOnLeadTime>
             <GateEdgeOffLeadTime unit="milliseconds">300</GateEdgeOffLeadTime>
    <AutoDispersal>false</AutoDispersal>
    <EdgeOnLeadTime unit="milliseconds">600</EdgeOnLeadTime>
    <EdgeOffLeadTime unit="milliseconds">300</EdgeOffLeadTime>
    <SwathDeviationToleranceEnable>false</SwathDeviationToleranceEnable>
    <SwathDeviationTolerance displayUnit="feet" unit="meters">100</SwathDeviationTolerance>
    <AOIDeviationToleranceEnable>false</AOIDeviationToleranceEnable>
    <AOIDeviationTolerance displayUnit="degrees" unit="radians">0.349066</AOIDeviationTolerance>
     */
    [Serializable]
    public class ApplicationGateDispersalModel : BaseSetupObject
    {
        /// <summary>
        /// Has no initializer, so it starts false.
        /// </summary>
        public bool VariableRateUseMinSwathWidth { get; set; }

        [System.ComponentModel.DataAnnotations.Required]
        public bool AutoDispersal { get; set; } = false; // For Dry   

        public int DBVersion { get; set; } = 2; 

        /// <summary>
        /// Defaults to 600 ms. It is kept out of the database, where GateEdgeOnLeadTime_DB stands
        /// in for it.
        /// </summary>
        [NotMappedAttribute]
        public SLDouble GateEdgeOnLeadTime { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_EdgeOnLeadTime"], 600F, E_ValueUnitTypes.Milliseconds, E_ValueLimitType.MinClamps, E_ValueLimitType.MaxClamps, 0F, 100 * 1000F, 1F, E_FormatSpecifiers.StandardZeroDigits);

        [NotMappedAttribute]
        public SLDouble GateEdgeOffLeadTime { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_EdgeOffLeadTime"], 300F, E_ValueUnitTypes.Milliseconds, E_ValueLimitType.MinClamps, E_ValueLimitType.MaxClamps, 0F, 100 * 1000F, 1F, E_FormatSpecifiers.StandardZeroDigits);

        public bool SwathDeviationToleranceEnable { get; set; } = false;
        public SLDouble SwathDeviationTolerance { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_XTrackDeviationTol"], 50, E_ValueUnitTypes.Meters, E_ValueLimitType.MinClamps, E_ValueLimitType.MaxClamps, 10, 100, 1, E_FormatSpecifiers.StandardZeroDigits);


        public bool AOIDeviationToleranceEnable { get; set; } = false;
        /// <summary>
        /// Uses the same radian values as the boom model: a default of 20 degrees and bounds of 10
        /// to 90 degrees in steps of 1 degree.
        /// </summary>
        public SLDouble AOIDeviationTolerance { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_AOIDeviationTolerance"], 0.3490658503988659, E_ValueUnitTypes.Radians, E_ValueLimitType.MinClamps, E_ValueLimitType.MaxClamps, 0.17453292519943295, 1.5707963267948966, 0.017453292519943295, E_FormatSpecifiers.StandardZeroDigits);

        public ApplicationGateDispersalModel()
        {
        }


        /// <summary>
        /// Starts at 0, not at the 600 ms held by GateEdgeOnLeadTime, until something copies the
        /// value across.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public double GateEdgeOnLeadTime_DB { get; set; }

        [System.ComponentModel.DataAnnotations.Required]
        public double GateEdgeOffLeadTime_DB { get; set; }  // must be in milliseconds always


    }
}
