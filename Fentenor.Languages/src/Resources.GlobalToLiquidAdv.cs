/*
 * Exposes string resources as read-only static properties, grouped by key prefix: Global_Unit,
 * Hopper, HotKeys, InitialGate, Input, JobLogSel, Jobs, Lightbar, LightbarDisp, LightbarSetup,
 * LiquidAcc and LiquidAdv. Every getter makes one call, ResourceManager.GetString, passing a
 * literal key and resourceCulture, and returns the result unchanged. Nothing is cached, so each
 * read repeats the lookup, and the text follows whatever ResourceManager and resourceCulture hold
 * at the moment of the call. Each key literal is spelled exactly like its property name, and that
 * literal is the only link to the stored entry. The properties share no state beyond those two
 * members, so they can be read in any order and any number of times.
 */
namespace Fentenor.Languages {
    internal partial class Resources {

        /// <summary>
        /// Start of the Global_Unit_ entries. Like every getter here, it has no setter and no
        /// backing field. Reading it twice calls GetString twice, so if resourceCulture changes
        /// between the reads, the second read can return different text.
        /// </summary>
        internal static string Global_Unit_PercentSymbol {
            get {
                // The key literal is matched against the entry name in the resource data only at
                // run time. If the literal and the entry drift apart, the build still succeeds and
                // only the lookup is affected. Keep the literal identical to the property name, as
                // in every other getter here.
                return ResourceManager.GetString("Global_Unit_PercentSymbol", resourceCulture);
            }
        }

        /// <summary>
        /// The key is spelled with a lowercase "pounds". It is a separate entry from
        /// Global_Unit_PoundsPerCubicFoot below, not a prefix of it. Keep this exact casing in the
        /// literal when touching this getter.
        /// </summary>
        internal static string Global_Unit_pounds {
            get {
                return ResourceManager.GetString("Global_Unit_pounds", resourceCulture);
            }
        }

        /// <summary>
        /// A compound unit with its own key. No text is built from the Global_Unit_pounds entry;
        /// the whole string comes from this one entry.
        /// </summary>
        internal static string Global_Unit_PoundsPerCubicFoot {
            get {
                return ResourceManager.GetString("Global_Unit_PoundsPerCubicFoot", resourceCulture);
            }
        }

        /// <summary>
        /// This entry and Global_Unit_psi below are two independent keys. Changing the text of one
        /// has no effect on the other, and callers pick whichever property they need.
        /// </summary>
        internal static string Global_Unit_PoundsPerSquareInch {
            get {
                return ResourceManager.GetString("Global_Unit_PoundsPerSquareInch", resourceCulture);
            }
        }

        /// <summary>
        /// A short unit form kept under its own key, separate from Global_Unit_PoundsPerSquareInch.
        /// </summary>
        internal static string Global_Unit_psi {
            get {
                return ResourceManager.GetString("Global_Unit_psi", resourceCulture);
            }
        }

        /// <summary>
        /// Pulse-rate unit text, read from its own entry.
        /// </summary>
        internal static string Global_Unit_PulsesPerGal {
            get {
                return ResourceManager.GetString("Global_Unit_PulsesPerGal", resourceCulture);
            }
        }

        /// <summary>
        /// Pulses-per-second text. It has its own entry and is not derived from the per-gallon
        /// entry above.
        /// </summary>
        internal static string Global_Unit_PulsesPerSecond {
            get {
                return ResourceManager.GetString("Global_Unit_PulsesPerSecond", resourceCulture);
            }
        }

        /// <summary>
        /// Returned exactly as stored; the getter applies no casing or formatting.
        /// </summary>
        internal static string Global_Unit_RPM {
            get {
                return ResourceManager.GetString("Global_Unit_RPM", resourceCulture);
            }
        }

        /// <summary>
        /// Global_Unit_s, Global_Unit_sec and Global_Unit_second are three distinct keys with no
        /// fallback between them. If one entry is missing, the getter does not try the others.
        /// </summary>
        internal static string Global_Unit_s {
            get {
                return ResourceManager.GetString("Global_Unit_s", resourceCulture);
            }
        }

        /// <summary>
        /// The middle of the three related unit keys. Its text is independent of the other two.
        /// </summary>
        internal static string Global_Unit_sec {
            get {
                return ResourceManager.GetString("Global_Unit_sec", resourceCulture);
            }
        }

        /// <summary>
        /// The longest of the three related unit keys, read through the same single lookup.
        /// </summary>
        internal static string Global_Unit_second {
            get {
                return ResourceManager.GetString("Global_Unit_second", resourceCulture);
            }
        }

        /// <summary>
        /// Global_Unit_V and Global_Unit_Volts are separate entries in the same way as the three
        /// keys above. Renaming either property means changing only its own literal.
        /// </summary>
        internal static string Global_Unit_V {
            get {
                return ResourceManager.GetString("Global_Unit_V", resourceCulture);
            }
        }

        /// <summary>
        /// Last of the Global_Unit_ entries.
        /// </summary>
        internal static string Global_Unit_Volts {
            get {
                return ResourceManager.GetString("Global_Unit_Volts", resourceCulture);
            }
        }

        /// <summary>
        /// Start of the Hopper_ entries. The Button, Label, Name and Text segments are only part of
        /// the key. Every getter treats them alike and returns a plain string that carries no
        /// control behavior.
        /// </summary>
        internal static string Hopper_Button_EmptyHopper {
            get {
                return ResourceManager.GetString("Hopper_Button_EmptyHopper", resourceCulture);
            }
        }

        /// <summary>
        /// Button text for a reset, read from its own key. The getter triggers no action.
        /// </summary>
        internal static string Hopper_Button_ResetHopper {
            get {
                return ResourceManager.GetString("Hopper_Button_ResetHopper", resourceCulture);
            }
        }

        /// <summary>
        /// Hopper_Button_SetCurrentLoad and Hopper_Button_SetLoad below are two different keys.
        /// Merging them into one property would change which entry some callers read.
        /// </summary>
        internal static string Hopper_Button_SetCurrentLoad {
            get {
                return ResourceManager.GetString("Hopper_Button_SetCurrentLoad", resourceCulture);
            }
        }

        /// <summary>
        /// The shorter of the two set-load button keys.
        /// </summary>
        internal static string Hopper_Button_SetLoad {
            get {
                return ResourceManager.GetString("Hopper_Button_SetLoad", resourceCulture);
            }
        }

        /// <summary>
        /// This entry and the stop entry below are independent strings. Nothing here pairs or
        /// toggles them.
        /// </summary>
        internal static string Hopper_Button_StartHopperLoading {
            get {
                return ResourceManager.GetString("Hopper_Button_StartHopperLoading", resourceCulture);
            }
        }

        /// <summary>
        /// Counterpart key to the start-loading entry above, with a separate lookup.
        /// </summary>
        internal static string Hopper_Button_StopHopperLoading {
            get {
                return ResourceManager.GetString("Hopper_Button_StopHopperLoading", resourceCulture);
            }
        }

        /// <summary>
        /// Label text for the current load. The text is distinct from the
        /// Hopper_Button_SetCurrentLoad entry even though the names overlap.
        /// </summary>
        internal static string Hopper_Label_CurrentLoad {
            get {
                return ResourceManager.GetString("Hopper_Label_CurrentLoad", resourceCulture);
            }
        }

        /// <summary>
        /// Flowmeter pulse label, read from its own key.
        /// </summary>
        internal static string Hopper_Label_FlowmeterPulses {
            get {
                return ResourceManager.GetString("Hopper_Label_FlowmeterPulses", resourceCulture);
            }
        }

        /// <summary>
        /// Hopper_Label_HopperEntry and Hopper_Label_MHopperEntry are separate keys. The extra
        /// letter makes a different entry, not a variant of the same one.
        /// </summary>
        internal static string Hopper_Label_HopperEntry {
            get {
                return ResourceManager.GetString("Hopper_Label_HopperEntry", resourceCulture);
            }
        }

        /// <summary>
        /// Load-counting label, returned as stored.
        /// </summary>
        internal static string Hopper_Label_LoadCounting {
            get {
                return ResourceManager.GetString("Hopper_Label_LoadCounting", resourceCulture);
            }
        }

        /// <summary>
        /// Keep the key spelled exactly like the property name, leading "M" included.
        /// </summary>
        internal static string Hopper_Label_MHopperEntry {
            get {
                return ResourceManager.GetString("Hopper_Label_MHopperEntry", resourceCulture);
            }
        }

        /// <summary>
        /// A Name-segment key. It is read the same way as the Label and Text keys and returns a
        /// plain string.
        /// </summary>
        internal static string Hopper_Name_HopperLoad {
            get {
                return ResourceManager.GetString("Hopper_Name_HopperLoad", resourceCulture);
            }
        }

        /// <summary>
        /// Hopper_Text_DefaultLoad text, kept apart from the Hopper_Text_SetToDefault entry further
        /// down.
        /// </summary>
        internal static string Hopper_Text_DefaultLoad {
            get {
                return ResourceManager.GetString("Hopper_Text_DefaultLoad", resourceCulture);
            }
        }

        /// <summary>
        /// This entry and the two below are three independent flowmeter-related keys. Adding
        /// another variant needs its own property and its own resource entry.
        /// </summary>
        internal static string Hopper_Text_FalconFlowmeter {
            get {
                return ResourceManager.GetString("Hopper_Text_FalconFlowmeter", resourceCulture);
            }
        }

        /// <summary>
        /// The key contains a digit after a letter prefix, which is valid in an identifier and is
        /// copied as is into the literal.
        /// </summary>
        internal static string Hopper_Text_IF2Flowmeter {
            get {
                return ResourceManager.GetString("Hopper_Text_IF2Flowmeter", resourceCulture);
            }
        }

        /// <summary>
        /// Separate from Hopper_Text_IF2Flowmeter above. Neither getter falls back to the other.
        /// </summary>
        internal static string Hopper_Text_IF2NoFlowmeter {
            get {
                return ResourceManager.GetString("Hopper_Text_IF2NoFlowmeter", resourceCulture);
            }
        }

        /// <summary>
        /// The stored text is returned untouched. If callers insert values into it, they do so
        /// themselves after reading it, because this getter does no formatting.
        /// </summary>
        internal static string Hopper_Text_LastX {
            get {
                return ResourceManager.GetString("Hopper_Text_LastX", resourceCulture);
            }
        }

        /// <summary>
        /// Keep the key spelled identically to the property name. Correcting the spelling in only
        /// one of the two places would point the getter at an entry that may not exist.
        /// </summary>
        internal static string Hopper_Text_ReabeHoppermeter {
            get {
                return ResourceManager.GetString("Hopper_Text_ReabeHoppermeter", resourceCulture);
            }
        }

        /// <summary>
        /// Text for the set-to-default choice, paired by name only with Hopper_Text_SetToLastLoad
        /// below.
        /// </summary>
        internal static string Hopper_Text_SetToDefault {
            get {
                return ResourceManager.GetString("Hopper_Text_SetToDefault", resourceCulture);
            }
        }

        /// <summary>
        /// The last Hopper_ entry.
        /// </summary>
        internal static string Hopper_Text_SetToLastLoad {
            get {
                return ResourceManager.GetString("Hopper_Text_SetToLastLoad", resourceCulture);
            }
        }

        /// <summary>
        /// Start of the two HotKeys_ entries. They are separate keys for the add and delete button
        /// texts.
        /// </summary>
        internal static string HotKeys_Button_AddPage {
            get {
                return ResourceManager.GetString("HotKeys_Button_AddPage", resourceCulture);
            }
        }

        /// <summary>
        /// Counterpart key to HotKeys_Button_AddPage.
        /// </summary>
        internal static string HotKeys_Button_DeletePage {
            get {
                return ResourceManager.GetString("HotKeys_Button_DeletePage", resourceCulture);
            }
        }

        /// <summary>
        /// Start of the InitialGate_ entries, the largest prefix group. Like every other getter
        /// here, each one is a single lookup with no shared state, so new entries can be added in
        /// any position without affecting the rest.
        /// </summary>
        internal static string InitialGate_Button_AutoTune {
            get {
                return ResourceManager.GetString("InitialGate_Button_AutoTune", resourceCulture);
            }
        }

        /// <summary>
        /// Button text only. Nothing in the getter enables editing.
        /// </summary>
        internal static string InitialGate_Button_EditValues {
            get {
                return ResourceManager.GetString("InitialGate_Button_EditValues", resourceCulture);
            }
        }

        /// <summary>
        /// The number in the key is part of the identifier and the literal. The getter does not use
        /// it as a value.
        /// </summary>
        internal static string InitialGate_Button_EncoderOffset50 {
            get {
                return ResourceManager.GetString("InitialGate_Button_EncoderOffset50", resourceCulture);
            }
        }

        /// <summary>
        /// Calibration button text, kept separate from InitialGate_Label_Calibration further down.
        /// </summary>
        internal static string InitialGate_Button_GateCalibration {
            get {
                return ResourceManager.GetString("InitialGate_Button_GateCalibration", resourceCulture);
            }
        }

        /// <summary>
        /// Tuning button text, distinct from the InitialGate_Button_AutoTune key.
        /// </summary>
        internal static string InitialGate_Button_GateTuning {
            get {
                return ResourceManager.GetString("InitialGate_Button_GateTuning", resourceCulture);
            }
        }

        /// <summary>
        /// The last InitialGate_ button key.
        /// </summary>
        internal static string InitialGate_Button_SetEncoder {
            get {
                return ResourceManager.GetString("InitialGate_Button_SetEncoder", resourceCulture);
            }
        }

        /// <summary>
        /// The numbered labels 1Coils through 4ConfigTest line up by name with the CoilsError,
        /// MinCurrentsError, RateGainsError and ConfigTestError text keys below. The getters
        /// themselves do not link them.
        /// </summary>
        internal static string InitialGate_Label_1Coils {
            get {
                return ResourceManager.GetString("InitialGate_Label_1Coils", resourceCulture);
            }
        }

        /// <summary>
        /// Second numbered label. Its text is independent of InitialGate_Label_MinCurrent, which is
        /// a different key.
        /// </summary>
        internal static string InitialGate_Label_2MinCurrents {
            get {
                return ResourceManager.GetString("InitialGate_Label_2MinCurrents", resourceCulture);
            }
        }

        /// <summary>
        /// Third numbered label, separate from the singular InitialGate_Label_RateGain key.
        /// </summary>
        internal static string InitialGate_Label_3RateGains {
            get {
                return ResourceManager.GetString("InitialGate_Label_3RateGains", resourceCulture);
            }
        }

        /// <summary>
        /// Fourth numbered label, read from its own entry.
        /// </summary>
        internal static string InitialGate_Label_4ConfigTest {
            get {
                return ResourceManager.GetString("InitialGate_Label_4ConfigTest", resourceCulture);
            }
        }

        /// <summary>
        /// Plain label text, returned as stored.
        /// </summary>
        internal static string InitialGate_Label_ActuateGate {
            get {
                return ResourceManager.GetString("InitialGate_Label_ActuateGate", resourceCulture);
            }
        }

        /// <summary>
        /// A different key from InitialGate_Button_AutoTune, so the two texts can differ.
        /// </summary>
        internal static string InitialGate_Label_AutoTuning {
            get {
                return ResourceManager.GetString("InitialGate_Label_AutoTuning", resourceCulture);
            }
        }

        /// <summary>
        /// Label text, looked up like the others.
        /// </summary>
        internal static string InitialGate_Label_Bandwidth {
            get {
                return ResourceManager.GetString("InitialGate_Label_Bandwidth", resourceCulture);
            }
        }

        /// <summary>
        /// The label form of calibration text. It does not share an entry with the button or with
        /// InitialGate_Text_CalibrationState.
        /// </summary>
        internal static string InitialGate_Label_Calibration {
            get {
                return ResourceManager.GetString("InitialGate_Label_Calibration", resourceCulture);
            }
        }

        /// <summary>
        /// Label text for a count. The getter returns text, not a number.
        /// </summary>
        internal static string InitialGate_Label_DelayCount {
            get {
                return ResourceManager.GetString("InitialGate_Label_DelayCount", resourceCulture);
            }
        }

        /// <summary>
        /// Encoder label text, separate from InitialGate_Button_SetEncoder.
        /// </summary>
        internal static string InitialGate_Label_EncoderValue {
            get {
                return ResourceManager.GetString("InitialGate_Label_EncoderValue", resourceCulture);
            }
        }

        /// <summary>
        /// One of several electrical-quantity labels, each with its own key.
        /// </summary>
        internal static string InitialGate_Label_Inductance {
            get {
                return ResourceManager.GetString("InitialGate_Label_Inductance", resourceCulture);
            }
        }

        /// <summary>
        /// InitialGate_Label_MaxCurrent and InitialGate_Label_MinCurrent below are independent
        /// entries.
        /// </summary>
        internal static string InitialGate_Label_MaxCurrent {
            get {
                return ResourceManager.GetString("InitialGate_Label_MaxCurrent", resourceCulture);
            }
        }

        /// <summary>
        /// Singular min-current label, distinct from InitialGate_Label_2MinCurrents.
        /// </summary>
        internal static string InitialGate_Label_MinCurrent {
            get {
                return ResourceManager.GetString("InitialGate_Label_MinCurrent", resourceCulture);
            }
        }

        /// <summary>
        /// Label text, returned unchanged.
        /// </summary>
        internal static string InitialGate_Label_Opening {
            get {
                return ResourceManager.GetString("InitialGate_Label_Opening", resourceCulture);
            }
        }

        /// <summary>
        /// Singular rate-gain label, separate from the numbered plural label above.
        /// </summary>
        internal static string InitialGate_Label_RateGain {
            get {
                return ResourceManager.GetString("InitialGate_Label_RateGain", resourceCulture);
            }
        }

        /// <summary>
        /// Rate-limit label text.
        /// </summary>
        internal static string InitialGate_Label_RateLimit {
            get {
                return ResourceManager.GetString("InitialGate_Label_RateLimit", resourceCulture);
            }
        }

        /// <summary>
        /// Resistance label, one of the electrical-quantity keys.
        /// </summary>
        internal static string InitialGate_Label_Resistance {
            get {
                return ResourceManager.GetString("InitialGate_Label_Resistance", resourceCulture);
            }
        }

        /// <summary>
        /// The last InitialGate_ label.
        /// </summary>
        internal static string InitialGate_Label_Updating {
            get {
                return ResourceManager.GetString("InitialGate_Label_Updating", resourceCulture);
            }
        }

        /// <summary>
        /// Start of the three InitialGate_Message_ keys. Each is a separate entry, and nothing here
        /// chooses between them.
        /// </summary>
        internal static string InitialGate_Message_Failed {
            get {
                return ResourceManager.GetString("InitialGate_Message_Failed", resourceCulture);
            }
        }

        /// <summary>
        /// Middle message key, read independently.
        /// </summary>
        internal static string InitialGate_Message_Sending {
            get {
                return ResourceManager.GetString("InitialGate_Message_Sending", resourceCulture);
            }
        }

        /// <summary>
        /// The last message key.
        /// </summary>
        internal static string InitialGate_Message_Waiting {
            get {
                return ResourceManager.GetString("InitialGate_Message_Waiting", resourceCulture);
            }
        }

        /// <summary>
        /// The Note segment is only part of the key. The getter returns plain text like the others.
        /// </summary>
        internal static string InitialGate_Note_ArmSystem {
            get {
                return ResourceManager.GetString("InitialGate_Note_ArmSystem", resourceCulture);
            }
        }

        /// <summary>
        /// Calibration-state text, distinct from InitialGate_Label_Calibration.
        /// </summary>
        internal static string InitialGate_Text_CalibrationState {
            get {
                return ResourceManager.GetString("InitialGate_Text_CalibrationState", resourceCulture);
            }
        }

        /// <summary>
        /// InitialGate_Text_CloseAbbr, OpenAbbr and PumpAbbr are three separate short-form keys.
        /// Each returns its own stored string.
        /// </summary>
        internal static string InitialGate_Text_CloseAbbr {
            get {
                return ResourceManager.GetString("InitialGate_Text_CloseAbbr", resourceCulture);
            }
        }

        /// <summary>
        /// Error text for the coils step, matched by name only to InitialGate_Label_1Coils.
        /// </summary>
        internal static string InitialGate_Text_CoilsError {
            get {
                return ResourceManager.GetString("InitialGate_Text_CoilsError", resourceCulture);
            }
        }

        /// <summary>
        /// Error text for the configuration test step.
        /// </summary>
        internal static string InitialGate_Text_ConfigTestError {
            get {
                return ResourceManager.GetString("InitialGate_Text_ConfigTestError", resourceCulture);
            }
        }

        /// <summary>
        /// The key is uppercase and must be passed in exactly that spelling.
        /// </summary>
        internal static string InitialGate_Text_ERROR {
            get {
                return ResourceManager.GetString("InitialGate_Text_ERROR", resourceCulture);
            }
        }

        /// <summary>
        /// First of the gate position and level keys. Each returns label text, not a measured
        /// value.
        /// </summary>
        internal static string InitialGate_Text_GateClosedPosition {
            get {
                return ResourceManager.GetString("InitialGate_Text_GateClosedPosition", resourceCulture);
            }
        }

        /// <summary>
        /// Max-level text with its own key.
        /// </summary>
        internal static string InitialGate_Text_GateMaxLevel {
            get {
                return ResourceManager.GetString("InitialGate_Text_GateMaxLevel", resourceCulture);
            }
        }

        /// <summary>
        /// Text kept apart from InitialGate_Text_GateMaxLevel, so the two can read differently.
        /// </summary>
        internal static string InitialGate_Text_GateMaxPhysical {
            get {
                return ResourceManager.GetString("InitialGate_Text_GateMaxPhysical", resourceCulture);
            }
        }

        /// <summary>
        /// Min-level text, the counterpart of InitialGate_Text_GateMaxLevel.
        /// </summary>
        internal static string InitialGate_Text_GateMinLevel {
            get {
                return ResourceManager.GetString("InitialGate_Text_GateMinLevel", resourceCulture);
            }
        }

        /// <summary>
        /// Error text for the min-currents step.
        /// </summary>
        internal static string InitialGate_Text_MinCurrentsError {
            get {
                return ResourceManager.GetString("InitialGate_Text_MinCurrentsError", resourceCulture);
            }
        }

        /// <summary>
        /// Short-form key, the counterpart of InitialGate_Text_CloseAbbr.
        /// </summary>
        internal static string InitialGate_Text_OpenAbbr {
            get {
                return ResourceManager.GetString("InitialGate_Text_OpenAbbr", resourceCulture);
            }
        }

        /// <summary>
        /// The third short-form key.
        /// </summary>
        internal static string InitialGate_Text_PumpAbbr {
            get {
                return ResourceManager.GetString("InitialGate_Text_PumpAbbr", resourceCulture);
            }
        }

        /// <summary>
        /// The last InitialGate_ entry, the error text for the rate-gains step.
        /// </summary>
        internal static string InitialGate_Text_RateGainsError {
            get {
                return ResourceManager.GetString("InitialGate_Text_RateGainsError", resourceCulture);
            }
        }

        /// <summary>
        /// Start of the Input_ entries. Labels head groups of controls, and the Text_ keys name
        /// single inputs and actions.
        /// </summary>
        internal static string Input_Label_EncoderMovingMap {
            get {
                return ResourceManager.GetString("Input_Label_EncoderMovingMap", resourceCulture);
            }
        }

        /// <summary>
        /// Label text for the standard button group.
        /// </summary>
        internal static string Input_Label_StandardButtons {
            get {
                return ResourceManager.GetString("Input_Label_StandardButtons", resourceCulture);
            }
        }

        /// <summary>
        /// Label for the top-hat group, whose five direction entries follow under
        /// Input_Text_TopHat.
        /// </summary>
        internal static string Input_Label_TopHatButtons {
            get {
                return ResourceManager.GetString("Input_Label_TopHatButtons", resourceCulture);
            }
        }

        /// <summary>
        /// A generic single-word key, separate from the Increment and Decrement button keys.
        /// </summary>
        internal static string Input_Text_Button {
            get {
                return ResourceManager.GetString("Input_Text_Button", resourceCulture);
            }
        }

        /// <summary>
        /// Paired by name only with Input_Text_IncrementButton.
        /// </summary>
        internal static string Input_Text_DecrementButton {
            get {
                return ResourceManager.GetString("Input_Text_DecrementButton", resourceCulture);
            }
        }

        /// <summary>
        /// Default text for an input, distinct from LightbarDisp_Text_DefaultForDisplay.
        /// </summary>
        internal static string Input_Text_DefaultForInput {
            get {
                return ResourceManager.GetString("Input_Text_DefaultForInput", resourceCulture);
            }
        }

        /// <summary>
        /// Encoder action keys come as plain and Press variants. Each variant has its own entry.
        /// </summary>
        internal static string Input_Text_EncoderButtonAction {
            get {
                return ResourceManager.GetString("Input_Text_EncoderButtonAction", resourceCulture);
            }
        }

        /// <summary>
        /// Inner action, non-press variant.
        /// </summary>
        internal static string Input_Text_EncoderInnerAction {
            get {
                return ResourceManager.GetString("Input_Text_EncoderInnerAction", resourceCulture);
            }
        }

        /// <summary>
        /// The Press variant of the inner action, with a separate lookup from the key above.
        /// </summary>
        internal static string Input_Text_EncoderInnerActionPress {
            get {
                return ResourceManager.GetString("Input_Text_EncoderInnerActionPress", resourceCulture);
            }
        }

        /// <summary>
        /// Encoder knob text.
        /// </summary>
        internal static string Input_Text_EncoderKnob {
            get {
                return ResourceManager.GetString("Input_Text_EncoderKnob", resourceCulture);
            }
        }

        /// <summary>
        /// Outer action, non-press variant.
        /// </summary>
        internal static string Input_Text_EncoderOuterAction {
            get {
                return ResourceManager.GetString("Input_Text_EncoderOuterAction", resourceCulture);
            }
        }

        /// <summary>
        /// The Press variant of the outer action.
        /// </summary>
        internal static string Input_Text_EncoderOuterActionPress {
            get {
                return ResourceManager.GetString("Input_Text_EncoderOuterActionPress", resourceCulture);
            }
        }

        /// <summary>
        /// Counterpart to Input_Text_DecrementButton.
        /// </summary>
        internal static string Input_Text_IncrementButton {
            get {
                return ResourceManager.GetString("Input_Text_IncrementButton", resourceCulture);
            }
        }

        /// <summary>
        /// The knob keys also come as plain and Press pairs, separate from the encoder action keys
        /// above.
        /// </summary>
        internal static string Input_Text_InnerKnob {
            get {
                return ResourceManager.GetString("Input_Text_InnerKnob", resourceCulture);
            }
        }

        /// <summary>
        /// Press variant of the inner knob.
        /// </summary>
        internal static string Input_Text_InnerKnobPress {
            get {
                return ResourceManager.GetString("Input_Text_InnerKnobPress", resourceCulture);
            }
        }

        /// <summary>
        /// Setup heading text, returned as stored.
        /// </summary>
        internal static string Input_Text_InputSetup {
            get {
                return ResourceManager.GetString("Input_Text_InputSetup", resourceCulture);
            }
        }

        /// <summary>
        /// Outer knob, non-press variant.
        /// </summary>
        internal static string Input_Text_OuterKnob {
            get {
                return ResourceManager.GetString("Input_Text_OuterKnob", resourceCulture);
            }
        }

        /// <summary>
        /// Press variant of the outer knob.
        /// </summary>
        internal static string Input_Text_OuterKnobPress {
            get {
                return ResourceManager.GetString("Input_Text_OuterKnobPress", resourceCulture);
            }
        }

        /// <summary>
        /// Start of the five top-hat direction keys: Center, Down, Left, Right and Up. Each has its
        /// own entry.
        /// </summary>
        internal static string Input_Text_TopHatCenterButton {
            get {
                return ResourceManager.GetString("Input_Text_TopHatCenterButton", resourceCulture);
            }
        }

        /// <summary>
        /// Down direction key.
        /// </summary>
        internal static string Input_Text_TopHatDownButton {
            get {
                return ResourceManager.GetString("Input_Text_TopHatDownButton", resourceCulture);
            }
        }

        /// <summary>
        /// Left direction key.
        /// </summary>
        internal static string Input_Text_TopHatLeftButton {
            get {
                return ResourceManager.GetString("Input_Text_TopHatLeftButton", resourceCulture);
            }
        }

        /// <summary>
        /// Right direction key.
        /// </summary>
        internal static string Input_Text_TopHatRightButton {
            get {
                return ResourceManager.GetString("Input_Text_TopHatRightButton", resourceCulture);
            }
        }

        /// <summary>
        /// Up direction key, the last Input_ entry.
        /// </summary>
        internal static string Input_Text_TopHatUpButton {
            get {
                return ResourceManager.GetString("Input_Text_TopHatUpButton", resourceCulture);
            }
        }

        /// <summary>
        /// Start of the JobLogSel_ entries. The button getter returns text only; updating any cache
        /// happens elsewhere.
        /// </summary>
        internal static string JobLogSel_Button_UpdateHistoryCache {
            get {
                return ResourceManager.GetString("JobLogSel_Button_UpdateHistoryCache", resourceCulture);
            }
        }

        /// <summary>
        /// Label text for a created date. The getter returns the label, not a date value.
        /// </summary>
        internal static string JobLogSel_Label_CreatedDate {
            get {
                return ResourceManager.GetString("JobLogSel_Label_CreatedDate", resourceCulture);
            }
        }

        /// <summary>
        /// Flow-control mode label.
        /// </summary>
        internal static string JobLogSel_Label_FlowControlMode {
            get {
                return ResourceManager.GetString("JobLogSel_Label_FlowControlMode", resourceCulture);
            }
        }

        /// <summary>
        /// Job info label.
        /// </summary>
        internal static string JobLogSel_Label_JobInfo {
            get {
                return ResourceManager.GetString("JobLogSel_Label_JobInfo", resourceCulture);
            }
        }

        /// <summary>
        /// Job name label.
        /// </summary>
        internal static string JobLogSel_Label_JobName {
            get {
                return ResourceManager.GetString("JobLogSel_Label_JobName", resourceCulture);
            }
        }

        /// <summary>
        /// Label text for a count.
        /// </summary>
        internal static string JobLogSel_Label_PolyCount {
            get {
                return ResourceManager.GetString("JobLogSel_Label_PolyCount", resourceCulture);
            }
        }

        /// <summary>
        /// Label text, read from its own key.
        /// </summary>
        internal static string JobLogSel_Label_PolyPattInTest {
            get {
                return ResourceManager.GetString("JobLogSel_Label_PolyPattInTest", resourceCulture);
            }
        }

        /// <summary>
        /// Label whose stored text is returned without any values filled in.
        /// </summary>
        internal static string JobLogSel_Label_WhenJobContains {
            get {
                return ResourceManager.GetString("JobLogSel_Label_WhenJobContains", resourceCulture);
            }
        }

        /// <summary>
        /// Text entry returned unchanged. A caller that adds a number does so after reading it.
        /// </summary>
        internal static string JobLogSel_Text_TotalLevels {
            get {
                return ResourceManager.GetString("JobLogSel_Text_TotalLevels", resourceCulture);
            }
        }

        /// <summary>
        /// Toggle text only. No toggle state lives in this getter.
        /// </summary>
        internal static string JobLogSel_Toggle_AutoOpenPolyPatt {
            get {
                return ResourceManager.GetString("JobLogSel_Toggle_AutoOpenPolyPatt", resourceCulture);
            }
        }

        /// <summary>
        /// Second toggle text key.
        /// </summary>
        internal static string JobLogSel_Toggle_CachePaintDynamically {
            get {
                return ResourceManager.GetString("JobLogSel_Toggle_CachePaintDynamically", resourceCulture);
            }
        }

        /// <summary>
        /// The last JobLogSel_ toggle key.
        /// </summary>
        internal static string JobLogSel_Toggle_ShowPaintHistory {
            get {
                return ResourceManager.GetString("JobLogSel_Toggle_ShowPaintHistory", resourceCulture);
            }
        }

        /// <summary>
        /// Start of the Jobs_ entries. Error keys and Message keys for similar conditions, such as
        /// IncompleteJobData and ImportIncompleteData, are separate entries.
        /// </summary>
        internal static string Jobs_Error_IncompleteJobData {
            get {
                return ResourceManager.GetString("Jobs_Error_IncompleteJobData", resourceCulture);
            }
        }

        /// <summary>
        /// Separate from Jobs_Message_ImportJobNameExists, which covers a related case under
        /// another key.
        /// </summary>
        internal static string Jobs_Error_JobNameAlreadyExists {
            get {
                return ResourceManager.GetString("Jobs_Error_JobNameAlreadyExists", resourceCulture);
            }
        }

        /// <summary>
        /// Message text for incomplete data during import.
        /// </summary>
        internal static string Jobs_Message_ImportIncompleteData {
            get {
                return ResourceManager.GetString("Jobs_Message_ImportIncompleteData", resourceCulture);
            }
        }

        /// <summary>
        /// Singular failure text, separate from the plural Jobs_Message_ImportJobsFailed.
        /// </summary>
        internal static string Jobs_Message_ImportJobFail {
            get {
                return ResourceManager.GetString("Jobs_Message_ImportJobFail", resourceCulture);
            }
        }

        /// <summary>
        /// Message counterpart to Jobs_Error_JobNameAlreadyExists.
        /// </summary>
        internal static string Jobs_Message_ImportJobNameExists {
            get {
                return ResourceManager.GetString("Jobs_Message_ImportJobNameExists", resourceCulture);
            }
        }

        /// <summary>
        /// Plural failure text with its own entry.
        /// </summary>
        internal static string Jobs_Message_ImportJobsFailed {
            get {
                return ResourceManager.GetString("Jobs_Message_ImportJobsFailed", resourceCulture);
            }
        }

        /// <summary>
        /// Success text for a single import.
        /// </summary>
        internal static string Jobs_Message_ImportJobSuccess {
            get {
                return ResourceManager.GetString("Jobs_Message_ImportJobSuccess", resourceCulture);
            }
        }

        /// <summary>
        /// Lookup-failure text for import.
        /// </summary>
        internal static string Jobs_Message_ImportLookupFailed {
            get {
                return ResourceManager.GetString("Jobs_Message_ImportLookupFailed", resourceCulture);
            }
        }

        /// <summary>
        /// Rename and copy error text, distinct from the file-exists message below.
        /// </summary>
        internal static string Jobs_Message_RenameCopyError {
            get {
                return ResourceManager.GetString("Jobs_Message_RenameCopyError", resourceCulture);
            }
        }

        /// <summary>
        /// Rename text for the case where the file exists.
        /// </summary>
        internal static string Jobs_Message_RenameJobFileExists {
            get {
                return ResourceManager.GetString("Jobs_Message_RenameJobFileExists", resourceCulture);
            }
        }

        /// <summary>
        /// The string is returned exactly as stored. The getter does not interpret or split it.
        /// </summary>
        internal static string Jobs_Text_AllJobFileTypes {
            get {
                return ResourceManager.GetString("Jobs_Text_AllJobFileTypes", resourceCulture);
            }
        }

        /// <summary>
        /// Title text, the last Jobs_ entry.
        /// </summary>
        internal static string Jobs_Title_RenameJobForImport {
            get {
                return ResourceManager.GetString("Jobs_Title_RenameJobForImport", resourceCulture);
            }
        }

        /// <summary>
        /// Start of the Lightbar_Name_ entries. They sort before the LightbarDisp_ and
        /// LightbarSetup_ keys but are unrelated to them except by prefix.
        /// </summary>
        internal static string Lightbar_Name_ApplicationHeight {
            get {
                return ResourceManager.GetString("Lightbar_Name_ApplicationHeight", resourceCulture);
            }
        }

        /// <summary>
        /// The tolerance entry is separate from Lightbar_Name_ApplicationHeight, not derived from
        /// it.
        /// </summary>
        internal static string Lightbar_Name_ApplicationHeightTolerance {
            get {
                return ResourceManager.GetString("Lightbar_Name_ApplicationHeightTolerance", resourceCulture);
            }
        }

        /// <summary>
        /// One of three brightness name keys, each read on its own.
        /// </summary>
        internal static string Lightbar_Name_GuidanceBrightness {
            get {
                return ResourceManager.GetString("Lightbar_Name_GuidanceBrightness", resourceCulture);
            }
        }

        /// <summary>
        /// Matrix brightness name.
        /// </summary>
        internal static string Lightbar_Name_MatrixBrightness {
            get {
                return ResourceManager.GetString("Lightbar_Name_MatrixBrightness", resourceCulture);
            }
        }

        /// <summary>
        /// Shares its suffix with LightbarDisp_Text_ShowXTrackWithin, but the prefixes make them
        /// two separate entries.
        /// </summary>
        internal static string Lightbar_Name_ShowXTrackWithin {
            get {
                return ResourceManager.GetString("Lightbar_Name_ShowXTrackWithin", resourceCulture);
            }
        }

        /// <summary>
        /// Hold-time name text.
        /// </summary>
        internal static string Lightbar_Name_SmileHoldTime {
            get {
                return ResourceManager.GetString("Lightbar_Name_SmileHoldTime", resourceCulture);
            }
        }

        /// <summary>
        /// Start and stop trigger keys come in distance and time pairs, four separate entries in
        /// all.
        /// </summary>
        internal static string Lightbar_Name_StartTriggerDistance {
            get {
                return ResourceManager.GetString("Lightbar_Name_StartTriggerDistance", resourceCulture);
            }
        }

        /// <summary>
        /// Start trigger, time variant.
        /// </summary>
        internal static string Lightbar_Name_StartTriggerTime {
            get {
                return ResourceManager.GetString("Lightbar_Name_StartTriggerTime", resourceCulture);
            }
        }

        /// <summary>
        /// Stop trigger, distance variant.
        /// </summary>
        internal static string Lightbar_Name_StopTriggerDistance {
            get {
                return ResourceManager.GetString("Lightbar_Name_StopTriggerDistance", resourceCulture);
            }
        }

        /// <summary>
        /// Stop trigger, time variant.
        /// </summary>
        internal static string Lightbar_Name_StopTriggerTime {
            get {
                return ResourceManager.GetString("Lightbar_Name_StopTriggerTime", resourceCulture);
            }
        }

        /// <summary>
        /// Text brightness name, the last Lightbar_Name_ entry.
        /// </summary>
        internal static string Lightbar_Name_TextBrightness {
            get {
                return ResourceManager.GetString("Lightbar_Name_TextBrightness", resourceCulture);
            }
        }

        /// <summary>
        /// Start of the LightbarDisp_ entries, beginning with the button texts.
        /// </summary>
        internal static string LightbarDisp_Button_CustomOffset {
            get {
                return ResourceManager.GetString("LightbarDisp_Button_CustomOffset", resourceCulture);
            }
        }

        /// <summary>
        /// Default button text, distinct from LightbarDisp_Text_DefaultForDisplay.
        /// </summary>
        internal static string LightbarDisp_Button_Default {
            get {
                return ResourceManager.GetString("LightbarDisp_Button_Default", resourceCulture);
            }
        }

        /// <summary>
        /// Button text only; no flip happens here.
        /// </summary>
        internal static string LightbarDisp_Button_Flip {
            get {
                return ResourceManager.GetString("LightbarDisp_Button_Flip", resourceCulture);
            }
        }

        /// <summary>
        /// LeftCenter, LeftDisp, RightCenter and RightDisp are four independent button keys.
        /// </summary>
        internal static string LightbarDisp_Button_LeftCenter {
            get {
                return ResourceManager.GetString("LightbarDisp_Button_LeftCenter", resourceCulture);
            }
        }

        /// <summary>
        /// Left display button text.
        /// </summary>
        internal static string LightbarDisp_Button_LeftDisp {
            get {
                return ResourceManager.GetString("LightbarDisp_Button_LeftDisp", resourceCulture);
            }
        }

        /// <summary>
        /// Right-center button text.
        /// </summary>
        internal static string LightbarDisp_Button_RightCenter {
            get {
                return ResourceManager.GetString("LightbarDisp_Button_RightCenter", resourceCulture);
            }
        }

        /// <summary>
        /// Right display button text.
        /// </summary>
        internal static string LightbarDisp_Button_RightDisp {
            get {
                return ResourceManager.GetString("LightbarDisp_Button_RightDisp", resourceCulture);
            }
        }

        /// <summary>
        /// The display labels come as plain and LED pairs. Each pair is two entries that may hold
        /// different text.
        /// </summary>
        internal static string LightbarDisp_Label_AngleOfIntercept {
            get {
                return ResourceManager.GetString("LightbarDisp_Label_AngleOfIntercept", resourceCulture);
            }
        }

        /// <summary>
        /// LED variant of the angle-of-intercept label.
        /// </summary>
        internal static string LightbarDisp_Label_AngleOfInterceptLED {
            get {
                return ResourceManager.GetString("LightbarDisp_Label_AngleOfInterceptLED", resourceCulture);
            }
        }

        /// <summary>
        /// Heading offset, plain variant.
        /// </summary>
        internal static string LightbarDisp_Label_HeadingOffset {
            get {
                return ResourceManager.GetString("LightbarDisp_Label_HeadingOffset", resourceCulture);
            }
        }

        /// <summary>
        /// Heading offset, LED variant.
        /// </summary>
        internal static string LightbarDisp_Label_HeadingOffsetLED {
            get {
                return ResourceManager.GetString("LightbarDisp_Label_HeadingOffsetLED", resourceCulture);
            }
        }

        /// <summary>
        /// Label text, returned as stored.
        /// </summary>
        internal static string LightbarDisp_Label_SetTargetInControl {
            get {
                return ResourceManager.GetString("LightbarDisp_Label_SetTargetInControl", resourceCulture);
            }
        }

        /// <summary>
        /// Label text, read from its own key.
        /// </summary>
        internal static string LightbarDisp_Label_SpecialTextWhenAB {
            get {
                return ResourceManager.GetString("LightbarDisp_Label_SpecialTextWhenAB", resourceCulture);
            }
        }

        /// <summary>
        /// Cross-track offset, plain variant.
        /// </summary>
        internal static string LightbarDisp_Label_XTrackOffset {
            get {
                return ResourceManager.GetString("LightbarDisp_Label_XTrackOffset", resourceCulture);
            }
        }

        /// <summary>
        /// Cross-track offset, LED variant.
        /// </summary>
        internal static string LightbarDisp_Label_XTrackOffsetLED {
            get {
                return ResourceManager.GetString("LightbarDisp_Label_XTrackOffsetLED", resourceCulture);
            }
        }

        /// <summary>
        /// Start of the LightbarDisp_Note_NotValid keys. They come in LED1 and LED forms for
        /// Heading and XTrack, plus a single AoI form, and each is its own entry.
        /// </summary>
        internal static string LightbarDisp_Note_NotValidLED1Heading {
            get {
                return ResourceManager.GetString("LightbarDisp_Note_NotValidLED1Heading", resourceCulture);
            }
        }

        /// <summary>
        /// LED1 cross-track note.
        /// </summary>
        internal static string LightbarDisp_Note_NotValidLED1XTrack {
            get {
                return ResourceManager.GetString("LightbarDisp_Note_NotValidLED1XTrack", resourceCulture);
            }
        }

        /// <summary>
        /// The single AoI note. It has no LED1 counterpart key.
        /// </summary>
        internal static string LightbarDisp_Note_NotValidLEDAoI {
            get {
                return ResourceManager.GetString("LightbarDisp_Note_NotValidLEDAoI", resourceCulture);
            }
        }

        /// <summary>
        /// LED heading note, separate from the LED1 heading note.
        /// </summary>
        internal static string LightbarDisp_Note_NotValidLEDHeading {
            get {
                return ResourceManager.GetString("LightbarDisp_Note_NotValidLEDHeading", resourceCulture);
            }
        }

        /// <summary>
        /// LED cross-track note.
        /// </summary>
        internal static string LightbarDisp_Note_NotValidLEDXTrack {
            get {
                return ResourceManager.GetString("LightbarDisp_Note_NotValidLEDXTrack", resourceCulture);
            }
        }

        /// <summary>
        /// Start of the tab texts: BottomBar, Center, SideBars, TextData and TopBar.
        /// </summary>
        internal static string LightbarDisp_Tab_BottomBar {
            get {
                return ResourceManager.GetString("LightbarDisp_Tab_BottomBar", resourceCulture);
            }
        }

        /// <summary>
        /// Center tab text.
        /// </summary>
        internal static string LightbarDisp_Tab_Center {
            get {
                return ResourceManager.GetString("LightbarDisp_Tab_Center", resourceCulture);
            }
        }

        /// <summary>
        /// Side bars tab text.
        /// </summary>
        internal static string LightbarDisp_Tab_SideBars {
            get {
                return ResourceManager.GetString("LightbarDisp_Tab_SideBars", resourceCulture);
            }
        }

        /// <summary>
        /// Text data tab text.
        /// </summary>
        internal static string LightbarDisp_Tab_TextData {
            get {
                return ResourceManager.GetString("LightbarDisp_Tab_TextData", resourceCulture);
            }
        }

        /// <summary>
        /// Top bar tab text.
        /// </summary>
        internal static string LightbarDisp_Tab_TopBar {
            get {
                return ResourceManager.GetString("LightbarDisp_Tab_TopBar", resourceCulture);
            }
        }

        /// <summary>
        /// Center LED text, separate from the LightbarDisp_Tab_Center key.
        /// </summary>
        internal static string LightbarDisp_Text_CenterLED {
            get {
                return ResourceManager.GetString("LightbarDisp_Text_CenterLED", resourceCulture);
            }
        }

        /// <summary>
        /// Default text for the display, separate from Input_Text_DefaultForInput.
        /// </summary>
        internal static string LightbarDisp_Text_DefaultForDisplay {
            get {
                return ResourceManager.GetString("LightbarDisp_Text_DefaultForDisplay", resourceCulture);
            }
        }

        /// <summary>
        /// Plain text, read from its own key.
        /// </summary>
        internal static string LightbarDisp_Text_EdgeTrigger {
            get {
                return ResourceManager.GetString("LightbarDisp_Text_EdgeTrigger", resourceCulture);
            }
        }

        /// <summary>
        /// Text form of the show-cross-track entry, independent of Lightbar_Name_ShowXTrackWithin.
        /// </summary>
        internal static string LightbarDisp_Text_ShowXTrackWithin {
            get {
                return ResourceManager.GetString("LightbarDisp_Text_ShowXTrackWithin", resourceCulture);
            }
        }

        /// <summary>
        /// Returned as a raw string. This getter does no parsing or formatting with it.
        /// </summary>
        internal static string LightbarDisp_Text_TimeFormat {
            get {
                return ResourceManager.GetString("LightbarDisp_Text_TimeFormat", resourceCulture);
            }
        }

        /// <summary>
        /// Start of the LightbarSetup_ entries.
        /// </summary>
        internal static string LightbarSetup_Label_CircleTime {
            get {
                return ResourceManager.GetString("LightbarSetup_Label_CircleTime", resourceCulture);
            }
        }

        /// <summary>
        /// Circle warning label.
        /// </summary>
        internal static string LightbarSetup_Label_CircleWarn {
            get {
                return ResourceManager.GetString("LightbarSetup_Label_CircleWarn", resourceCulture);
            }
        }

        /// <summary>
        /// This label and LightbarSetup_Text_VirtualLightbar are two entries that share a suffix.
        /// </summary>
        internal static string LightbarSetup_Label_VirtualLightbar {
            get {
                return ResourceManager.GetString("LightbarSetup_Label_VirtualLightbar", resourceCulture);
            }
        }

        /// <summary>
        /// LightbarSetup_Note_TextRedSideBlueADSBWhite extends this key's name but is a separate
        /// entry, not an addition to this text.
        /// </summary>
        internal static string LightbarSetup_Note_TextRedSideBlue {
            get {
                return ResourceManager.GetString("LightbarSetup_Note_TextRedSideBlue", resourceCulture);
            }
        }

        /// <summary>
        /// The longer of the two note keys, looked up on its own.
        /// </summary>
        internal static string LightbarSetup_Note_TextRedSideBlueADSBWhite {
            get {
                return ResourceManager.GetString("LightbarSetup_Note_TextRedSideBlueADSBWhite", resourceCulture);
            }
        }

        /// <summary>
        /// Color profile text.
        /// </summary>
        internal static string LightbarSetup_Text_ColorProfile {
            get {
                return ResourceManager.GetString("LightbarSetup_Text_ColorProfile", resourceCulture);
            }
        }

        /// <summary>
        /// Day color scheme text. The night counterpart follows as its own entry.
        /// </summary>
        internal static string LightbarSetup_Text_DayColorScheme {
            get {
                return ResourceManager.GetString("LightbarSetup_Text_DayColorScheme", resourceCulture);
            }
        }

        /// <summary>
        /// Night color scheme text.
        /// </summary>
        internal static string LightbarSetup_Text_NightColorScheme {
            get {
                return ResourceManager.GetString("LightbarSetup_Text_NightColorScheme", resourceCulture);
            }
        }

        /// <summary>
        /// Text form of the virtual lightbar entry, separate from the label form and from the
        /// ...Text key below.
        /// </summary>
        internal static string LightbarSetup_Text_VirtualLightbar {
            get {
                return ResourceManager.GetString("LightbarSetup_Text_VirtualLightbar", resourceCulture);
            }
        }

        /// <summary>
        /// A third virtual-lightbar key with its own entry.
        /// </summary>
        internal static string LightbarSetup_Text_VirtualLightbarText {
            get {
                return ResourceManager.GetString("LightbarSetup_Text_VirtualLightbarText", resourceCulture);
            }
        }

        /// <summary>
        /// Warning color text, the last LightbarSetup_ entry.
        /// </summary>
        internal static string LightbarSetup_Text_WarningColor {
            get {
                return ResourceManager.GetString("LightbarSetup_Text_WarningColor", resourceCulture);
            }
        }

        /// <summary>
        /// Start of the LiquidAcc_ entries. The closed and open relay texts are separate keys.
        /// </summary>
        internal static string LiquidAcc_Button_BoomRelayClosed {
            get {
                return ResourceManager.GetString("LiquidAcc_Button_BoomRelayClosed", resourceCulture);
            }
        }

        /// <summary>
        /// Counterpart to LiquidAcc_Button_BoomRelayClosed.
        /// </summary>
        internal static string LiquidAcc_Button_BoomRelayOpen {
            get {
                return ResourceManager.GetString("LiquidAcc_Button_BoomRelayOpen", resourceCulture);
            }
        }

        /// <summary>
        /// Auto boom label text.
        /// </summary>
        internal static string LiquidAcc_Label_AutoBoom {
            get {
                return ResourceManager.GetString("LiquidAcc_Label_AutoBoom", resourceCulture);
            }
        }

        /// <summary>
        /// Label text, separate from the Hopper_ entries despite the similar name.
        /// </summary>
        internal static string LiquidAcc_Label_HopperMeter {
            get {
                return ResourceManager.GetString("LiquidAcc_Label_HopperMeter", resourceCulture);
            }
        }

        /// <summary>
        /// Pressure transducer label.
        /// </summary>
        internal static string LiquidAcc_Label_PressureTransducer {
            get {
                return ResourceManager.GetString("LiquidAcc_Label_PressureTransducer", resourceCulture);
            }
        }

        /// <summary>
        /// Toggle text only, with no state held here.
        /// </summary>
        internal static string LiquidAcc_Toggle_IntelliTransducer {
            get {
                return ResourceManager.GetString("LiquidAcc_Toggle_IntelliTransducer", resourceCulture);
            }
        }

        /// <summary>
        /// Start of the LiquidAdv_ entries. The two trim button keys are separate entries.
        /// </summary>
        internal static string LiquidAdv_Button_TrimPercentRate {
            get {
                return ResourceManager.GetString("LiquidAdv_Button_TrimPercentRate", resourceCulture);
            }
        }

        /// <summary>
        /// Increment variant of the trim button text.
        /// </summary>
        internal static string LiquidAdv_Button_TrimRateIncrement {
            get {
                return ResourceManager.GetString("LiquidAdv_Button_TrimRateIncrement", resourceCulture);
            }
        }

        /// <summary>
        /// Text entry, returned as stored.
        /// </summary>
        internal static string LiquidAdv_Text_IFFilterTolerance {
            get {
                return ResourceManager.GetString("LiquidAdv_Text_IFFilterTolerance", resourceCulture);
            }
        }

        /// <summary>
        /// The last entry. A new one takes this same shape: a static getter with no setter that
        /// passes its own name as the key, together with a matching resource entry.
        /// </summary>
        internal static string LiquidAdv_Text_TrimRateChange {
            get {
                return ResourceManager.GetString("LiquidAdv_Text_TrimRateChange", resourceCulture);
            }
        }
    }
}
