/*
 * Turns the text chosen in a DropdownSelectionDialogViewModel back into the enum value or number
 * that a setting stores, with one converter per setting. Each converter compares SelectedData in a
 * fixed order against the ToName() text of candidate members, or, for unit settings, against
 * DisplayUnitSystemModel.GetDisplayUnitSystemDescription for one value type, and returns on the
 * first match. A choice only round-trips if the dropdown was filled with those same strings. Text
 * that matches nothing falls to a fixed member, to a default the caller passes, or to
 * GetEnumByName with a fallback, so no converter reports an unmatched choice. None of the
 * converters keeps state, and apart from GetBoomValveCount all are static; each reads nothing but
 * its argument.
 */
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Base;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public partial class CustomViewModelBase : ViewModelBase
    {
        #region Methods

        /// <summary>
        /// Maps a main-job action label to the status the job moves to. Thirteen action names are
        /// tested in turn, and the first equal one decides. ReturnToIdle and ApplicationComingSoon
        /// both give Idle, so the status alone cannot tell which of the two was picked. Text that
        /// matches no action returns Unknown rather than the current status. SelectedData must not
        /// be null, because Equals is called on it before any fallback is reached.
        /// </summary>
        static E_MainJobStatus GetMainJobStatus(DropdownSelectionDialogViewModel instance)
        {
            //Get new Main Job status based on selection
            if (instance.SelectedData.Equals(E_MainJobStatusAction.TankPush.ToName()))
            {
                // Action and status names differ in several branches (TankPush to ChemicalRefill,
                // QuickSettings to OpeningMenu, ImportJob to ImportWait, AutoRtn to AutoReturn).
                // For that reason the mapping is spelled out case by case and cannot be replaced
                // by matching names across the two enums.
                return E_MainJobStatus.ChemicalRefill;
            }
            else if (instance.SelectedData.Equals(E_MainJobStatusAction.ReturnToIdle.ToName()) || instance.SelectedData.Equals(E_MainJobStatusAction.ApplicationComingSoon.ToName()))
            {
                // This single branch serves two actions, and both leave the job in Idle.
                return E_MainJobStatus.Idle;
            }
            else if (instance.SelectedData.Equals(E_MainJobStatusAction.Nonspraying.ToName()))
            {
                return E_MainJobStatus.Nonspraying;
            }
            else if (instance.SelectedData.Equals(E_MainJobStatusAction.TankFlush.ToName()))
            {
                return E_MainJobStatus.TankFlush;
            }
            else if (instance.SelectedData.Equals(E_MainJobStatusAction.AutoRtn.ToName()))
            {
                return E_MainJobStatus.AutoReturn;
            }
            else if (instance.SelectedData.Equals(E_MainJobStatusAction.AerialWash.ToName()))
            {
                return E_MainJobStatus.AerialWash;
            }
            else if (instance.SelectedData.Equals(E_MainJobStatusAction.OpenAJob.ToName()))
            {
                return E_MainJobStatus.OpenAJob;
            }
            else if (instance.SelectedData.Equals(E_MainJobStatusAction.NewJob.ToName()))
            {
                // NewJob, MainSetup and ReturnMark each map to a status ending in Start, not to a
                // finished state.
                return E_MainJobStatus.NewJobStart;
            }
            else if (instance.SelectedData.Equals(E_MainJobStatusAction.MainSetup.ToName()))
            {
                return E_MainJobStatus.MainSetupStart;
            }
            else if (instance.SelectedData.Equals(E_MainJobStatusAction.QuickSettings.ToName()))
            {
                return E_MainJobStatus.OpeningMenu;
            }
            else if (instance.SelectedData.Equals(E_MainJobStatusAction.ReturnMark.ToName()))
            {
                return E_MainJobStatus.ReturnMarkStart;
            }
            else if (instance.SelectedData.Equals(E_MainJobStatusAction.ImportJob.ToName()))
            {
                // An import choice puts the job into ImportWait.
                return E_MainJobStatus.ImportWait;
            }
            else
            {
                // Reached for any text that none of the thirteen comparisons matched.
                return E_MainJobStatus.Unknown;
            }
        }

        /// <summary>
        /// Converts a zoom label into the integer value of the matching zoom enum member. Eight
        /// imperial names are tested first and eight metric names after them, all in one chain. If
        /// nothing matches, defaultValue is returned, which is 16 unless the caller passes another
        /// value. As an example, text equal to E_ZoomLevelsMetric.E8m.ToName() fails the eight
        /// imperial tests plus E2m and E4m, matches on the eleventh test and returns
        /// (int)E_ZoomLevelsMetric.E8m. Matching uses string.Equals, which is exact and
        /// case-sensitive. A null description throws NullReferenceException.
        /// </summary>
        static int GetZoomLevelEnumValue(string description, int defaultValue = 16)
        {
            //Return new Zoom level based on selection
            if (description.Equals(E_ZoomLevels.E6ft7in.ToName()))
            {
                // The enum value is cast to int, so the caller gets a plain number that no longer
                // records which of the two zoom enums it came from.
                return (int)E_ZoomLevels.E6ft7in;
            }
            else if (description.Equals(E_ZoomLevels.E13ft7in.ToName()))
            {
                return (int)E_ZoomLevels.E13ft7in;
            }
            else if (description.Equals(E_ZoomLevels.E26ft3in.ToName()))
            {
                return (int)E_ZoomLevels.E26ft3in;
            }
            else if (description.Equals(E_ZoomLevels.E52ft6in.ToName()))
            {
                return (int)E_ZoomLevels.E52ft6in;
            }
            else if (description.Equals(E_ZoomLevels.E104ft9in.ToName()))
            {
                return (int)E_ZoomLevels.E104ft9in;
            }
            else if (description.Equals(E_ZoomLevels.E209ft6in.ToName()))
            {
                return (int)E_ZoomLevels.E209ft6in;
            }
            else if (description.Equals(E_ZoomLevels.E418ft.ToName()))
            {
                return (int)E_ZoomLevels.E418ft;
            }
            else if (description.Equals(E_ZoomLevels.E836ft1in.ToName()))
            {
                return (int)E_ZoomLevels.E836ft1in;
            }
            else if (description.Equals(E_ZoomLevelsMetric.E2m.ToName()))
            {
                // The metric names start here, after every imperial test. If an imperial and a
                // metric name were ever the same text, the imperial member would win.
                return (int)E_ZoomLevelsMetric.E2m;
            }
            else if (description.Equals(E_ZoomLevelsMetric.E4m.ToName()))
            {
                return (int)E_ZoomLevelsMetric.E4m;
            }
            else if (description.Equals(E_ZoomLevelsMetric.E8m.ToName()))
            {
                return (int)E_ZoomLevelsMetric.E8m;
            }
            else if (description.Equals(E_ZoomLevelsMetric.E15m.ToName()))
            {
                return (int)E_ZoomLevelsMetric.E15m;
            }
            else if (description.Equals(E_ZoomLevelsMetric.E30m.ToName()))
            {
                return (int)E_ZoomLevelsMetric.E30m;
            }
            else if (description.Equals(E_ZoomLevelsMetric.E60m.ToName()))
            {
                return (int)E_ZoomLevelsMetric.E60m;
            }
            else if (description.Equals(E_ZoomLevelsMetric.E125m.ToName()))
            {
                return (int)E_ZoomLevelsMetric.E125m;
            }
            else if (description.Equals(E_ZoomLevelsMetric.E350m.ToName()))
            {
                // The largest metric name is the last one tested; anything past it falls through
                // to defaultValue.
                return (int)E_ZoomLevelsMetric.E350m;
            }
            else
            {
                //default
                return defaultValue;
            }
        }

        /// <summary>
        /// Flightline, FlightAndField and Field are compared first. Any other text becomes the
        /// member whose ToName() it is, else GoogleStandard.
        /// </summary>
        static E_BackgroundMap GetBackgroundMapEnum(DropdownSelectionDialogViewModel instance)
        {
            // Equals is called on SelectedData, so a null value throws here before GetEnumByName
            // can apply its fallback.
            if (instance.SelectedData.Equals(E_BackgroundMap.Flightline.ToName()))
            {
                return E_BackgroundMap.Flightline;
            }
            else if (instance.SelectedData.Equals(E_BackgroundMap.FlightAndField.ToName()))
            {
                return E_BackgroundMap.FlightAndField;
            }
            else if (instance.SelectedData.Equals(E_BackgroundMap.Field.ToName()))
            {
                return E_BackgroundMap.Field;
            }
            else
            {
                // GetEnumByName gets the raw text, with GoogleStandard as its second argument. The
                // three explicit branches above have already been ruled out by the time it runs.
                return GetEnumByName(instance.SelectedData, E_BackgroundMap.GoogleStandard);
            }
        }

        /// <summary>
        /// Three motion names are tested. Any other text, including ManualSettingPilot's own name,
        /// gives ManualSettingPilot, because that member is only reached as the fallback.
        /// </summary>
        static E_ScreenMotion GetDisplayMotionEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_ScreenMotion.AircraftTrackUp.ToName()))
            {
                return E_ScreenMotion.AircraftTrackUp;
            }
            else if (instance.SelectedData.Equals(E_ScreenMotion.NorthUp.ToName()))
            {
                return E_ScreenMotion.NorthUp;
            }
            else if (instance.SelectedData.Equals(E_ScreenMotion.ManualSettingDriver.ToName()))
            {
                return E_ScreenMotion.ManualSettingDriver;
            }
            else
            {
                return E_ScreenMotion.ManualSettingPilot;
            }
        }

        /// <summary>
        /// PortraitLeft is the fallback for anything other than the two landscape names and
        /// NorthUp.
        /// </summary>
        static E_ScreenOrientation GetDisplayOrientationEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_ScreenOrientation.LandscapeLeft.ToName()))
            {
                return E_ScreenOrientation.LandscapeLeft;
            }
            else if (instance.SelectedData.Equals(E_ScreenOrientation.LandscapeRight.ToName()))
            {
                return E_ScreenOrientation.LandscapeRight;
            }
            else if (instance.SelectedData.Equals(E_ScreenOrientation.NorthUp.ToName()))
            {
                // This compares against E_ScreenOrientation.NorthUp's name. GetDisplayMotionEnum
                // has its own NorthUp on E_ScreenMotion, and each method checks only its own enum.
                return E_ScreenOrientation.NorthUp;
            }
            else
            {
                return E_ScreenOrientation.PortraitLeft;
            }
            
        }

        /// <summary>
        /// Dark and Auto are tested. Normal is never compared and is only the fallback, so its own
        /// label and any unmatched text both end up as Normal.
        /// </summary>
        static E_ScreenDisplayMode GetDisplayModeEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_ScreenDisplayMode.Dark.ToName()))
            {
                return E_ScreenDisplayMode.Dark;
            }
            else if (instance.SelectedData.Equals(E_ScreenDisplayMode.Auto.ToName()))
            {
                return E_ScreenDisplayMode.Auto;
            }
            else
            {
                return E_ScreenDisplayMode.Normal;
            }
           
        }

        /// <summary>
        /// Any text other than the English or Spanish name becomes the member whose ToName() it is,
        /// else Other.
        /// </summary>
        static E_DisplayedLanguage GetLanguageEnum(DropdownSelectionDialogViewModel instance)
        {
            // English and Spanish are settled by direct comparison before the generic lookup below
            // is tried.
            if (instance.SelectedData.Equals(E_DisplayedLanguage.English.ToName()))
            {
                return E_DisplayedLanguage.English;
            }
            else if (instance.SelectedData.Equals(E_DisplayedLanguage.Spanish.ToName()))
            {
                return E_DisplayedLanguage.Spanish;
            }
            else
            {
                return GetEnumByName(instance.SelectedData, E_DisplayedLanguage.Other);
            }
           
        }

        /// <summary>
        /// Other text gives the member whose ToName() it is (AG, Transland_Meterate,
        /// Legacy_IntelliFlow), else None, so the port is left without a user rather than keeping
        /// the old one.
        /// </summary>
        static E_PortUsers GetCOMConsumerEnum(DropdownSelectionDialogViewModel instance)
        {
            // Seven port users are tested explicitly, in this order, before the generic lookup. A
            // label for one of them is therefore resolved here and never reaches GetEnumByName.
            if (instance.SelectedData.Equals(E_PortUsers.AGSETattleTale.ToName()))
            {
                return E_PortUsers.AGSETattleTale;
            }
            else if (instance.SelectedData.Equals(E_PortUsers.DeviceNetToolBoxProtocol.ToName()))
            {
                return E_PortUsers.DeviceNetToolBoxProtocol;
            }
            else if (instance.SelectedData.Equals(E_PortUsers.ECM2Protocol.ToName()))
            {
                return E_PortUsers.ECM2Protocol;
            }
            else if (instance.SelectedData.Equals(E_PortUsers.Wintec.ToName()))
            {
                return E_PortUsers.Wintec;
            }
            else if (instance.SelectedData.Equals(E_PortUsers.RadioDataModem.ToName()))
            {
                return E_PortUsers.RadioDataModem;
            }
            else if (instance.SelectedData.Equals(E_PortUsers.DataCardRadio.ToName()))
            {
                return E_PortUsers.DataCardRadio;
            }
            else if (instance.SelectedData.Equals(E_PortUsers.ModbusRTUProtocol.ToName()))
            {
                return E_PortUsers.ModbusRTUProtocol;
            }
            else
            {
                // None is the fallback argument. When the lookup finds nothing, the stored port
                // user is replaced rather than left as it was.
                return GetEnumByName(instance.SelectedData, E_PortUsers.None);
            }
            
        }

        /// <summary>
        /// Only OpenRelayCircuitToFlow's name is tested. All other text, including
        /// CloseRelayCircuitToFlow's own name, gives CloseRelayCircuitToFlow.
        /// </summary>
        static E_AutoDispersalFlowingRelayOutputCircuitSetting GetAutoDispersalCircuitSetting(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_AutoDispersalFlowingRelayOutputCircuitSetting.OpenRelayCircuitToFlow.ToName()))
            {
                return E_AutoDispersalFlowingRelayOutputCircuitSetting.OpenRelayCircuitToFlow;
            }
            else
            {
                return E_AutoDispersalFlowingRelayOutputCircuitSetting.CloseRelayCircuitToFlow;
            }
            
        }

        /// <summary>
        /// Text other than the two hopper types becomes the member whose ToName() it is, else
        /// NoTrainsitHopper.
        /// </summary>
        static E_HopperType GetHopperTypeEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_HopperType.HopperType1.ToName()))
            {
                return E_HopperType.HopperType1;
            }
            else if (instance.SelectedData.Equals(E_HopperType.HopperType2.ToName()))
            {
                return E_HopperType.HopperType2;
            }
            else
            {
                // NoTrainsitHopper, spelled as the enum member is spelled, is passed as the
                // fallback for the generic lookup.
                return GetEnumByName(instance.SelectedData, E_HopperType.NoTrainsitHopper);
            }
            
        }

        /// <summary>
        /// Leftward is the only name tested. Every other label selects Rightward.
        /// </summary>
        static E_BoomValveCutsOff GetBoomControlCutOffDirectionEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_BoomValveCutsOff.Leftward.ToName()))
            {
                return E_BoomValveCutsOff.Leftward;
            }
            else
            {
                return E_BoomValveCutsOff.Rightward;
            }
            
        }

        /// <summary>
        /// Returns a number rather than an enum member: the Valves_1, Valves_2 and Valves_3 labels
        /// give 1, 2 and 3, and any other text gives 4, so the result is always between 1 and 4.
        /// For example, Valves_2's name fails the first test and returns 2 on the second. Unlike
        /// the other converters this method is not static, although it uses nothing from the
        /// instance.
        /// </summary>
        int GetBoomValveCount(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_BoomValveCount.Valves_1.ToName()))
            {
                return 1;
            }
            else if (instance.SelectedData.Equals(E_BoomValveCount.Valves_2.ToName()))
            {
                return 2;
            }
            else if (instance.SelectedData.Equals(E_BoomValveCount.Valves_3.ToName()))
            {
                return 3;
            }
            else
            {
                return 4;
            }
            
        }

        /// <summary>
        /// Manual, PercentValue and BinaryValve are tested. CutOffOnly is the fallback and is never
        /// compared directly.
        /// </summary>
        static E_BoomControl GetBoomControlEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_BoomControl.Manual.ToName()))
            {
                return E_BoomControl.Manual;
            }
            else if (instance.SelectedData.Equals(E_BoomControl.PercentValue.ToName()))
            {
                return E_BoomControl.PercentValue;
            }
            else if (instance.SelectedData.Equals(E_BoomControl.BinaryValve.ToName()))
            {
                return E_BoomControl.BinaryValve;
            }
            else
            {
                return E_BoomControl.CutOffOnly;
            }
            
        }

        /// <summary>
        /// The comparison text comes from GetDisplayUnitSystemDescription for the Temperature value
        /// type with Metric. Every unit converter below passes its own value type, because the
        /// description depends on that type. Any text other than the metric description, unmatched
        /// text included, gives US.
        /// </summary>
        static E_UnitSystem GetDisplayUnitsTemperatureEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Temperature, E_UnitSystem.Metric)))
            {
                return E_UnitSystem.Metric;
            }
            else
            {
                return E_UnitSystem.US;
            }

        }

        /// <summary>
        /// Same two-way test as temperature, keyed on the Torque value type.
        /// </summary>
        static E_UnitSystem GetDisplayUnitsTorqueEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Torque, E_UnitSystem.Metric)))
            {
                return E_UnitSystem.Metric;
            }
            else
            {
                return E_UnitSystem.US;
            }

        }

        /// <summary>
        /// Speed is a three-way choice. Metric and US descriptions are both compared, and Nautical
        /// is the fallback, so any text that matches neither description counts as Nautical.
        /// </summary>
        static E_UnitSystem GetDisplayUnitsSpeedEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Speed, E_UnitSystem.Metric)))
            {
                return E_UnitSystem.Metric;
            }
            // This is a separate if rather than else if. Because the Metric branch returns, the
            // result is the same as a chained test.
            if (instance.SelectedData.Equals(DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Speed, E_UnitSystem.US)))
            {
                return E_UnitSystem.US;
            }
            else
            {
                return E_UnitSystem.Nautical;
            }

        }

        /// <summary>
        /// Two-way test on the LiquidVolume description: Metric if it matches, US otherwise.
        /// </summary>
        static E_UnitSystem GetDisplayUnitsLiquidVolumeEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LiquidVolume, E_UnitSystem.Metric)))
            {
                return E_UnitSystem.Metric;
            }
            else
            {
                return E_UnitSystem.US;
            }

        }

        /// <summary>
        /// The comparisons are Metric first and then UKImperial, and US is the fallback. This is
        /// the reverse of speed, where US is compared and the third system is the fallback.
        /// </summary>
        static E_UnitSystem GetDisplayUnitsLiquidRateEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LiquidApplicationRate, E_UnitSystem.Metric)))
            {
                return E_UnitSystem.Metric;
            }
            // UKImperial is compared only for liquid rate. All other unit converters here treat
            // that description as unmatched.
            if (instance.SelectedData.Equals(DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LiquidApplicationRate, E_UnitSystem.UKImperial)))
            {
                return E_UnitSystem.UKImperial;
            }
            else
            {
                return E_UnitSystem.US;
            }

        }

        /// <summary>
        /// Length uses the LengthLong value type to build the comparison text.
        /// </summary>
        static E_UnitSystem GetDisplayUnitsLengthEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LengthLong, E_UnitSystem.Metric)))
            {
                return E_UnitSystem.Metric;
            }
            else
            {
                return E_UnitSystem.US;
            }

        }

        /// <summary>
        /// Dry weight compares against the description for the Weight value type.
        /// </summary>
        static E_UnitSystem GetDisplayUnitsDryWeightEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Weight, E_UnitSystem.Metric)))
            {
                return E_UnitSystem.Metric;
            }
            else
            {
                return E_UnitSystem.US;
            }

        }

        /// <summary>
        /// Two-way test on the DryDensity description.
        /// </summary>
        static E_UnitSystem GetDisplayUnitsDryDensityEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.DryDensity, E_UnitSystem.Metric)))
            {
                return E_UnitSystem.Metric;
            }
            else
            {
                return E_UnitSystem.US;
            }

        }

        /// <summary>
        /// Two-way test on the DryApplicationRate description.
        /// </summary>
        static E_UnitSystem GetDisplayUnitsDryRateEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.DryApplicationRate, E_UnitSystem.Metric)))
            {
                return E_UnitSystem.Metric;
            }
            else
            {
                return E_UnitSystem.US;
            }

        }

        /// <summary>
        /// Two-way test on the Area description.
        /// </summary>
        static E_UnitSystem GetDisplayUnitsAreaEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Area, E_UnitSystem.Metric)))
            {
                return E_UnitSystem.Metric;
            }
            else
            {
                return E_UnitSystem.US;
            }

        }

        /// <summary>
        /// Compares against the E_UnitSystem members' own ToName() text, not a per-type
        /// description. Metric, US and Nautical are tested, and everything else, including
        /// UKImperial's name, gives Custom.
        /// </summary>
        static E_UnitSystem GetDisplayUnitsOverridingSettingEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_UnitSystem.Metric.ToName()))
            {
                return E_UnitSystem.Metric;
            }
            else if (instance.SelectedData.Equals(E_UnitSystem.US.ToName()))
            {
                return E_UnitSystem.US;
            }
            else if (instance.SelectedData.Equals(E_UnitSystem.Nautical.ToName()))
            {
                return E_UnitSystem.Nautical;
            }
            else
            {
                return E_UnitSystem.Custom;
            }
            
        }

        /// <summary>
        /// Only the fraction format's name is tested. Anything else gives AsDecimal.
        /// </summary>
        static E_LightbarFractionFormat GetLightbarFractionFormatEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_LightbarFractionFormat.AsAFraction.ToName()))
            {
                return E_LightbarFractionFormat.AsAFraction;
            }
            else
            {
                return E_LightbarFractionFormat.AsDecimal;
            }
            
        }

        /// <summary>
        /// MinutesSeconds is tested. All other text gives SecondsOnly.
        /// </summary>
        static E_LightbarTimeFormat GetLightbarTimeFormatEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_LightbarTimeFormat.MinutesSeconds.ToName()))
            {
                return E_LightbarTimeFormat.MinutesSeconds;
            }
            else
            {
                return E_LightbarTimeFormat.SecondsOnly;
            }
            
        }

        /// <summary>
        /// Profile2 and InputBased are the compared names, and Profile1 is the fallback. This is the
        /// reverse of the ADS-B zoop profile below.
        /// </summary>
        static E_LightbarSmileColorProfile GetLightbarSmileColorProfileEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_LightbarSmileColorProfile.Profile2.ToName()))
            {
                return E_LightbarSmileColorProfile.Profile2;
            }
            else if (instance.SelectedData.Equals(E_LightbarSmileColorProfile.InputBased.ToName()))
            {
                return E_LightbarSmileColorProfile.InputBased;
            }
            else
            {
                // Profile1 is reached only as the fallback, so it is the result both for its own
                // label and for unmatched text.
                return E_LightbarSmileColorProfile.Profile1;
            }
            
        }

        /// <summary>
        /// Every text other than Profile1's name, including Profile2's, lands on Profile2.
        /// </summary>
        static E_LightbarADSBZoopsColorProfile GetLightbarZoopADSBColorProfile(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_LightbarADSBZoopsColorProfile.Profile1.ToName()))
            {
                return E_LightbarADSBZoopsColorProfile.Profile1;
            }
            else
            {
                return E_LightbarADSBZoopsColorProfile.Profile2;
            }
            
        }

        /// <summary>
        /// PatternA is tested and PatternB is the fallback.
        /// </summary>
        static E_LightbarADSBZoopPattern GetLightbarZoopADSBPattern(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_LightbarADSBZoopPattern.PatternA.ToName()))
            {
                return E_LightbarADSBZoopPattern.PatternA;
            }
            else
            {
                return E_LightbarADSBZoopPattern.PatternB;
            }
            
        }

        /// <summary>
        /// Thirteen colour names are tested. Green is never compared and is only the fallback, so
        /// the Green label and any unmatched text both give Green. Equals is exact, so testing
        /// DarkGreen or DarkGray before Green or Gray does not change any result.
        /// </summary>
        static E_LightbarL8RGBColor GetLightbarColorEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_LightbarL8RGBColor.Red.ToName()))
            {
                return E_LightbarL8RGBColor.Red;
            }
            else if (instance.SelectedData.Equals(E_LightbarL8RGBColor.Blue.ToName()))
            {
                return E_LightbarL8RGBColor.Blue;
            }
            else if (instance.SelectedData.Equals(E_LightbarL8RGBColor.Violet.ToName()))
            {
                return E_LightbarL8RGBColor.Violet;
            }
            else if (instance.SelectedData.Equals(E_LightbarL8RGBColor.DarkGreen.ToName()))
            {
                return E_LightbarL8RGBColor.DarkGreen;
            }
            else if (instance.SelectedData.Equals(E_LightbarL8RGBColor.LightBlue.ToName()))
            {
                return E_LightbarL8RGBColor.LightBlue;
            }
            else if (instance.SelectedData.Equals(E_LightbarL8RGBColor.Purple.ToName()))
            {
                return E_LightbarL8RGBColor.Purple;
            }
            else if (instance.SelectedData.Equals(E_LightbarL8RGBColor.Teal.ToName()))
            {
                return E_LightbarL8RGBColor.Teal;
            }
            else if (instance.SelectedData.Equals(E_LightbarL8RGBColor.Yellow.ToName()))
            {
                return E_LightbarL8RGBColor.Yellow;
            }
            else if (instance.SelectedData.Equals(E_LightbarL8RGBColor.White.ToName()))
            {
                return E_LightbarL8RGBColor.White;
            }
            else if (instance.SelectedData.Equals(E_LightbarL8RGBColor.DarkGray.ToName()))
            {
                return E_LightbarL8RGBColor.DarkGray;
            }
            else if (instance.SelectedData.Equals(E_LightbarL8RGBColor.Gray.ToName()))
            {
                return E_LightbarL8RGBColor.Gray;
            }
            else if (instance.SelectedData.Equals(E_LightbarL8RGBColor.Gold.ToName()))
            {
                return E_LightbarL8RGBColor.Gold;
            }
            else if (instance.SelectedData.Equals(E_LightbarL8RGBColor.Amber.ToName()))
            {
                return E_LightbarL8RGBColor.Amber;
            }
            else
            {
                return E_LightbarL8RGBColor.Green;
            }

        }

        /// <summary>
        /// Progressive and Flashing are tested, and Scaled is the fallback.
        /// </summary>
        static E_LEDBarStyle GetLightbarLEDBarStyleEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_LEDBarStyle.Progressive.ToName()))
            {
                return E_LEDBarStyle.Progressive;
            }
            else if (instance.SelectedData.Equals(E_LEDBarStyle.Flashing.ToName()))
            {
                return E_LEDBarStyle.Flashing;
            }
            else
            {
                return E_LEDBarStyle.Scaled;
            }
            
        }

        /// <summary>
        /// FlashEdge and BlowWarningHorn select their own members. Disabled's label and any
        /// unmatched text both give Disabled.
        /// </summary>
        static E_EdgeTrigger GetLightbarEdgeTriggerEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_EdgeTrigger.Disabled.ToName()))
            {
                return E_EdgeTrigger.Disabled;
            }
            else if (instance.SelectedData.Equals(E_EdgeTrigger.FlashEdge.ToName()))
            {
                return E_EdgeTrigger.FlashEdge;
            }
            else if (instance.SelectedData.Equals(E_EdgeTrigger.BlowWarningHorn.ToName()))
            {
                return E_EdgeTrigger.BlowWarningHorn;
            }
            else
            {
                return E_EdgeTrigger.Disabled;
            }
            
        }

        /// <summary>
        /// This method compares with == where the others call Equals. GDI is the only name tested,
        /// and all other text gives None.
        /// </summary>
        static E_LightbarSideDisplay GetLightbarSideDisplayTypeEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData == E_LightbarSideDisplay.GDI.ToName())
            {
                return E_LightbarSideDisplay.GDI;
            }
            else
            {
                return E_LightbarSideDisplay.None;
            }
            
        }

        /// <summary>
        /// Pots is compared first. Anything else gives the member whose ToName() it is (Percent,
        /// PrimaryRate), else Keys.
        /// </summary>
        static E_TrimUpDownType GetIFLiquidTrimFromEnum(DropdownSelectionDialogViewModel instance)
        {
            // Pots is settled directly. For anything else, Keys is the fallback argument passed to
            // the generic lookup.
            if (instance.SelectedData.Equals(E_TrimUpDownType.Pots.ToName()))
            {
                return E_TrimUpDownType.Pots;
            }
            else
            {
                return GetEnumByName(instance.SelectedData, E_TrimUpDownType.Keys);
            }
            
        }

        /// <summary>
        /// Eleven filter names are tested in order. The fallback is EpCalciumArsenate, the same
        /// member as the first branch, so unmatched text reads as that first option.
        /// </summary>
        static E_IFLiquidFilterTolerance GetIFLiquidFilterToleranceEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_IFLiquidFilterTolerance.EpCalciumArsenate.ToName()))
            {
                return E_IFLiquidFilterTolerance.EpCalciumArsenate;
            }
            else if (instance.SelectedData.Equals(E_IFLiquidFilterTolerance.U46Azinphosmethyl.ToName()))
            {
                return E_IFLiquidFilterTolerance.U46Azinphosmethyl;
            }            
            else if (instance.SelectedData.Equals(E_IFLiquidFilterTolerance.U46LargeScreen.ToName()))
            {
                return E_IFLiquidFilterTolerance.U46LargeScreen;
            }            
            else if (instance.SelectedData.Equals(E_IFLiquidFilterTolerance.Y46QWPowderChalk.ToName()))
            {
                return E_IFLiquidFilterTolerance.Y46QWPowderChalk;
            }            
            else if (instance.SelectedData.Equals(E_IFLiquidFilterTolerance.MOInline.ToName()))
            {
                return E_IFLiquidFilterTolerance.MOInline;
            }            
            else if (instance.SelectedData.Equals(E_IFLiquidFilterTolerance.Y8070ScreenMagnetic.ToName()))
            {
                return E_IFLiquidFilterTolerance.Y8070ScreenMagnetic;
            }            
            else if (instance.SelectedData.Equals(E_IFLiquidFilterTolerance.Y804080Inline.ToName()))
            {
                return E_IFLiquidFilterTolerance.Y804080Inline;
            }            
            else if (instance.SelectedData.Equals(E_IFLiquidFilterTolerance.MOBreakaway.ToName()))
            {
                return E_IFLiquidFilterTolerance.MOBreakaway;
            }            
            else if (instance.SelectedData.Equals(E_IFLiquidFilterTolerance.Center3Way.ToName()))
            {
                return E_IFLiquidFilterTolerance.Center3Way;
            }            
            else if (instance.SelectedData.Equals(E_IFLiquidFilterTolerance.FloodJet.ToName()))
            {
                return E_IFLiquidFilterTolerance.FloodJet;
            }            
            else if (instance.SelectedData.Equals(E_IFLiquidFilterTolerance.U46OptionalScreen.ToName()))
            {
                return E_IFLiquidFilterTolerance.U46OptionalScreen;
            }            
            else
            {
                return E_IFLiquidFilterTolerance.EpCalciumArsenate;
            }
           
        }

        /// <summary>
        /// BothProblem is tested and Impact is the fallback.
        /// </summary>
        static E_DryGateVRMode GetVRModeEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_DryGateVRMode.BothProblem.ToName()))
            {
                return E_DryGateVRMode.BothProblem;
            }
            else
            {
                return E_DryGateVRMode.Impact;
            }
            
        }

        #endregion
    }
}
