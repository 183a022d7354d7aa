/*
 * Returns localized text for a long list of keys, each as a read-only static string property on
 * one part of a partial class. Every getter hands one key literal and the shared resourceCulture
 * value to ResourceManager.GetString and returns the result unchanged, and in each case the
 * literal is spelled exactly like the property's own name. This part holds no state and no cache,
 * so each read performs a new lookup that reflects whatever resourceCulture and the resource store
 * hold at that moment. The keys fall into prefix groups such as Enum_Info_, Enum_Lightbar_,
 * Enum_Orient_, Enum_Pattern_, Enum_Rate_ and Enum_State_. No getter calls another, so the only
 * ordering need is that ResourceManager and resourceCulture are usable before the first read.
 */
namespace Fentenor.Languages {
    internal partial class Resources {
        
        /// <summary>
        /// This getter shows the shape that every property below repeats. The key passed to
        /// GetString is a string literal, not nameof(...), so renaming the property leaves the old
        /// key in place, and editing only the literal points the property at a different entry. The
        /// identifier and the literal must be kept in step with the resource store by hand, because
        /// nothing here checks that the key exists.
        /// </summary>
        internal static string Enum_Info_PatternAreaAppRateLiquid {
            get {
                return ResourceManager.GetString("Enum_Info_PatternAreaAppRateLiquid", resourceCulture);
            }
        }
        
        /// <summary>
        /// There is no backing field, so two reads in a row make two separate GetString calls. A
        /// caller that needs one stable value across a culture change must keep the returned string
        /// itself rather than read the property again.
        /// </summary>
        internal static string Enum_Info_PatternDirection {
            get {
                return ResourceManager.GetString("Enum_Info_PatternDirection", resourceCulture);
            }
        }
        
        /// <summary>
        /// The value from GetString goes straight back to the caller with no fallback text,
        /// trimming or formatting, so whatever the lookup yields for a missing or empty entry is
        /// exactly what callers receive.
        /// </summary>
        internal static string Enum_Info_PatternLiquidVolume {
            get {
                return ResourceManager.GetString("Enum_Info_PatternLiquidVolume", resourceCulture);
            }
        }
        
        /// <summary>
        /// resourceCulture is read each time the getter runs rather than captured once. If it
        /// changes between two reads, the second read asks for the new culture, and both property
        /// calls still use the same key literal.
        /// </summary>
        internal static string Enum_Info_PatternTime {
            get {
                return ResourceManager.GetString("Enum_Info_PatternTime", resourceCulture);
            }
        }
        
        /// <summary>
        /// This property and the next differ only by Off versus On in both the name and the
        /// literal. Swapping the two literals would show each text under the other property without
        /// any error, since nothing ties a key to a meaning.
        /// </summary>
        internal static string Enum_Info_PolygonEdgeOffTime {
            get {
                return ResourceManager.GetString("Enum_Info_PolygonEdgeOffTime", resourceCulture);
            }
        }
        
        internal static string Enum_Info_PolygonEdgeOnTime {
            get {
                return ResourceManager.GetString("Enum_Info_PolygonEdgeOnTime", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key uses the shorter Poly spelling where the two entries above use Polygon. Because
        /// the lookup matches the literal as written, the stored entry must use this exact
        /// spelling.
        /// </summary>
        internal static string Enum_Info_PolyPattern {
            get {
                return ResourceManager.GetString("Enum_Info_PolyPattern", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key shares the QuickTrackX text with Enum_Pattern_QuickTrackX further down, but the
        /// two are unrelated lookups of separate entries. Changing one entry does not affect the
        /// other.
        /// </summary>
        internal static string Enum_Info_QuickTrackXTotalSwaths {
            get {
                return ResourceManager.GetString("Enum_Info_QuickTrackXTotalSwaths", resourceCulture);
            }
        }
        
        internal static string Enum_Info_SettingABIndication {
            get {
                return ResourceManager.GetString("Enum_Info_SettingABIndication", resourceCulture);
            }
        }
        
        /// <summary>
        /// The plain and Abs keys here, and the Differential pair after them, are four independent
        /// entries. No getter derives its text from another by adding or removing the Abs suffix.
        /// </summary>
        internal static string Enum_Info_SideslipAngle {
            get {
                return ResourceManager.GetString("Enum_Info_SideslipAngle", resourceCulture);
            }
        }
        
        internal static string Enum_Info_SideslipAngleAbs {
            get {
                return ResourceManager.GetString("Enum_Info_SideslipAngleAbs", resourceCulture);
            }
        }
        
        internal static string Enum_Info_SideslipDifferential {
            get {
                return ResourceManager.GetString("Enum_Info_SideslipDifferential", resourceCulture);
            }
        }
        
        internal static string Enum_Info_SideslipDifferentialAbs {
            get {
                return ResourceManager.GetString("Enum_Info_SideslipDifferentialAbs", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four Swath keys from here through Enum_Info_SwathWidth are separate lookups. Reading
        /// one has no effect on the result of another.
        /// </summary>
        internal static string Enum_Info_SwathAbsolute {
            get {
                return ResourceManager.GetString("Enum_Info_SwathAbsolute", resourceCulture);
            }
        }
        
        internal static string Enum_Info_SwathHeading {
            get {
                return ResourceManager.GetString("Enum_Info_SwathHeading", resourceCulture);
            }
        }
        
        internal static string Enum_Info_SwathRelative {
            get {
                return ResourceManager.GetString("Enum_Info_SwathRelative", resourceCulture);
            }
        }
        
        internal static string Enum_Info_SwathWidth {
            get {
                return ResourceManager.GetString("Enum_Info_SwathWidth", resourceCulture);
            }
        }
        
        internal static string Enum_Info_TargetAppHeight {
            get {
                return ResourceManager.GetString("Enum_Info_TargetAppHeight", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Tolerance key extends Enum_Info_TargetAppHeight only in its spelling. The getter
        /// fetches its own entry and does not combine its text with the one above.
        /// </summary>
        internal static string Enum_Info_TargetAppHeightTolerance {
            get {
                return ResourceManager.GetString("Enum_Info_TargetAppHeightTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four TargetAppRate keys (Dry, Liquid, LiquidDual, LiquidPrimary) sit side by side,
        /// but this part has no logic that picks among them. Each property returns only its own
        /// entry, so any choice between them has to be made by the code that reads them.
        /// </summary>
        internal static string Enum_Info_TargetAppRateDry {
            get {
                return ResourceManager.GetString("Enum_Info_TargetAppRateDry", resourceCulture);
            }
        }
        
        internal static string Enum_Info_TargetAppRateLiquid {
            get {
                return ResourceManager.GetString("Enum_Info_TargetAppRateLiquid", resourceCulture);
            }
        }
        
        internal static string Enum_Info_TargetAppRateLiquidDual {
            get {
                return ResourceManager.GetString("Enum_Info_TargetAppRateLiquidDual", resourceCulture);
            }
        }
        
        internal static string Enum_Info_TargetAppRateLiquidPrimary {
            get {
                return ResourceManager.GetString("Enum_Info_TargetAppRateLiquidPrimary", resourceCulture);
            }
        }
        
        /// <summary>
        /// TimeToPin and TimeToPoly are two fixed keys. Neither getter takes a parameter, so each
        /// can only ever fetch its one named entry.
        /// </summary>
        internal static string Enum_Info_TimeToPin {
            get {
                return ResourceManager.GetString("Enum_Info_TimeToPin", resourceCulture);
            }
        }
        
        internal static string Enum_Info_TimeToPoly {
            get {
                return ResourceManager.GetString("Enum_Info_TimeToPoly", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Total keys from here through Enum_Info_TotalVolume are independent entries.
        /// Enum_Info_TotalLiquidVolume and Enum_Info_TotalVolume are distinct keys, and neither
        /// falls back to the other.
        /// </summary>
        internal static string Enum_Info_TotalArea {
            get {
                return ResourceManager.GetString("Enum_Info_TotalArea", resourceCulture);
            }
        }
        
        internal static string Enum_Info_TotalLiquidVolume {
            get {
                return ResourceManager.GetString("Enum_Info_TotalLiquidVolume", resourceCulture);
            }
        }
        
        internal static string Enum_Info_TotalLoadCount {
            get {
                return ResourceManager.GetString("Enum_Info_TotalLoadCount", resourceCulture);
            }
        }
        
        internal static string Enum_Info_TotalTime {
            get {
                return ResourceManager.GetString("Enum_Info_TotalTime", resourceCulture);
            }
        }
        
        internal static string Enum_Info_TotalVolume {
            get {
                return ResourceManager.GetString("Enum_Info_TotalVolume", resourceCulture);
            }
        }
        
        internal static string Enum_Info_TrueAirSpeed {
            get {
                return ResourceManager.GetString("Enum_Info_TrueAirSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last Enum_Info_ key in this part. The next getter starts the Enum_JobShow_
        /// prefix, and nothing in the code treats the prefix groups differently.
        /// </summary>
        internal static string Enum_Info_ValveEncoder {
            get {
                return ResourceManager.GetString("Enum_Info_ValveEncoder", resourceCulture);
            }
        }
        
        /// <summary>
        /// The counts in the Enum_JobShow_ names exist only as text inside the key literals. No
        /// property here exposes a number, so code that needs the numeric count cannot get it from
        /// these getters.
        /// </summary>
        internal static string Enum_JobShow_Show10 {
            get {
                return ResourceManager.GetString("Enum_JobShow_Show10", resourceCulture);
            }
        }
        
        internal static string Enum_JobShow_Show100 {
            get {
                return ResourceManager.GetString("Enum_JobShow_Show100", resourceCulture);
            }
        }
        
        internal static string Enum_JobShow_Show20 {
            get {
                return ResourceManager.GetString("Enum_JobShow_Show20", resourceCulture);
            }
        }
        
        internal static string Enum_JobShow_Show50 {
            get {
                return ResourceManager.GetString("Enum_JobShow_Show50", resourceCulture);
            }
        }
        
        /// <summary>
        /// ShowAll completes the five JobShow keys: Show10, Show100, Show20, Show50 and ShowAll.
        /// Adding another count needs both a new property and a matching entry in the resource
        /// store.
        /// </summary>
        internal static string Enum_JobShow_ShowAll {
            get {
                return ResourceManager.GetString("Enum_JobShow_ShowAll", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Enum_Lightbar_ group, which runs through Enum_Lightbar_TopBarCentered, starts here.
        /// Each entry in it is fetched by its own getter with no shared helper between them.
        /// </summary>
        internal static string Enum_Lightbar_AgLaserOffset {
            get {
                return ResourceManager.GetString("Enum_Lightbar_AgLaserOffset", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_AlwaysOff {
            get {
                return ResourceManager.GetString("Enum_Lightbar_AlwaysOff", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_AlwaysOn {
            get {
                return ResourceManager.GetString("Enum_Lightbar_AlwaysOn", resourceCulture);
            }
        }
        
        /// <summary>
        /// The uppercase AOI in this key must match the stored entry name as written, because the
        /// literal is passed through unchanged.
        /// </summary>
        internal static string Enum_Lightbar_AOIOffset {
            get {
                return ResourceManager.GetString("Enum_Lightbar_AOIOffset", resourceCulture);
            }
        }
        
        /// <summary>
        /// Blink, BlinkAll, BlinkMatrixTextOnly and BlinkRGBLEDsOnly are four full keys. No getter
        /// builds its key by joining Enum_Lightbar_Blink with a suffix, so every variant needs its
        /// own entry.
        /// </summary>
        internal static string Enum_Lightbar_Blink {
            get {
                return ResourceManager.GetString("Enum_Lightbar_Blink", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_BlinkAll {
            get {
                return ResourceManager.GetString("Enum_Lightbar_BlinkAll", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_BlinkMatrixTextOnly {
            get {
                return ResourceManager.GetString("Enum_Lightbar_BlinkMatrixTextOnly", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_BlinkRGBLEDsOnly {
            get {
                return ResourceManager.GetString("Enum_Lightbar_BlinkRGBLEDsOnly", resourceCulture);
            }
        }
        
        /// <summary>
        /// The BothBarsCentered, BottomBarCentered and TopBarCentered keys are looked up
        /// separately. The shared Centered ending has no meaning to the code.
        /// </summary>
        internal static string Enum_Lightbar_BothBarsCentered {
            get {
                return ResourceManager.GetString("Enum_Lightbar_BothBarsCentered", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_BottomBarCentered {
            get {
                return ResourceManager.GetString("Enum_Lightbar_BottomBarCentered", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four Offset keys here (Guidance, HeadingToPin, HeadingToPoly and HeadingToWaypoint)
        /// are independent. Each getter passes only its own literal.
        /// </summary>
        internal static string Enum_Lightbar_GuidanceOffset {
            get {
                return ResourceManager.GetString("Enum_Lightbar_GuidanceOffset", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_HeadingToPinOffset {
            get {
                return ResourceManager.GetString("Enum_Lightbar_HeadingToPinOffset", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_HeadingToPolyOffset {
            get {
                return ResourceManager.GetString("Enum_Lightbar_HeadingToPolyOffset", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_HeadingToWaypointOffset {
            get {
                return ResourceManager.GetString("Enum_Lightbar_HeadingToWaypointOffset", resourceCulture);
            }
        }
        
        /// <summary>
        /// MatrixSetup and MatrixValueLimits are plain text lookups like the others. They return
        /// the stored string and nothing else.
        /// </summary>
        internal static string Enum_Lightbar_MatrixSetup {
            get {
                return ResourceManager.GetString("Enum_Lightbar_MatrixSetup", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_MatrixValueLimits {
            get {
                return ResourceManager.GetString("Enum_Lightbar_MatrixValueLimits", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_Motion {
            get {
                return ResourceManager.GetString("Enum_Lightbar_Motion", resourceCulture);
            }
        }
        
        /// <summary>
        /// NoBlinking and NoChasing are separate entries. Each getter returns whatever its own key
        /// resolves to for the current resourceCulture.
        /// </summary>
        internal static string Enum_Lightbar_NoBlinking {
            get {
                return ResourceManager.GetString("Enum_Lightbar_NoBlinking", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_NoChasing {
            get {
                return ResourceManager.GetString("Enum_Lightbar_NoChasing", resourceCulture);
            }
        }
        
        /// <summary>
        /// RGBLevelingValues and RGBSetup follow the uppercase RGB spelling of
        /// Enum_Lightbar_BlinkRGBLEDsOnly. The stored entry names must use the same casing.
        /// </summary>
        internal static string Enum_Lightbar_RGBLevelingValues {
            get {
                return ResourceManager.GetString("Enum_Lightbar_RGBLevelingValues", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_RGBSetup {
            get {
                return ResourceManager.GetString("Enum_Lightbar_RGBSetup", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_SingleLED {
            get {
                return ResourceManager.GetString("Enum_Lightbar_SingleLED", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_Solid {
            get {
                return ResourceManager.GetString("Enum_Lightbar_Solid", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_SolidBar {
            get {
                return ResourceManager.GetString("Enum_Lightbar_SolidBar", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_Standard {
            get {
                return ResourceManager.GetString("Enum_Lightbar_Standard", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_TopBarCentered {
            get {
                return ResourceManager.GetString("Enum_Lightbar_TopBarCentered", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Enum_MainJob_ group starts here and holds five keys, ending with
        /// Enum_MainJob_ReturnMark0.
        /// </summary>
        internal static string Enum_MainJob_ImportJobUSB {
            get {
                return ResourceManager.GetString("Enum_MainJob_ImportJobUSB", resourceCulture);
            }
        }
        
        internal static string Enum_MainJob_MainMenu {
            get {
                return ResourceManager.GetString("Enum_MainJob_MainMenu", resourceCulture);
            }
        }
        
        internal static string Enum_MainJob_NewDefaultJob {
            get {
                return ResourceManager.GetString("Enum_MainJob_NewDefaultJob", resourceCulture);
            }
        }
        
        internal static string Enum_MainJob_NewNamedJob {
            get {
                return ResourceManager.GetString("Enum_MainJob_NewNamedJob", resourceCulture);
            }
        }
        
        /// <summary>
        /// The trailing 0 is part of the key literal. The getter takes no argument, so it always
        /// asks for this single entry and cannot be used to fetch another number.
        /// </summary>
        internal static string Enum_MainJob_ReturnMark0 {
            get {
                return ResourceManager.GetString("Enum_MainJob_ReturnMark0", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Enum_Meterate_ group runs from here through Enum_Meterate_UserValues, and each entry
        /// in it is fetched independently.
        /// </summary>
        internal static string Enum_Meterate_AutomaticMode {
            get {
                return ResourceManager.GetString("Enum_Meterate_AutomaticMode", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_CalcArmToRotorRatio {
            get {
                return ResourceManager.GetString("Enum_Meterate_CalcArmToRotorRatio", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_CalculatedRPM {
            get {
                return ResourceManager.GetString("Enum_Meterate_CalculatedRPM", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_EnterArmToRotorRatio {
            get {
                return ResourceManager.GetString("Enum_Meterate_EnterArmToRotorRatio", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_ManualMode {
            get {
                return ResourceManager.GetString("Enum_Meterate_ManualMode", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digits in this key and in Enum_Meterate_Meterate41 are fixed inside the literals.
        /// There is no indexed lookup, so another entry of this kind needs its own property and
        /// resource.
        /// </summary>
        internal static string Enum_Meterate_Meterate38 {
            get {
                return ResourceManager.GetString("Enum_Meterate_Meterate38", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_Meterate41 {
            get {
                return ResourceManager.GetString("Enum_Meterate_Meterate41", resourceCulture);
            }
        }
        
        /// <summary>
        /// RPMTooHigh and RPMTooLow are two fixed keys. Choosing between them depends on the
        /// caller, since neither getter receives a value to test.
        /// </summary>
        internal static string Enum_Meterate_RPMTooHigh {
            get {
                return ResourceManager.GetString("Enum_Meterate_RPMTooHigh", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_RPMTooLow {
            get {
                return ResourceManager.GetString("Enum_Meterate_RPMTooLow", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_SetArmatureRPM {
            get {
                return ResourceManager.GetString("Enum_Meterate_SetArmatureRPM", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_SetRotorRPM {
            get {
                return ResourceManager.GetString("Enum_Meterate_SetRotorRPM", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_UserValues {
            get {
                return ResourceManager.GetString("Enum_Meterate_UserValues", resourceCulture);
            }
        }
        
        /// <summary>
        /// AgDisp and LookupTable are the only two keys with the Enum_Offset_ prefix in this part.
        /// </summary>
        internal static string Enum_Offset_AgDisp {
            get {
                return ResourceManager.GetString("Enum_Offset_AgDisp", resourceCulture);
            }
        }
        
        internal static string Enum_Offset_LookupTable {
            get {
                return ResourceManager.GetString("Enum_Offset_LookupTable", resourceCulture);
            }
        }
        
        /// <summary>
        /// CustomOrientation stands apart from the 24 combined keys that follow it.
        /// </summary>
        internal static string Enum_Orient_CustomOrientation {
            get {
                return ResourceManager.GetString("Enum_Orient_CustomOrientation", resourceCulture);
            }
        }
        
        /// <summary>
        /// The combined keys put one of six words (Ground, Nose, Port, Sky, Starboard, Tail) after
        /// Main and four of the other five after Ant. That gives 6 × 4 = 24 keys, from
        /// MainGroundAntNose to MainTailAntStarboard. The pairings Ground/Sky, Nose/Tail and
        /// Port/Starboard never appear in either order. Every combination is its own entry, and
        /// none is assembled from parts at run time.
        /// </summary>
        internal static string Enum_Orient_MainGroundAntNose {
            get {
                return ResourceManager.GetString("Enum_Orient_MainGroundAntNose", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainGroundAntPort {
            get {
                return ResourceManager.GetString("Enum_Orient_MainGroundAntPort", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainGroundAntStarboard {
            get {
                return ResourceManager.GetString("Enum_Orient_MainGroundAntStarboard", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainGroundAntTail {
            get {
                return ResourceManager.GetString("Enum_Orient_MainGroundAntTail", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainNoseAntGround {
            get {
                return ResourceManager.GetString("Enum_Orient_MainNoseAntGround", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainNoseAntPort {
            get {
                return ResourceManager.GetString("Enum_Orient_MainNoseAntPort", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainNoseAntSky {
            get {
                return ResourceManager.GetString("Enum_Orient_MainNoseAntSky", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainNoseAntStarboard {
            get {
                return ResourceManager.GetString("Enum_Orient_MainNoseAntStarboard", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Port-first keys begin here. Like the rest, each getter passes one fixed literal, so
        /// a missing combination cannot be produced by reordering the words.
        /// </summary>
        internal static string Enum_Orient_MainPortAntGround {
            get {
                return ResourceManager.GetString("Enum_Orient_MainPortAntGround", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainPortAntNose {
            get {
                return ResourceManager.GetString("Enum_Orient_MainPortAntNose", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainPortAntSky {
            get {
                return ResourceManager.GetString("Enum_Orient_MainPortAntSky", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainPortAntTail {
            get {
                return ResourceManager.GetString("Enum_Orient_MainPortAntTail", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainSkyAntNose {
            get {
                return ResourceManager.GetString("Enum_Orient_MainSkyAntNose", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainSkyAntPort {
            get {
                return ResourceManager.GetString("Enum_Orient_MainSkyAntPort", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainSkyAntStarboard {
            get {
                return ResourceManager.GetString("Enum_Orient_MainSkyAntStarboard", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainSkyAntTail {
            get {
                return ResourceManager.GetString("Enum_Orient_MainSkyAntTail", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainStarboardAntGround {
            get {
                return ResourceManager.GetString("Enum_Orient_MainStarboardAntGround", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainStarboardAntNose {
            get {
                return ResourceManager.GetString("Enum_Orient_MainStarboardAntNose", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainStarboardAntSky {
            get {
                return ResourceManager.GetString("Enum_Orient_MainStarboardAntSky", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainStarboardAntTail {
            get {
                return ResourceManager.GetString("Enum_Orient_MainStarboardAntTail", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Tail-first keys end the combined set. Enum_Orient_MainTailAntStarboard, below, is
        /// the last of the 24.
        /// </summary>
        internal static string Enum_Orient_MainTailAntGround {
            get {
                return ResourceManager.GetString("Enum_Orient_MainTailAntGround", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainTailAntPort {
            get {
                return ResourceManager.GetString("Enum_Orient_MainTailAntPort", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainTailAntSky {
            get {
                return ResourceManager.GetString("Enum_Orient_MainTailAntSky", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_MainTailAntStarboard {
            get {
                return ResourceManager.GetString("Enum_Orient_MainTailAntStarboard", resourceCulture);
            }
        }
        
        /// <summary>
        /// ToPort, ToStarboard and the four TowardThe keys are six single-direction entries. They
        /// are separate from the combined keys above, and those combined texts are not built from
        /// these.
        /// </summary>
        internal static string Enum_Orient_ToPort {
            get {
                return ResourceManager.GetString("Enum_Orient_ToPort", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_ToStarboard {
            get {
                return ResourceManager.GetString("Enum_Orient_ToStarboard", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_TowardTheGround {
            get {
                return ResourceManager.GetString("Enum_Orient_TowardTheGround", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_TowardTheNose {
            get {
                return ResourceManager.GetString("Enum_Orient_TowardTheNose", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_TowardTheSky {
            get {
                return ResourceManager.GetString("Enum_Orient_TowardTheSky", resourceCulture);
            }
        }
        
        internal static string Enum_Orient_TowardTheTail {
            get {
                return ResourceManager.GetString("Enum_Orient_TowardTheTail", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Enum_Pattern_ group, which runs through Enum_Pattern_SwathLinesOdd, starts here.
        /// Base names and their Multi, Skip, Once or Repeat forms are all distinct keys.
        /// </summary>
        internal static string Enum_Pattern_BackToBack {
            get {
                return ResourceManager.GetString("Enum_Pattern_BackToBack", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_BackToBackMulti {
            get {
                return ResourceManager.GetString("Enum_Pattern_BackToBackMulti", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_BackToBackSkip {
            get {
                return ResourceManager.GetString("Enum_Pattern_BackToBackSkip", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_Expand {
            get {
                return ResourceManager.GetString("Enum_Pattern_Expand", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_Flex {
            get {
                return ResourceManager.GetString("Enum_Pattern_Flex", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_Full {
            get {
                return ResourceManager.GetString("Enum_Pattern_Full", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_Half {
            get {
                return ResourceManager.GetString("Enum_Pattern_Half", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_Left {
            get {
                return ResourceManager.GetString("Enum_Pattern_Left", resourceCulture);
            }
        }
        
        /// <summary>
        /// QuickRacetrack, QuickRacetrackOnce and QuickRacetrackRepeat are three full entries.
        /// Removing the base key would not affect the two suffixed ones, and the reverse is also
        /// true.
        /// </summary>
        internal static string Enum_Pattern_QuickRacetrack {
            get {
                return ResourceManager.GetString("Enum_Pattern_QuickRacetrack", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_QuickRacetrackOnce {
            get {
                return ResourceManager.GetString("Enum_Pattern_QuickRacetrackOnce", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_QuickRacetrackRepeat {
            get {
                return ResourceManager.GetString("Enum_Pattern_QuickRacetrackRepeat", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_QuickTrackX {
            get {
                return ResourceManager.GetString("Enum_Pattern_QuickTrackX", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_Racetrack {
            get {
                return ResourceManager.GetString("Enum_Pattern_Racetrack", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_RacetrackOnce {
            get {
                return ResourceManager.GetString("Enum_Pattern_RacetrackOnce", resourceCulture);
            }
        }
        
        /// <summary>
        /// RacetrackRepeatPattern and RacetrackRepeatTraditional differ only after RacetrackRepeat.
        /// Each needs its own stored entry, because no prefix matching is done.
        /// </summary>
        internal static string Enum_Pattern_RacetrackRepeatPattern {
            get {
                return ResourceManager.GetString("Enum_Pattern_RacetrackRepeatPattern", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_RacetrackRepeatTraditional {
            get {
                return ResourceManager.GetString("Enum_Pattern_RacetrackRepeatTraditional", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_ReverseRacetrack {
            get {
                return ResourceManager.GetString("Enum_Pattern_ReverseRacetrack", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_Right {
            get {
                return ResourceManager.GetString("Enum_Pattern_Right", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Squeeze, SqueezeOnce and SqueezeRepeat keys follow the same base-plus-suffix naming
        /// as the Racetrack keys, again with one entry per key.
        /// </summary>
        internal static string Enum_Pattern_Squeeze {
            get {
                return ResourceManager.GetString("Enum_Pattern_Squeeze", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_SqueezeOnce {
            get {
                return ResourceManager.GetString("Enum_Pattern_SqueezeOnce", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_SqueezeRepeat {
            get {
                return ResourceManager.GetString("Enum_Pattern_SqueezeRepeat", resourceCulture);
            }
        }
        
        /// <summary>
        /// SwathLinesEven and SwathLinesOdd end the pattern keys. Neither getter computes anything
        /// about parity; each returns only stored text.
        /// </summary>
        internal static string Enum_Pattern_SwathLinesEven {
            get {
                return ResourceManager.GetString("Enum_Pattern_SwathLinesEven", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_SwathLinesOdd {
            get {
                return ResourceManager.GetString("Enum_Pattern_SwathLinesOdd", resourceCulture);
            }
        }
        
        /// <summary>
        /// Airport and Field are the only two Enum_PinType_ keys in this part.
        /// </summary>
        internal static string Enum_PinType_Airport {
            get {
                return ResourceManager.GetString("Enum_PinType_Airport", resourceCulture);
            }
        }
        
        internal static string Enum_PinType_Field {
            get {
                return ResourceManager.GetString("Enum_PinType_Field", resourceCulture);
            }
        }
        
        /// <summary>
        /// TestLoopback is the only key with the Enum_Port_ prefix here, and like the others it is
        /// a plain text lookup.
        /// </summary>
        internal static string Enum_Port_TestLoopback {
            get {
                return ResourceManager.GetString("Enum_Port_TestLoopback", resourceCulture);
            }
        }
        
        /// <summary>
        /// Dry and Liquid are the two Enum_Product_ keys, each fetched on its own.
        /// </summary>
        internal static string Enum_Product_Dry {
            get {
                return ResourceManager.GetString("Enum_Product_Dry", resourceCulture);
            }
        }
        
        internal static string Enum_Product_Liquid {
            get {
                return ResourceManager.GetString("Enum_Product_Liquid", resourceCulture);
            }
        }
        
        /// <summary>
        /// The eight Enum_Rate_ keys run from PointsPerSecond0_5 to PointsPerSecond5. The
        /// underscores and digits are part of each literal, so the stored names must match
        /// character for character. No getter exposes a numeric rate.
        /// </summary>
        internal static string Enum_Rate_PointsPerSecond0_5 {
            get {
                return ResourceManager.GetString("Enum_Rate_PointsPerSecond0_5", resourceCulture);
            }
        }
        
        internal static string Enum_Rate_PointsPerSecond1 {
            get {
                return ResourceManager.GetString("Enum_Rate_PointsPerSecond1", resourceCulture);
            }
        }
        
        internal static string Enum_Rate_PointsPerSecond1_25 {
            get {
                return ResourceManager.GetString("Enum_Rate_PointsPerSecond1_25", resourceCulture);
            }
        }
        
        internal static string Enum_Rate_PointsPerSecond1_67 {
            get {
                return ResourceManager.GetString("Enum_Rate_PointsPerSecond1_67", resourceCulture);
            }
        }
        
        internal static string Enum_Rate_PointsPerSecond10 {
            get {
                return ResourceManager.GetString("Enum_Rate_PointsPerSecond10", resourceCulture);
            }
        }
        
        internal static string Enum_Rate_PointsPerSecond2_5 {
            get {
                return ResourceManager.GetString("Enum_Rate_PointsPerSecond2_5", resourceCulture);
            }
        }
        
        internal static string Enum_Rate_PointsPerSecond20 {
            get {
                return ResourceManager.GetString("Enum_Rate_PointsPerSecond20", resourceCulture);
            }
        }
        
        internal static string Enum_Rate_PointsPerSecond5 {
            get {
                return ResourceManager.GetString("Enum_Rate_PointsPerSecond5", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Enum_Screen_ group, which runs through Enum_Screen_StreetMap, starts here. Each
        /// getter returns one stored text for the current culture.
        /// </summary>
        internal static string Enum_Screen_ABLineUp {
            get {
                return ResourceManager.GetString("Enum_Screen_ABLineUp", resourceCulture);
            }
        }
        
        /// <summary>
        /// AircraftStationary and its Bottom and Zoom forms are three separate keys. The suffixed
        /// ones do not fall back to the base entry.
        /// </summary>
        internal static string Enum_Screen_AircraftStationary {
            get {
                return ResourceManager.GetString("Enum_Screen_AircraftStationary", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_AircraftStationaryBottom {
            get {
                return ResourceManager.GetString("Enum_Screen_AircraftStationaryBottom", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_AircraftStationaryZoom {
            get {
                return ResourceManager.GetString("Enum_Screen_AircraftStationaryZoom", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_Auto {
            get {
                return ResourceManager.GetString("Enum_Screen_Auto", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_BackgroundStationary {
            get {
                return ResourceManager.GetString("Enum_Screen_BackgroundStationary", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_CourseUp {
            get {
                return ResourceManager.GetString("Enum_Screen_CourseUp", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_Dark {
            get {
                return ResourceManager.GetString("Enum_Screen_Dark", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_DownloadData {
            get {
                return ResourceManager.GetString("Enum_Screen_DownloadData", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_Normal {
            get {
                return ResourceManager.GetString("Enum_Screen_Normal", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_NorthUp {
            get {
                return ResourceManager.GetString("Enum_Screen_NorthUp", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_Satellite {
            get {
                return ResourceManager.GetString("Enum_Screen_Satellite", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_StreetMap {
            get {
                return ResourceManager.GetString("Enum_Screen_StreetMap", resourceCulture);
            }
        }
        
        /// <summary>
        /// Passes is the only Enum_Sort_ key in this part.
        /// </summary>
        internal static string Enum_Sort_Passes {
            get {
                return ResourceManager.GetString("Enum_Sort_Passes", resourceCulture);
            }
        }
        
        /// <summary>
        /// The five Enum_Spreader_ keys are each fetched on their own. The names inside the
        /// literals have to match the stored entries exactly, including their capital letters.
        /// </summary>
        internal static string Enum_Spreader_Breckenridge {
            get {
                return ResourceManager.GetString("Enum_Spreader_Breckenridge", resourceCulture);
            }
        }
        
        internal static string Enum_Spreader_Generic {
            get {
                return ResourceManager.GetString("Enum_Spreader_Generic", resourceCulture);
            }
        }
        
        internal static string Enum_Spreader_SuperSwathMaster {
            get {
                return ResourceManager.GetString("Enum_Spreader_SuperSwathMaster", resourceCulture);
            }
        }
        
        internal static string Enum_Spreader_SwathMaster {
            get {
                return ResourceManager.GetString("Enum_Spreader_SwathMaster", resourceCulture);
            }
        }
        
        internal static string Enum_Spreader_TranslandStandard {
            get {
                return ResourceManager.GetString("Enum_Spreader_TranslandStandard", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Enum_State_ group starts here and continues to the end of this part. Every getter in
        /// it has the same form, one literal plus resourceCulture, as all the getters above.
        /// </summary>
        internal static string Enum_State_Active {
            get {
                return ResourceManager.GetString("Enum_State_Active", resourceCulture);
            }
        }
        
        internal static string Enum_State_ActiveMovement {
            get {
                return ResourceManager.GetString("Enum_State_ActiveMovement", resourceCulture);
            }
        }
        
        internal static string Enum_State_AllowCloudWrite {
            get {
                return ResourceManager.GetString("Enum_State_AllowCloudWrite", resourceCulture);
            }
        }
        
        internal static string Enum_State_BadCalibration {
            get {
                return ResourceManager.GetString("Enum_State_BadCalibration", resourceCulture);
            }
        }
        
        /// <summary>
        /// Bypass and BypassRecovery are separate entries. The longer key is not a suffix lookup on
        /// the shorter one.
        /// </summary>
        internal static string Enum_State_Bypass {
            get {
                return ResourceManager.GetString("Enum_State_Bypass", resourceCulture);
            }
        }
        
        internal static string Enum_State_BypassRecovery {
            get {
                return ResourceManager.GetString("Enum_State_BypassRecovery", resourceCulture);
            }
        }
        
        /// <summary>
        /// DryConfiguration, DryMode, DrySecuritySwitchOverride and DrySystemNotArmed are four
        /// independent keys. None of these getters checks any system state; each only returns text.
        /// </summary>
        internal static string Enum_State_DryConfiguration {
            get {
                return ResourceManager.GetString("Enum_State_DryConfiguration", resourceCulture);
            }
        }
        
        internal static string Enum_State_DryMode {
            get {
                return ResourceManager.GetString("Enum_State_DryMode", resourceCulture);
            }
        }
        
        internal static string Enum_State_DrySecuritySwitchOverride {
            get {
                return ResourceManager.GetString("Enum_State_DrySecuritySwitchOverride", resourceCulture);
            }
        }
        
        internal static string Enum_State_DrySystemNotArmed {
            get {
                return ResourceManager.GetString("Enum_State_DrySystemNotArmed", resourceCulture);
            }
        }
        
        internal static string Enum_State_DualLiquidMode {
            get {
                return ResourceManager.GetString("Enum_State_DualLiquidMode", resourceCulture);
            }
        }
        
        internal static string Enum_State_FreeMovement {
            get {
                return ResourceManager.GetString("Enum_State_FreeMovement", resourceCulture);
            }
        }
        
        internal static string Enum_State_Idle {
            get {
                return ResourceManager.GetString("Enum_State_Idle", resourceCulture);
            }
        }
        
        internal static string Enum_State_Inactive {
            get {
                return ResourceManager.GetString("Enum_State_Inactive", resourceCulture);
            }
        }
        
        internal static string Enum_State_Initialization {
            get {
                return ResourceManager.GetString("Enum_State_Initialization", resourceCulture);
            }
        }
        
        internal static string Enum_State_JamDetected {
            get {
                return ResourceManager.GetString("Enum_State_JamDetected", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Liquid keys from here to the end (LiquidConfiguration, LiquidHopperFlowmeterMode and
        /// LiquidMode) are separate lookups, as are the Dry keys above.
        /// </summary>
        internal static string Enum_State_LiquidConfiguration {
            get {
                return ResourceManager.GetString("Enum_State_LiquidConfiguration", resourceCulture);
            }
        }
        
        internal static string Enum_State_LiquidHopperFlowmeterMode {
            get {
                return ResourceManager.GetString("Enum_State_LiquidHopperFlowmeterMode", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last property in this part of the class. Like every getter above it, it
        /// performs a new lookup on each read.
        /// </summary>
        internal static string Enum_State_LiquidMode {
            get {
                return ResourceManager.GetString("Enum_State_LiquidMode", resourceCulture);
            }
        }
    }
}
