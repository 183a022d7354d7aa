/*
 * Holds the state of a GIU and its receiver as plain members with default values and no logic. It
 * covers the command in progress and its parameters, flags for received logs, collected
 * satellite-tracking data, per-constellation elevation values, one tracking condition per
 * satellite PRN, and health and CAN-bus flags. Every member named Updating… is a public field,
 * while the values beside it are auto-properties of a matching or related type, so code that
 * copies a pending value into its current slot must bridge any type difference. Each new instance
 * starts from these initializers, so it reports an idle command state, no logs received and NEVER
 * for every satellite. Members marked NotMapped are left out by Entity Framework style mapping,
 * and unmarked ones, including all of the first region, are mapped.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
using Fentenor.Units;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Fentenor.Model
{
    [Serializable]
    public partial class GIUStatus : BaseObjectNonActive
    {
        #region Properties

        //This is a list of variables (which will be column names in the database)


        public E_NovatelGeneralCommand UpdatingCommandType = E_NovatelGeneralCommand.Unused;
        /// <summary>
        /// Starts at Idle for each new instance, and nothing in these declarations moves it on. The
        /// code that runs a command sequence must set each step explicitly, and must set Idle again
        /// to return to the resting state a fresh object has.
        /// </summary>
        public E_GIUNovatelCommandState NovatelCommandState { get; set; } = E_GIUNovatelCommandState.Idle;
        /// <summary>
        /// The initializer gives each instance its own empty list, so characters can be appended to
        /// a fresh object without a null check. The setter is public, so a caller can swap in
        /// another list or null, and anyone still holding the old list then sees a different object
        /// from this one.
        /// </summary>
        public List<char> CommandString { get; set; } = new List<char>();
        /// <summary>
        /// Unlike every other flag in this block, this one defaults to true, so a fresh status
        /// already has writing selected. Code that wants a read first has to clear it.
        /// </summary>
        public bool CommandWrite { get; set; } = true;
        /// <summary>
        /// The three received flags start false and are independent of each other. A caller waiting
        /// for the SBAS, elevation and tracking logs must test each one, and nothing here resets
        /// them between commands.
        /// </summary>
        public bool SBASLogReceived { get; set; } = false;
        public bool ElevLogReceived { get; set; } = false;
        public bool TrackSVLogReceived { get; set; } = false;
        /// <summary>
        /// Kept apart from TrackSVLogReceived so that a tracking log whose entries are still
        /// arriving can be told apart from one that has finished. Both start false.
        /// </summary>
        public bool TrackSVLogIncoming { get; set; } = false;
        /// <summary>
        /// Collects TrackSVData entries and has no capacity bound of its own, so the list can grow
        /// without limit. The overflow flag below is a separate bool that only changes when the
        /// code filling the list sets or clears it.
        /// </summary>
        public List<TrackSVData> TrackSVDataList { get; set; } = new List<TrackSVData>();
        public bool TrackSVDataListPossibleOverflow { get; set; } = false;

        /// <summary>
        /// SettingDefault, NovatelDefaultState and SettingDefaultCountdown start together as false,
        /// Idle and 0, the resting state of a fresh instance. If one of them is reset while the
        /// others are left changed, the object holds a mix that no fresh instance ever has.
        /// </summary>
        public bool SettingDefault { get; set; } = false;
        public E_NovatelSettingDefaultOrder NovatelDefaultState { get; set; } = E_NovatelSettingDefaultOrder.Idle;
        /// <summary>
        /// A plain int starting at 0 with no bound of its own. Decrementing it from 0 gives -1, so
        /// its range is only what the code that counts it keeps.
        /// </summary>
        public int SettingDefaultCountdown { get; set; } = 0;



        /// <summary>
        /// UpdatingSBASPRN is an E_NovatelPRN that defaults to Any, while the SBASprn property
        /// below is a byte that defaults to 0. Moving a value between them needs an explicit cast,
        /// and the two defaults are values of different types, not the same setting.
        /// </summary>
        public E_SBASSystem UpdatingSBASSystemType = E_SBASSystem.Unknown;
        public E_NovatelPRN UpdatingSBASPRN = E_NovatelPRN.Any;

        /// <summary>
        /// Has the same default, SV_Status_change_non_important, as UpdatingTrackSVConstellation,
        /// but the two are separate fields. Choosing a constellation for an elevation update
        /// therefore leaves the one chosen for a tracking update untouched, and the reverse.
        /// </summary>
        public E_Constellation UpdatingElevationConstellation = E_Constellation.SV_Status_change_non_important;

        /// <summary>
        /// Unlike the other Updating members, this is an object created for each instance. It is
        /// built from the label "Elevation", the value 0, two E_ValueLimitType.Limit arguments and
        /// the numbers -5, 89 and 1. Any range it enforces lives inside SLInt; the plain int
        /// ElevAngle properties below have no such limit.
        /// </summary>
        public SLInt UpdatingElevationAngle = new SLInt("Elevation", 0, E_ValueLimitType.Limit, E_ValueLimitType.Limit, -5, 89, 1);

        /// <summary>
        /// With UpdatingTrackSVCondition below, these two fields pick the constellation, PRN and
        /// condition for a tracking update. Any is the default PRN, so a fresh object names no
        /// single satellite.
        /// </summary>
        public E_Constellation UpdatingTrackSVConstellation = E_Constellation.SV_Status_change_non_important;
        public E_NovatelPRN UpdatingTrackSVPRN = E_NovatelPRN.Any;

        /// <summary>
        /// Shares its type and its NEVER default with every TrackSVCondition property, so its value
        /// can be assigned to any of them directly without conversion.
        /// </summary>
        public E_TrackSVCondition UpdatingTrackSVCondition = E_TrackSVCondition.NEVER;

        /// <summary>
        /// SBASSystem uses the same E_SBASSystem type and Unknown default as
        /// UpdatingSBASSystemType, so the two can be compared or copied directly. SBASprn needs the
        /// cast noted above.
        /// </summary>
        public E_SBASSystem SBASSystem { get; set; } = E_SBASSystem.Unknown;
        public byte SBASprn { get; set; } = 0;

        /// <summary>
        /// Holds one int per constellation, seven in all, for the same seven constellations that
        /// have TrackSVCondition groups below. Each starts at 0 and has no range check on
        /// assignment. Nothing maps an E_Constellation value to one of these properties, so code
        /// that picks one by constellation has to branch on it by hand.
        /// </summary>
        public int ElevAngleGPS { get; set; } = 0;
        public int ElevAngleGLONASS { get; set; } = 0;
        public int ElevAngleSBAS { get; set; } = 0;
        public int ElevAngleGalileo { get; set; } = 0;
        public int ElevAngleBeiDou { get; set; } = 0;
        public int ElevAngleQZSS { get; set; } = 0;
        public int ElevAngleNAVIC { get; set; } = 0;

        /// <summary>
        /// Each satellite has its own property instead of an entry in a collection; here there are
        /// 32, for GPS PRN 1 to 32. Reading or writing one by number needs a switch or a name-based
        /// lookup, and a PRN outside the range has no property at all. Every one starts at NEVER.
        /// </summary>
        public E_TrackSVCondition TrackSVConditionGPSPRN1 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN2 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN3 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN4 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN5 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN6 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN7 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN8 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN9 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN10 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN11 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN12 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN13 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN14 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN15 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN16 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN17 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN18 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN19 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN20 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN21 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN22 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN23 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN24 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN25 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN26 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN27 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN28 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN29 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN30 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN31 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGPSPRN32 { get; set; } = E_TrackSVCondition.NEVER;

        /// <summary>
        /// Holds 39 SBAS properties for PRN 120 to 158, consecutive with no gaps. The names carry
        /// the PRN itself, not an offset from the first, so PRN 135 is TrackSVConditionSBASPRN135.
        /// </summary>
        public E_TrackSVCondition TrackSVConditionSBASPRN120 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN121 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN122 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN123 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN124 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN125 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN126 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN127 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN128 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN129 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN130 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN131 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN132 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN133 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN134 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN135 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN136 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN137 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN138 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN139 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN140 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN141 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN142 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN143 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN144 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN145 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN146 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN147 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN148 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN149 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN150 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN151 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN152 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN153 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN154 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN155 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN156 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN157 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionSBASPRN158 { get; set; } = E_TrackSVCondition.NEVER;

        /// <summary>
        /// The GLONASS numbers run from 38 to 61, giving 24 properties, so unlike GPS there is no
        /// PRN1. A name built from a GLONASS PRN between 1 and 37 finds no property.
        /// </summary>
        public E_TrackSVCondition TrackSVConditionGLONASSPRN38 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN39 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN40 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN41 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN42 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN43 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN44 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN45 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN46 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN47 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN48 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN49 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN50 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN51 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN52 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN53 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN54 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN55 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN56 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN57 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN58 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN59 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN60 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGLONASSPRN61 { get; set; } = E_TrackSVCondition.NEVER;

        /// <summary>
        /// Holds 36 Galileo properties for PRN 1 to 36. These numbers overlap GPS and BeiDou, so a
        /// lookup has to include the constellation: PRN 5 exists as GPSPRN5, GalileoPRN5 and
        /// BeiDouPRN5, three independent values.
        /// </summary>
        public E_TrackSVCondition TrackSVConditionGalileoPRN1 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN2 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN3 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN4 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN5 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN6 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN7 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN8 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN9 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN10 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN11 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN12 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN13 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN14 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN15 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN16 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN17 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN18 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN19 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN20 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN21 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN22 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN23 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN24 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN25 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN26 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN27 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN28 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN29 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN30 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN31 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN32 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN33 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN34 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN35 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionGalileoPRN36 { get; set; } = E_TrackSVCondition.NEVER;

        /// <summary>
        /// Holds 10 QZSS properties for PRN 193 to 202, the smallest group in the class. Their
        /// numbers do not overlap any other group here.
        /// </summary>
        public E_TrackSVCondition TrackSVConditionQZSSPRN193 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionQZSSPRN194 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionQZSSPRN195 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionQZSSPRN196 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionQZSSPRN197 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionQZSSPRN198 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionQZSSPRN199 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionQZSSPRN200 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionQZSSPRN201 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionQZSSPRN202 { get; set; } = E_TrackSVCondition.NEVER;

        /// <summary>
        /// BeiDou is the largest group, with 63 properties for PRN 1 to 63. Counting all seven
        /// groups, the class holds 218 TrackSVCondition properties, and none has a NotMapped
        /// attribute, so each is mapped.
        /// </summary>
        public E_TrackSVCondition TrackSVConditionBeiDouPRN1 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN2 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN3 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN4 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN5 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN6 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN7 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN8 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN9 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN10 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN11 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN12 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN13 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN14 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN15 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN16 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN17 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN18 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN19 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN20 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN21 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN22 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN23 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN24 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN25 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN26 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN27 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN28 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN29 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN30 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN31 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN32 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN33 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN34 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN35 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN36 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN37 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN38 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN39 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN40 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN41 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN42 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN43 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN44 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN45 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN46 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN47 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN48 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN49 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN50 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN51 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN52 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN53 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN54 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN55 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN56 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN57 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN58 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN59 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN60 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN61 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN62 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionBeiDouPRN63 { get; set; } = E_TrackSVCondition.NEVER;

        /// <summary>
        /// NAVIC is the last group, with 14 properties for PRN 1 to 14. Nothing here is indexed, so
        /// covering a wider PRN range or another constellation means declaring new properties.
        /// </summary>
        public E_TrackSVCondition TrackSVConditionNAVICPRN1 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionNAVICPRN2 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionNAVICPRN3 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionNAVICPRN4 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionNAVICPRN5 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionNAVICPRN6 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionNAVICPRN7 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionNAVICPRN8 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionNAVICPRN9 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionNAVICPRN10 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionNAVICPRN11 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionNAVICPRN12 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionNAVICPRN13 { get; set; } = E_TrackSVCondition.NEVER;
        public E_TrackSVCondition TrackSVConditionNAVICPRN14 { get; set; } = E_TrackSVCondition.NEVER;



        #endregion

        #region Not needed for the diagram corners logic

        /// <summary>
        /// These four counters are private fields, so only members of GIUStatus in any of its
        /// partial files can change them. Each starts at 0 for a new instance, and the
        /// [Serializable] attribute covers them, because runtime field-based serialization includes
        /// private fields.
        /// </summary>
        private int countNever = 0;
        private int countGood = 0;
        private int countAny = 0;
        private int countAlways = 0;

        /// <summary>
        /// NotMapped keeps this flag in memory only. When an object is loaded from storage it holds
        /// its initializer value, false, until code sets it again.
        /// </summary>
        [NotMappedAttribute]
        public bool GPS1Good { get; set; } = false;
        [NotMappedAttribute]
        public bool GPS2Good { get; set; } = false;

        /// <summary>
        /// Also in memory only. It starts false on every new or loaded instance and stays false
        /// until something sets it, since no stored value can restore it.
        /// </summary>
        [NotMappedAttribute]
        public bool HeartBeating { get; set; } = false;

        /// <summary>
        /// Like the flags above, it is false on each construction because it is never read back
        /// from storage.
        /// </summary>
        [NotMappedAttribute]
        public bool HasKey { get; set; } = false;

        /// <summary>
        /// The initializer runs once as each instance is built and reads the static
        /// CurrentStatus.UTCOffset at that moment, so a later change to the offset does not touch
        /// objects that already exist. For example, with UtcNow at 12:00 and an offset of two
        /// hours, the default is 14:00. This property has no NotMapped attribute, so a loaded
        /// object gets the stored value in place of this default.
        /// </summary>
        public DateTime LastBootLoader { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;

        /// <summary>
        /// Each instance gets its own VersionInfo, so two statuses never share one by default.
        /// Because it is NotMapped, a loaded object starts with a fresh, empty VersionInfo.
        /// </summary>
        [NotMappedAttribute]
        public VersionInfo FirmwareVersionInfo { get; set; } = new VersionInfo();

        /// <summary>
        /// Starts false and, being NotMapped, is false again on every loaded instance.
        /// </summary>
        [NotMappedAttribute]
        public bool ReceivedStatus { get; set; } = false;

        /// <summary>
        /// Both receivers default to Good, while GPS1Installed and GPS2Installed below default to
        /// false. A fresh object therefore reads as "not installed, no initialization needed" until
        /// something updates them, and the NeedsInit values alone do not show that a receiver is
        /// present.
        /// </summary>
        [NotMappedAttribute]
        public E_GPSInitializationState GPS1NeedsInit { get; set; } = E_GPSInitializationState.Good;

        [NotMappedAttribute]
        public E_GPSInitializationState GPS2NeedsInit { get; set; } = E_GPSInitializationState.Good;

        /// <summary>
        /// Both installed flags start false and are NotMapped, so they must be set again after each
        /// load before the NeedsInit states above mean anything for that receiver.
        /// </summary>
        [NotMappedAttribute]
        public bool GPS1Installed { get; set; } = false;

        [NotMappedAttribute]
        public bool GPS2Installed { get; set; } = false;

        /// <summary>
        /// The ten CAN flags and the counter below all lack NotMapped, so they are mapped. Each
        /// flag starts false and is independent: several error conditions can be true at once, and
        /// clearing one leaves the rest as they were.
        /// </summary>
        public bool ExtendedCANFrame { get; set; } = false;
        public bool ExtendedCANBusOff { get; set; } = false;
        public bool ExtendedCANTXError { get; set; } = false;
        public bool ExtendedCANRXError { get; set; } = false;
        public bool ExtendedCANRXWarn { get; set; } = false;
        public bool ExtendedCANTXWarn { get; set; } = false; 
        public bool ExtendedCANRXBufOverrun { get; set; } = false;
        public bool ExtendedCANTXBufOverflow { get; set; } = false;
        public bool ExtendedCANRXBufOverflow { get; set; } = false;
        public bool ExtendedCANErrorStatusChange { get; set; } = false;
        /// <summary>
        /// A byte holds 0 to 255. In C#'s default unchecked context, incrementing 255 gives 0, so
        /// after 255 re-initializations the count wraps to zero instead of staying at the top.
        /// </summary>
        public byte ExtendedCANReInitsCount { get; set; } = 0;
        #endregion
    }
}
