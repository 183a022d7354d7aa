/*
 * Turns the text a dropdown reports back into configuration enum values for flow control, serial
 * links, atomizers, antennas, lightbars, valves and GPS, and also turns flow-mode text into a
 * label string. Each converter compares the input with the ToName() text of particular enum
 * members in turn and returns the first member whose text is equal. When nothing matches, a
 * converter either returns a fixed default member or passes the text and a default to
 * GetEnumByName. The first four read SelectedData from a DropdownSelectionDialogViewModel and,
 * like the setup-text method, are static; the rest take the text directly and use no instance
 * state.
 */
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Base;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public partial class CustomViewModelBase : ViewModelBase
    {
        #region MapNumberingToDropdownValues 

        /// <summary>
        /// Nine controllers are tested explicitly; any other text goes to GetEnumByName with NONE
        /// as the second argument. A null SelectedData throws NullReferenceException at the first
        /// Equals call, before any fallback is reached.
        /// </summary>
        private static E_FlowController GetFlowControllerEnum(DropdownSelectionDialogViewModel instance)
        {
            // ToName() is evaluated again for every test, so one call can make up to nine ToName()
            // calls before it reaches the fallback.
            if (instance.SelectedData.Equals((E_FlowController.FC3).ToName()))
            {
                return E_FlowController.FC3;
            }
            if (instance.SelectedData.Equals((E_FlowController.FC5).ToName()))
            {
                return E_FlowController.FC5;
            }
            if (instance.SelectedData.Equals((E_FlowController.FC8).ToName()))
            {
                return E_FlowController.FC8;
            }
            if (instance.SelectedData.Equals((E_FlowController.FC11).ToName()))
            {
                return E_FlowController.FC11;
            }
            if (instance.SelectedData.Equals((E_FlowController.FC2).ToName()))
            {
                return E_FlowController.FC2;
            }
            if (instance.SelectedData.Equals((E_FlowController.FC6).ToName()))
            {
                return E_FlowController.FC6;
            }
            if (instance.SelectedData.Equals((E_FlowController.FC9).ToName()))
            {
                return E_FlowController.FC9;
            }
            if (instance.SelectedData.Equals((E_FlowController.FC10).ToName()))
            {
                return E_FlowController.FC10;
            }
            if (instance.SelectedData.Equals((E_FlowController.FC1).ToName()))
            {
                return E_FlowController.FC1;
            }
            // Reached only when none of the nine texts matched; whatever GetEnumByName yields for
            // this text is returned unchanged as the selected controller.
            return GetEnumByName(instance.SelectedData, E_FlowController.NONE);
        }

        /// <summary>
        /// There is no check for DIGITAL; it is the fallback. Any text that is not SLOW, FAST or
        /// ANALOG becomes the member whose ToName() it is (Manual, SingleProfile); other text,
        /// including a misspelled or renamed label, silently becomes DIGITAL and is never
        /// reported as unmatched.
        /// </summary>
        private static E_DryGateControl GetDryGateControlMode(DropdownSelectionDialogViewModel instance)
        {
            // Only three modes are tested, and each test returns at once, so at most one branch
            // runs.
            if (instance.SelectedData.Equals((E_DryGateControl.SLOW).ToName()))
            {
                return E_DryGateControl.SLOW;
            }
            if (instance.SelectedData.Equals((E_DryGateControl.FAST).ToName()))
            {
                return E_DryGateControl.FAST;
            }
            if (instance.SelectedData.Equals((E_DryGateControl.ANALOG).ToName()))
            {
                return E_DryGateControl.ANALOG;
            }
            return GetEnumByName(instance.SelectedData, E_DryGateControl.DIGITAL);
        }

        /// <summary>
        /// Text other than the four names below becomes the member whose ToName() it is (the
        /// offered FreeFlow, Standard, Prescription, Aircraft, ElectricCart, FDG, BlastGate, Meter,
        /// Off); unmatched or empty text maps to None.
        /// </summary>
        private static E_FlowType GetFlowTypeEnum(DropdownSelectionDialogViewModel instance)
        {
            // As in the other dialog-based converters, a null SelectedData throws here instead of
            // falling through to None.
            if (instance.SelectedData.Equals((E_FlowType.ELECTRONIC).ToName()))
            {
                return E_FlowType.ELECTRONIC;
            }
            if (instance.SelectedData.Equals((E_FlowType.CLUTCH).ToName()))
            {
                return E_FlowType.CLUTCH;
            }
            if (instance.SelectedData.Equals((E_FlowType.HYDRAULIC).ToName()))
            {
                return E_FlowType.HYDRAULIC;
            }
            if (instance.SelectedData.Equals((E_FlowType.ADM).ToName()))
            {
                return E_FlowType.ADM;
            }
            return GetEnumByName(instance.SelectedData, E_FlowType.None);
        }


        /// <summary>
        /// This converter does not call GetEnumByName: any text other than the five flow-control
        /// modes, including empty text, returns None directly, so only these five members and None
        /// can come out of it.
        /// </summary>
        private static E_FlowMode GetFlowControlModeEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals((E_FlowMode.FC_DRY_GATE).ToName()))
            {
                return E_FlowMode.FC_DRY_GATE;
            }
            if (instance.SelectedData.Equals((E_FlowMode.FC_DRY_METERED).ToName()))
            {
                return E_FlowMode.FC_DRY_METERED;
            }
            if (instance.SelectedData.Equals((E_FlowMode.FC_LIQUID).ToName()))
            {
                return E_FlowMode.FC_LIQUID;
            }
            if (instance.SelectedData.Equals((E_FlowMode.FC_LIQUID_DUAL).ToName()))
            {
                return E_FlowMode.FC_LIQUID_DUAL;
            }
            if (instance.SelectedData.Equals((E_FlowMode.FC_FIRE).ToName()))
            {
                return E_FlowMode.FC_FIRE;
            }
            return E_FlowMode.None;
        }

        /// <summary>
        /// Uses the same five ToName() tests as GetFlowControlModeEnum but returns a descriptive
        /// label instead of a member. The two methods must stay in step, or text recognised by one
        /// but not the other gets a mode without its matching label, or the reverse. Example: the
        /// ToName() text of FC_LIQUID_DUAL yields "Flow Control Liquid Dual"; any unmatched text,
        /// including the text of None, yields "No Flow Control". A null argument throws
        /// NullReferenceException.
        /// </summary>
        private static string GetFlowControlModeSetupText(string instance)
        {
            if (instance.Equals((E_FlowMode.FC_DRY_GATE).ToName()))
            {
                return "Flow Control Dry Gate";
            }
            if (instance.Equals((E_FlowMode.FC_DRY_METERED).ToName()))
            {
                return "Flow Control Dry Metered";
            }
            if (instance.Equals((E_FlowMode.FC_LIQUID).ToName()))
            {
                return "Flow Control Liquid";
            }
            if (instance.Equals((E_FlowMode.FC_LIQUID_DUAL).ToName()))
            {
                return "Flow Control Liquid Dual";
            }
            if (instance.Equals((E_FlowMode.FC_FIRE).ToName()))
            {
                return "Flow Control Fire";
            }
            return "No Flow Control";
        }

        /// <summary>
        /// Six rates are tested. BR19200 has no test of its own and is the default, so its own text
        /// and any unrecognised or empty text all give BR19200. string.Equals is ordinal and
        /// case-sensitive, so text that differs only in letter case also falls through to BR19200.
        /// </summary>
        private E_SerialBaudRates GetSerialBaudRates(string instance)
        {
            if (instance.Equals((E_SerialBaudRates.BR115200).ToName()))
            {
                return E_SerialBaudRates.BR115200;
            }
            if (instance.Equals((E_SerialBaudRates.B28800).ToName()))
            {
                return E_SerialBaudRates.B28800;
            }
            if (instance.Equals((E_SerialBaudRates.BR38400).ToName()))
            {
                return E_SerialBaudRates.BR38400;
            }
            if (instance.Equals((E_SerialBaudRates.BR57600).ToName()))
            {
                return E_SerialBaudRates.BR57600;
            }
            if (instance.Equals((E_SerialBaudRates.B14400).ToName()))
            {
                return E_SerialBaudRates.B14400;
            }
            if (instance.Equals((E_SerialBaudRates.BR9600).ToName()))
            {
                return E_SerialBaudRates.BR9600;
            }
            return E_SerialBaudRates.BR19200;
        }

        /// <summary>
        /// Only the exact ToName() text of HI returns HI; everything else, including LO's own text,
        /// returns LO.
        /// </summary>
        private E_MicronairUpdateRates GetMicronairUpdateRate(string instance)
        {
            if (instance.Equals((E_MicronairUpdateRates.HI).ToName()))
            {
                return E_MicronairUpdateRates.HI;
            }
            return E_MicronairUpdateRates.LO;
        }

        /// <summary>
        /// ROTARY is the default: the text of CENTRIFUGAL, HYDRAULIC or OTHER returns that member,
        /// and any other text returns ROTARY.
        /// </summary>
        private E_MicronairAtomizerType GetMicronairAtomizerTypeEnum(string instance)
        {
            if (instance.Equals((E_MicronairAtomizerType.CENTRIFUGAL).ToName()))
            {
                return E_MicronairAtomizerType.CENTRIFUGAL;
            }
            if (instance.Equals((E_MicronairAtomizerType.HYDRAULIC).ToName()))
            {
                return E_MicronairAtomizerType.HYDRAULIC;
            }
            if (instance.Equals((E_MicronairAtomizerType.OTHER).ToName()))
            {
                return E_MicronairAtomizerType.OTHER;
            }
            return E_MicronairAtomizerType.ROTARY;
        }

        /// <summary>
        /// Only ForeAft is tested, so Lateral is returned both for its own text and for every
        /// unmatched string.
        /// </summary>
        private E_AntennaOrientation GetAntennaOrientationEnum(string instance)
        {
            if (instance.Equals((E_AntennaOrientation.ForeAft).ToName()))
            {
                return E_AntennaOrientation.ForeAft;
            }
            return E_AntennaOrientation.Lateral;
        }

        /// <summary>
        /// Unlike the baud, atomizer, antenna and lightbar converters, unmatched text here returns
        /// None rather than one of the real choices. The match depends on what ToName() returns for
        /// HORIZONTAL and Vertical, not on how the member names are written.
        /// </summary>
        private E_ADPOrientation GetProbeOrientationEnum(string instance)
        {
            if (instance.Equals((E_ADPOrientation.HORIZONTAL).ToName()))
            {
                return E_ADPOrientation.HORIZONTAL;
            }
            if (instance.Equals((E_ADPOrientation.Vertical).ToName()))
            {
                return E_ADPOrientation.Vertical;
            }
            return E_ADPOrientation.None;
        }

        /// <summary>
        /// ORIENTATION is the only section tested; POSITION is returned for every other input.
        /// </summary>
        private E_IMUEditSection GetIMUSectionEnum(string instance)
        {
            if (instance.Equals((E_IMUEditSection.ORIENTATION).ToName()))
            {
                return E_IMUEditSection.ORIENTATION;
            }
            return E_IMUEditSection.POSITION;
        }

        /// <summary>
        /// BOTH and BATTERY are tested; OPERATIONAL is returned for its own text and for any
        /// unknown text.
        /// </summary>
        private E_uPToProgram GetuPToProgramEnum(string instance)
        {
            if (instance.Equals((E_uPToProgram.BOTH).ToName()))
            {
                return E_uPToProgram.BOTH;
            }
            if (instance.Equals((E_uPToProgram.BATTERY).ToName()))
            {
                return E_uPToProgram.BATTERY;
            }
            return E_uPToProgram.OPERATIONAL;
        }

        /// <summary>
        /// AUTO is returned only for AUTO's exact text; any other text gives MANUAL.
        /// </summary>
        private E_BrightnessMode GetBrightnessEnum(string instance)
        {
            if (instance.Equals((E_BrightnessMode.AUTO).ToName()))
            {
                return E_BrightnessMode.AUTO;
            }
            return E_BrightnessMode.MANUAL;
        }

        /// <summary>
        /// Four schemes are tested, and NiteLite_Special is the fallback, so an unrecognised label
        /// becomes that scheme rather than an error or a neutral value.
        /// </summary>
        private E_LightbarColorScheme GetLightbarColorSchemeEnum(string instance)
        {
            if (instance.Equals((E_LightbarColorScheme.One_Color_Scheme).ToName()))
            {
                return E_LightbarColorScheme.One_Color_Scheme;
            }
            if (instance.Equals((E_LightbarColorScheme.Symmetric).ToName()))
            {
                return E_LightbarColorScheme.Symmetric;
            }
            if (instance.Equals((E_LightbarColorScheme.Inner_Accent).ToName()))
            {
                return E_LightbarColorScheme.Inner_Accent;
            }
            if (instance.Equals((E_LightbarColorScheme.Full_Gradient).ToName()))
            {
                return E_LightbarColorScheme.Full_Gradient;
            }
            return E_LightbarColorScheme.NiteLite_Special;
        }

        /// <summary>
        /// Vir_Text_Only has no test and is returned whenever neither of the other two texts
        /// matches.
        /// </summary>
        private E_LightbarVirtual GetLightbarVirtualEnum(string instance)
        {
            if (instance.Equals((E_LightbarVirtual.Vir_Color_Only).ToName()))
            {
                return E_LightbarVirtual.Vir_Color_Only;
            }
            if (instance.Equals((E_LightbarVirtual.Vir_Combo).ToName()))
            {
                return E_LightbarVirtual.Vir_Combo;
            }
            return E_LightbarVirtual.Vir_Text_Only;
        }

        /// <summary>
        /// SpeedAppPer_Sec has no test and is returned for its own text and for any text the four
        /// tests do not match.
        /// </summary>
        private E_LightbarVirtualText GetLightbarVirtualTextEnum(string instance)
        {
            if (instance.Equals((E_LightbarVirtualText.Run_Left).ToName()))
            {
                return E_LightbarVirtualText.Run_Left;
            }
            if (instance.Equals((E_LightbarVirtualText.Run_Right).ToName()))
            {
                return E_LightbarVirtualText.Run_Right;
            }
            if (instance.Equals((E_LightbarVirtualText.SpeedAppPer_Mile).ToName()))
            {
                return E_LightbarVirtualText.SpeedAppPer_Mile;
            }
            if (instance.Equals((E_LightbarVirtualText.SpeedAppPer_Hr).ToName()))
            {
                return E_LightbarVirtualText.SpeedAppPer_Hr;
            }
            return E_LightbarVirtualText.SpeedAppPer_Sec;
        }

        /// <summary>
        /// VALVE_TIMED is returned for anything other than VALVE_ON's exact text.
        /// </summary>
        private E_FalconFlowTurnMode GetFalconFlowTurnModeEnum(string instance)
        {
            if (instance.Equals((E_FalconFlowTurnMode.VALVE_ON).ToName()))
            {
                return E_FalconFlowTurnMode.VALVE_ON;
            }
            return E_FalconFlowTurnMode.VALVE_TIMED;
        }

        /// <summary>
        /// FULL_DEGREES is returned for anything other than HALF_DEGREES's exact text.
        /// </summary>
        private E_FalconFlowValveDegrees GetFalconFlowDegreesEnum(string instance)
        {
            if (instance.Equals((E_FalconFlowValveDegrees.HALF_DEGREES).ToName()))
            {
                return E_FalconFlowValveDegrees.HALF_DEGREES;
            }
            return E_FalconFlowValveDegrees.FULL_DEGREES;
        }

        /// <summary>
        /// SBAS is the default when neither FOLLOW_SYSTEM nor RTK matches.
        /// </summary>
        private E_NovatelGeneralCommand GetGPSUpdateCommandEnum(string instance)
        {
            if (instance.Equals((E_NovatelGeneralCommand.FOLLOW_SYSTEM).ToName()))
            {
                return E_NovatelGeneralCommand.FOLLOW_SYSTEM;
            }
            if (instance.Equals((E_NovatelGeneralCommand.RTK).ToName()))
            {
                return E_NovatelGeneralCommand.RTK;
            }
            return E_NovatelGeneralCommand.SBAS;
        }

        /// <summary>
        /// Other text returns the member whose ToName() it is (Auto, GAGAN, QZSS), else Unknown,
        /// which is separate from every listed correction system.
        /// </summary>
        private E_SBASSystem GetGPSUpdateSBASSystemEnum(string instance)
        {
            // Five correction systems return directly; a null instance throws
            // NullReferenceException here before the fallback is reached.
            if (instance.Equals((E_SBASSystem.EGNOS).ToName()))
            {
                return E_SBASSystem.EGNOS;
            }
            if (instance.Equals((E_SBASSystem.LANDSAT).ToName()))
            {
                return E_SBASSystem.LANDSAT;
            }
            if (instance.Equals((E_SBASSystem.MSAS).ToName()))
            {
                return E_SBASSystem.MSAS;
            }
            if (instance.Equals((E_SBASSystem.OMNI_STAR).ToName()))
            {
                return E_SBASSystem.OMNI_STAR;
            }
            if (instance.Equals((E_SBASSystem.WAAS).ToName()))
            {
                return E_SBASSystem.WAAS;
            }
            return GetEnumByName(instance, E_SBASSystem.Unknown);
        }

        /// <summary>
        /// No GetEnumByName fallback: only the three tracking levels or UNDEFINED can come out, and
        /// empty or unknown text gives UNDEFINED.
        /// </summary>
        private E_TrackSVCondition GetGPSUpdateTrackSVConditionEnum(string instance)
        {
            if (instance.Equals((E_TrackSVCondition.TRACK_MINIMUM).ToName()))
            {
                return E_TrackSVCondition.TRACK_MINIMUM;
            }
            if (instance.Equals((E_TrackSVCondition.TRACK_NOMINAL).ToName()))
            {
                return E_TrackSVCondition.TRACK_NOMINAL;
            }
            if (instance.Equals((E_TrackSVCondition.TRACK_MAXIMUM).ToName()))
            {
                return E_TrackSVCondition.TRACK_MAXIMUM;
            }
            return E_TrackSVCondition.UNDEFINED;
        }

        /// <summary>
        /// Several constellation names share prefixes. That is harmless here because Equals
        /// compares the whole string, so test order only matters if two ToName() values are
        /// identical. Other text returns the member whose ToName() it is (SBAS, BeiDou, QZSS, NAVIC,
        /// All), else Unknown.
        /// </summary>
        private E_Constellation GetGPSUpdateConstellationEnum(string instance)
        {
            // Eight single and combined constellations are tested explicitly before the
            // GetEnumByName fallback, and each test returns at once on the first equal text.
            if (instance.Equals((E_Constellation.Galileo).ToName()))
            {
                return E_Constellation.Galileo;
            }
            if (instance.Equals((E_Constellation.GLONASS).ToName()))
            {
                return E_Constellation.GLONASS;
            }
            if (instance.Equals((E_Constellation.GPS).ToName()))
            {
                return E_Constellation.GPS;
            }
            if (instance.Equals((E_Constellation.GPSacGLO).ToName()))
            {
                return E_Constellation.GPSacGLO;
            }
            if (instance.Equals((E_Constellation.GPSaGlG).ToName()))
            {
                return E_Constellation.GPSaGlG;
            }
            if (instance.Equals((E_Constellation.GPSaGlGS).ToName()))
            {
                return E_Constellation.GPSaGlGS;
            }
            if (instance.Equals((E_Constellation.GPSIaGlI).ToName()))
            {
                return E_Constellation.GPSIaGlI;
            }
            if (instance.Equals((E_Constellation.GPSnGlI).ToName()))
            {
                return E_Constellation.GPSnGlI;
            }
            return GetEnumByName(instance, E_Constellation.Unknown);
        }
        #endregion
    }
}
