/*
 * Turns the text that a DropdownSelectionDialogViewModel returns in SelectedData back into the
 * enum member or number it stands for, with one private getter per setting of this partial view
 * model. Most getters compare the text with the ToName() text of chosen members, in a fixed order,
 * using ordinal, case-sensitive string.Equals. They return the first match, or one fixed member
 * when nothing matches. Some getters first pass unmatched text to GetEnumByName, which scans every
 * member of the enum before settling on that fallback. The gate-opening getters map inch and
 * fraction labels to numbers, and GetPortEnum reads the shared MainControlService COM port table
 * to turn a port label into a port. Apart from that table the getters keep no state and can be
 * called in any order, but each needs non-null text, since a null string throws at its first
 * comparison.
 */
using System;

using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Base;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public partial class CustomViewModelBase : ViewModelBase
    {    
        /// <summary>
        /// The member of T whose ToName() is the picked text, else the fallback. Some getters whose
        /// chains lack names their pickers offer end with this in place of the plain fallback.
        /// </summary>
        private static T GetEnumByName<T>(string selectedData, T fallback) where T : struct, Enum
        {
            // Enum.GetValues lists the members in order of their underlying values. The scan
            // therefore returns the lowest-valued member whose ToName() text matches, which
            // matters only if two members share the same text.
            foreach (Enum value in Enum.GetValues(typeof(T)))
            {
                // string.Equals here is ordinal and case-sensitive, so text that differs from the
                // member's name only in case or trailing spaces does not match. A null
                // selectedData throws NullReferenceException on this call.
                if (selectedData.Equals(value.ToName()))
                {
                    // Each value from the array is a boxed member of T, so going through object
                    // unboxes it back to T without any numeric conversion.
                    return (T)(object)value;
                }
            }

            // This is reached for empty text, for text naming no member, and for an enum with no
            // members. The caller's fallback is then returned, so the result cannot tell unmatched
            // text from the fallback's own name.
            return fallback;
        }

        /// <summary>
        /// Tests thirteen units in a fixed order and returns the first member whose ToName() text
        /// equals the selection. NONE is never tested, so it is returned both for its own text and
        /// for any text that names none of the thirteen.
        /// </summary>
        private E_CalculatorUnitConversionType GetCalculatorConversionTypeEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_CalculatorUnitConversionType.SPEED.ToName()))
            {
                return E_CalculatorUnitConversionType.SPEED;
            }
            else if (instance.SelectedData.Equals(E_CalculatorUnitConversionType.ACRE.ToName()))
            {
                return E_CalculatorUnitConversionType.ACRE;
            }
            else if (instance.SelectedData.Equals(E_CalculatorUnitConversionType.LITER.ToName()))
            {
                return E_CalculatorUnitConversionType.LITER;
            }
            else if (instance.SelectedData.Equals(E_CalculatorUnitConversionType.GALLON.ToName()))
            {
                return E_CalculatorUnitConversionType.GALLON;
            }
            else if (instance.SelectedData.Equals(E_CalculatorUnitConversionType.OUNCE.ToName()))
            {
                return E_CalculatorUnitConversionType.OUNCE;
            }
            else if (instance.SelectedData.Equals(E_CalculatorUnitConversionType.INCHES.ToName()))
            {
                return E_CalculatorUnitConversionType.INCHES;
            }
            else if (instance.SelectedData.Equals(E_CalculatorUnitConversionType.HECTARE.ToName()))
            {
                return E_CalculatorUnitConversionType.HECTARE;
            }
            else if (instance.SelectedData.Equals(E_CalculatorUnitConversionType.METER.ToName()))
            {
                return E_CalculatorUnitConversionType.METER;
            }
            else if (instance.SelectedData.Equals(E_CalculatorUnitConversionType.CENTIMETER.ToName()))
            {
                return E_CalculatorUnitConversionType.CENTIMETER;
            }
            else if (instance.SelectedData.Equals(E_CalculatorUnitConversionType.MILLIMETER.ToName()))
            {
                return E_CalculatorUnitConversionType.MILLIMETER;
            }
            else if (instance.SelectedData.Equals(E_CalculatorUnitConversionType.BAR.ToName()))
            {
                return E_CalculatorUnitConversionType.BAR;
            }
            else if (instance.SelectedData.Equals(E_CalculatorUnitConversionType.PSI.ToName()))
            {
                return E_CalculatorUnitConversionType.PSI;
            }
            else if (instance.SelectedData.Equals(E_CalculatorUnitConversionType.KPA.ToName()))
            {
                return E_CalculatorUnitConversionType.KPA;
            }
            else
            {
                return E_CalculatorUnitConversionType.NONE;
            }
        }

        /// <summary>
        /// Six calculator types are tested. TANK is never compared, so it comes back for its own
        /// text, for empty text and for any text naming no other member. NOZZZLE is matched by its
        /// ToName() text like the others.
        /// </summary>
        private E_CalculatorType GetCalculatorTypeEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_CalculatorType.ADDITIVE.ToName()))
            {
                return E_CalculatorType.ADDITIVE;
            }
            else if (instance.SelectedData.Equals(E_CalculatorType.UnitConversion.ToName()))
            {
                return E_CalculatorType.UnitConversion;
            }
            else if (instance.SelectedData.Equals(E_CalculatorType.RATETANK.ToName()))
            {
                return E_CalculatorType.RATETANK;
            }
            else if (instance.SelectedData.Equals(E_CalculatorType.NOZZZLE.ToName()))
            {
                return E_CalculatorType.NOZZZLE;
            }
            else if (instance.SelectedData.Equals(E_CalculatorType.ZONING.ToName()))
            {
                return E_CalculatorType.ZONING;
            }
            else if (instance.SelectedData.Equals(E_CalculatorType.FP.ToName()))
            {
                return E_CalculatorType.FP;
            }
            else
            {
                return E_CalculatorType.TANK;
            }
        }

        /// <summary>
        /// Only WAYPOINT_OFFSET is tested. Every other string, including one that names no member,
        /// becomes BOOM_BIAS_OFFSET.
        /// </summary>
        private E_ApplicationOffsetType GetApplicationOffsetType(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_ApplicationOffsetType.WAYPOINT_OFFSET.ToName()))
            {
                return E_ApplicationOffsetType.WAYPOINT_OFFSET;
            }
            else
            {
                return E_ApplicationOffsetType.BOOM_BIAS_OFFSET;
            }
        }

        /// <summary>
        /// Only GROUND_SPEED is compared, so AIR_SPEED is the result for its own name and for any
        /// unrecognised text.
        /// </summary>
        private E_WindInputSource GetWindInputType(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_WindInputSource.GROUND_SPEED.ToName()))
            {
                return E_WindInputSource.GROUND_SPEED;
            }
            else
            {
                return E_WindInputSource.AIR_SPEED;
            }
        }

        /// <summary>
        /// Only AIMMS_20_ACTIVE is compared. Any other text, including empty text, gives
        /// AIMMS_20_PASSIVE.
        /// </summary>
        private E_AIMMSType GetAIMMSType(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_AIMMSType.AIMMS_20_ACTIVE.ToName()))
            {
                return E_AIMMSType.AIMMS_20_ACTIVE;
            }
            else
            {
                return E_AIMMSType.AIMMS_20_PASSIVE;
            }
        }

        /// <summary>
        /// Only OLD_RX_DLL23_SETTINGS is compared. All other text, including text naming no member,
        /// selects NEW_RX_DLL24_SETTINGS.
        /// </summary>
        private E_TLElectricGateJamMode GetJamModeEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_TLElectricGateJamMode.OLD_RX_DLL23_SETTINGS.ToName()))
            {
                return E_TLElectricGateJamMode.OLD_RX_DLL23_SETTINGS;
            }
            else
            {
                return E_TLElectricGateJamMode.NEW_RX_DLL24_SETTINGS;
            }
        }

        /// <summary>
        /// Only Required is compared. Everything else, including unmatched text, is treated as
        /// NotUsed.
        /// </summary>
        private E_SecuritySwitchUsage GetSecuritySwitch(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_SecuritySwitchUsage.Required.ToName()))
            {
                return E_SecuritySwitchUsage.Required;
            }
            else
            {
                return E_SecuritySwitchUsage.NotUsed;
            }
        }

        /// <summary>
        /// COM3 is tested before FlowMeter. Input is never compared, so it is returned for its own
        /// text and for any text matching neither of the other two.
        /// </summary>
        private E_COM3_HopperMeter_Jumper GetCOM3Type(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_COM3_HopperMeter_Jumper.COM3.ToName()))
            {
                return E_COM3_HopperMeter_Jumper.COM3;
            }
            else if (instance.SelectedData.Equals(E_COM3_HopperMeter_Jumper.FlowMeter.ToName()))
            {
                return E_COM3_HopperMeter_Jumper.FlowMeter;
            }
            else
            {
                return E_COM3_HopperMeter_Jumper.Input;
            }
        }

        /// <summary>
        /// LENGTH is the fallback sort order for any text that names no member.
        /// </summary>
        private E_SortPolyPattern GetSortBy(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_SortPolyPattern.MOST_TURNS.ToName()))
            {
                return E_SortPolyPattern.MOST_TURNS;
            }
            else if (instance.SelectedData.Equals(E_SortPolyPattern.INSIDE_OUTSIDE.ToName()))
            {
                return E_SortPolyPattern.INSIDE_OUTSIDE;
            }
            else
            {
                // MOST_TURNS and INSIDE_OUTSIDE have already failed here. The scan still catches
                // LENGTH's own text and the text of any other E_SortPolyPattern member, so such
                // members are not collapsed into LENGTH.
                return GetEnumByName(instance.SelectedData, E_SortPolyPattern.LENGTH);
            }
        }

        /// <summary>
        /// DECIMAL_FHD and DEGREE_DMH are tested by name. Any other text goes to the member scan,
        /// which returns a matching member or PPM when no member's ToName() text matches.
        /// </summary>
        private E_LatLonFormat GetLatLonFormat(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_LatLonFormat.DECIMAL_FHD.ToName()))
            {
                return E_LatLonFormat.DECIMAL_FHD;
            }
            else if (instance.SelectedData.Equals(E_LatLonFormat.DEGREE_DMH.ToName()))
            {
                return E_LatLonFormat.DEGREE_DMH;
            }
            else
            {
                return GetEnumByName(instance.SelectedData, E_LatLonFormat.PPM);
            }
        }

        /// <summary>
        /// CONTINUOUS is tested first, then every member's name. Anything else selects CALIBRATION.
        /// </summary>
        private E_MeterateControl GetMeterateControl(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_MeterateControl.CONTINUOUS.ToName()))
            {
                return E_MeterateControl.CONTINUOUS;
            }
            else
            {
                // The scan would also find CONTINUOUS unless a lower-valued member shares its
                // text. For text naming any other member it returns that member, not CALIBRATION.
                return GetEnumByName(instance.SelectedData, E_MeterateControl.CALIBRATION);
            }
        }

        /// <summary>
        /// OPENED is tested first, then every member's name. Anything else is treated as CLOSED.
        /// </summary>
        private E_MeterateActiveState GetMeterateActiveState(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_MeterateActiveState.OPENED.ToName()))
            {
                return E_MeterateActiveState.OPENED;
            }
            else
            {
                // For text naming a member other than OPENED, the scan returns that member. Only
                // text naming no member at all reaches the CLOSED fallback.
                return GetEnumByName(instance.SelectedData, E_MeterateActiveState.CLOSED);
            }
        }

        /// <summary>
        /// Only CHANGE_ARMATURE_IP_DOT_ZERO is compared. All other text, including unrecognised
        /// labels, gives CHANGE_ROTOR_RPM_IP_2_DOT_O.
        /// </summary>
        private E_MeterateChangeArmatureOrRotorRPM GetMeterateChangeArmatureOrRotorRPM(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_MeterateChangeArmatureOrRotorRPM.CHANGE_ARMATURE_IP_DOT_ZERO.ToName()))
            {
                return E_MeterateChangeArmatureOrRotorRPM.CHANGE_ARMATURE_IP_DOT_ZERO;
            }
            else
            {
                return E_MeterateChangeArmatureOrRotorRPM.CHANGE_ROTOR_RPM_IP_2_DOT_O;
            }
        }

        /// <summary>
        /// Only CHANGE_CONTROL_RATIO is compared. Any other text selects CHANGE_CONTROL_RATIO_ONLY.
        /// </summary>
        private E_MeterateRatioSelection GetMeterateRatioEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_MeterateRatioSelection.CHANGE_CONTROL_RATIO.ToName()))
            {
                return E_MeterateRatioSelection.CHANGE_CONTROL_RATIO;
            }
            else
            {
                return E_MeterateRatioSelection.CHANGE_CONTROL_RATIO_ONLY;
            }
        }

        /// <summary>
        /// Only SMALL is compared, so BIG is returned for its own text and for anything
        /// unrecognised.
        /// </summary>
        private E_MeterateSize GetMeterateSizeEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_MeterateSize.SMALL.ToName()))
            {
                return E_MeterateSize.SMALL;
            }
            else
            {
                return E_MeterateSize.BIG;
            }
        }

        /// <summary>
        /// Returns the first index i from 0 to 31 whose label from
        /// FractionalConversionClass.ThirtySecondValueFractionToString(i) equals the selection
        /// exactly. For example, text equal to the label for i = 5 stops the loop at 5 and returns
        /// 5.
        /// </summary>
        private uint GetGateOpenFraction(DropdownSelectionDialogViewModel instance)
        {
            // Starting at 0 means text matching none of the 32 labels returns 0, the same result
            // as a match on the label for index 0.
            uint value = 0;
            for (uint i = 0; i < 32; i++)
            {
                if (instance.SelectedData.Equals(FractionalConversionClass.ThirtySecondValueFractionToString(i)))
                {
                    value = i;
                    // Leaving at the first match means that if two indices produced the same
                    // label, the lower index would be returned.
                    break;
                }
            }
            return value;
        }

        /// <summary>
        /// Maps the labels "0\"" to "8\"", a digit followed by a double-quote character, to that
        /// digit, so "3\"" gives 3. Matching is exact and ordinal, so a label with a space before
        /// the quote does not match.
        /// </summary>
        private uint GetGateOpenWholeNumber(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals("0\""))
            {
                return 0;
            }
            else if (instance.SelectedData.Equals("1\""))
            {
                return 1;
            }
            else if (instance.SelectedData.Equals("2\""))
            {
                return 2;
            }
            else if (instance.SelectedData.Equals("3\""))
            {
                return 3;
            }
            else if (instance.SelectedData.Equals("4\""))
            {
                return 4;
            }
            else if (instance.SelectedData.Equals("5\""))
            {
                return 5;
            }
            else if (instance.SelectedData.Equals("6\""))
            {
                return 6;
            }
            else if (instance.SelectedData.Equals("7\""))
            {
                return 7;
            }
            else if (instance.SelectedData.Equals("8\""))
            {
                return 8;
            }
            // Text outside the nine labels, such as "9\"" or an empty string, falls through to 0,
            // which is the same result as "0\"".
            return 0;
        }

        /// <summary>
        /// LIMIT, BLINK_TOP and BLINK_BOTTOM are tested in that order. NOTHING is never compared,
        /// so it covers its own text and any unmatched text.
        /// </summary>
        private E_LightbarTopBotttomDisplay GetRGBModeEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_LightbarTopBotttomDisplay.LIMIT.ToName()))
            {
                return E_LightbarTopBotttomDisplay.LIMIT;
            }
            else if (instance.SelectedData.Equals(E_LightbarTopBotttomDisplay.BLINK_TOP.ToName()))
            {
                return E_LightbarTopBotttomDisplay.BLINK_TOP;
            }
            else if (instance.SelectedData.Equals(E_LightbarTopBotttomDisplay.BLINK_BOTTOM.ToName()))
            {
                return E_LightbarTopBotttomDisplay.BLINK_BOTTOM;
            }
            else
            {
                return E_LightbarTopBotttomDisplay.NOTHING;
            }
        }

        /// <summary>
        /// Text matching none of the three blink names is matched against every member's name, and
        /// text that names no member ends as None.
        /// </summary>
        private E_BlinkPattern GetCenterDoubleSprayPatternEnum(DropdownSelectionDialogViewModel instance)
        {
            // SOLID, SINGLE_BLINK and DOUBLE_BLINK are tested by name before the full member scan.
            // Because the scan would also find them, these checks only change the result if a
            // lower-valued member shares one of their texts.
            if (instance.SelectedData.Equals(E_BlinkPattern.SOLID.ToName()))
            {
                return E_BlinkPattern.SOLID;
            }
            else if (instance.SelectedData.Equals(E_BlinkPattern.SINGLE_BLINK.ToName()))
            {
                return E_BlinkPattern.SINGLE_BLINK;
            }
            else if (instance.SelectedData.Equals(E_BlinkPattern.DOUBLE_BLINK.ToName()))
            {
                return E_BlinkPattern.DOUBLE_BLINK;
            }
            return GetEnumByName(instance.SelectedData, E_BlinkPattern.None);
        }

        /// <summary>
        /// LVL_0, LVL_1, LVL_2 and LVL_4 are tested. LVL_3 is left out of the tests, so it is
        /// returned both for its own text and for any text that matches none of the four.
        /// </summary>
        private E_LightbarRGBCenterCenterStyle GetCenterCenterStyleEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_LightbarRGBCenterCenterStyle.LVL_0.ToName()))
            {
                return E_LightbarRGBCenterCenterStyle.LVL_0;
            }
            else if (instance.SelectedData.Equals(E_LightbarRGBCenterCenterStyle.LVL_1.ToName()))
            {
                return E_LightbarRGBCenterCenterStyle.LVL_1;
            }
            else if (instance.SelectedData.Equals(E_LightbarRGBCenterCenterStyle.LVL_2.ToName()))
            {
                return E_LightbarRGBCenterCenterStyle.LVL_2;
            }
            else if (instance.SelectedData.Equals(E_LightbarRGBCenterCenterStyle.LVL_4.ToName()))
            {
                return E_LightbarRGBCenterCenterStyle.LVL_4;
            }
            return E_LightbarRGBCenterCenterStyle.LVL_3;
        }

        /// <summary>
        /// TOGGLE is tested first, then every member's name. Text that names no member becomes
        /// NON_TOGGLE.
        /// </summary>
        private E_RelayOutputCircuitState GetCircuitStateEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_RelayOutputCircuitState.TOGGLE.ToName()))
            {
                return E_RelayOutputCircuitState.TOGGLE;
            }
            // Text naming a member other than TOGGLE is resolved by the scan to that member rather
            // than to NON_TOGGLE.
            return GetEnumByName(instance.SelectedData, E_RelayOutputCircuitState.NON_TOGGLE);
        }

        private E_SimpleOutputCircuitState GetOutputLevelStateEnum(DropdownSelectionDialogViewModel instance)
        {
            // STANDARD_ON is tested first. Other text goes through the member scan, so a named
            // member is returned as itself and only unmatched text becomes REVERSED_OFF.
            if (instance.SelectedData.Equals(E_SimpleOutputCircuitState.STANDARD_ON.ToName()))
            {
                return E_SimpleOutputCircuitState.STANDARD_ON;
            }
            return GetEnumByName(instance.SelectedData, E_SimpleOutputCircuitState.REVERSED_OFF);
        }

        /// <summary>
        /// INVERTED_OFF and STANDARD_ON are tested. INVERTED_PWM is the result for its own text and
        /// for every other string, with no member scan.
        /// </summary>
        private E_FalconBoomValveCircuitSetting GetFalconBoomValveCircuitStateEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_FalconBoomValveCircuitSetting.INVERTED_OFF.ToName()))
            {
                return E_FalconBoomValveCircuitSetting.INVERTED_OFF;
            }
            else if (instance.SelectedData.Equals(E_FalconBoomValveCircuitSetting.STANDARD_ON.ToName()))
            {
                return E_FalconBoomValveCircuitSetting.STANDARD_ON;
            }
            return E_FalconBoomValveCircuitSetting.INVERTED_PWM;
        }

        /// <summary>
        /// Only Normal is compared. Any other text, including an unrecognised label, gives
        /// Reversed.
        /// </summary>
        private E_GateReverseEncoder GetGateReverseEncoderEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_GateReverseEncoder.Normal.ToName()))
            {
                return E_GateReverseEncoder.Normal;
            }
            return E_GateReverseEncoder.Reversed;
        }

        /// <summary>
        /// Only STD is compared, so FULL_CLOSED is returned for its own text and for anything else.
        /// </summary>
        private E_GateClosedPosition GetGateClosedPositionEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_GateClosedPosition.STD.ToName()))
            {
                return E_GateClosedPosition.STD;
            }
            return E_GateClosedPosition.FULL_CLOSED;
        }

        /// <summary>
        /// Four gate types are tested in order. NONE is the result for its own text and for any
        /// label naming none of them.
        /// </summary>
        private E_GateType GetGateTypeEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_GateType.TL_3_5_DL_5_5.ToName()))
            {
                return E_GateType.TL_3_5_DL_5_5;
            }
            else if (instance.SelectedData.Equals(E_GateType.IC_4_EVO.ToName()))
            {
                return E_GateType.IC_4_EVO;
            }
            else if (instance.SelectedData.Equals(E_GateType.TL_5_DL_5.ToName()))
            {
                return E_GateType.TL_5_DL_5;
            }
            else if (instance.SelectedData.Equals(E_GateType.TL_7_5.ToName()))
            {
                return E_GateType.TL_7_5;
            }
            return E_GateType.NONE;
        }

        /// <summary>
        /// Only REV is compared. STD is returned for its own text and for any other string.
        /// </summary>
        private E_7_5_GateGearRatio GetGateGearRatioEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_7_5_GateGearRatio.REV.ToName()))
            {
                return E_7_5_GateGearRatio.REV;
            }
            return E_7_5_GateGearRatio.STD;
        }

        /// <summary>
        /// Four spreader types are tested directly. Other text goes through the member scan, so a
        /// matching member is returned as itself and only text naming no member becomes
        /// LIQUID_BOOM.
        /// </summary>
        private E_SpreaderType GetSpreaderTypeEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_SpreaderType.STRIPPER.ToName()))
            {
                return E_SpreaderType.STRIPPER;
            }
            else if (instance.SelectedData.Equals(E_SpreaderType.DROP.ToName()))
            {
                return E_SpreaderType.DROP;
            }
            else if (instance.SelectedData.Equals(E_SpreaderType.SPINNER.ToName()))
            {
                return E_SpreaderType.SPINNER;
            }
            else if (instance.SelectedData.Equals(E_SpreaderType.LIQUID_CENTERLINE.ToName()))
            {
                return E_SpreaderType.LIQUID_CENTERLINE;
            }
            return GetEnumByName(instance.SelectedData, E_SpreaderType.LIQUID_BOOM);
        }

        /// <summary>
        /// The port label is built from the translated COM text with the port digit inserted, and
        /// it is tested with StartsWith rather than Equals. This lets the dropdown show extra text
        /// after the port name. The one-argument StartsWith compares using the current culture.
        /// Only labels 1 to 3 are tested; label n gives the port of entry n-1 of the COM port
        /// table, as the pickers build their labels. Any other label, None included, becomes None,
        /// which no entry holds.
        /// </summary>
        private E_COMPorts GetPortEnum(DropdownSelectionDialogViewModel instance)
        {
            // The checks run in order from 1 to 3. A label that begins with the port 1 text is
            // taken as the first entry even if more digits follow it.
            if (instance.SelectedData.StartsWith(string.Format(TranslationSource.Instance["Global_Text_COM"], "1")))
            {
                // The port is read from the shared MainControlService table when this runs, so the
                // same label can give a different port after that table changes.
                return MainControlService.DevicesCOMPortModel.COMPortDeviceArray[0].Port;
            }
            else if (instance.SelectedData.StartsWith(string.Format(TranslationSource.Instance["Global_Text_COM"], "2")))
            {
                return MainControlService.DevicesCOMPortModel.COMPortDeviceArray[1].Port;
            }
            else if (instance.SelectedData.StartsWith(string.Format(TranslationSource.Instance["Global_Text_COM"], "3")))
            {
                return MainControlService.DevicesCOMPortModel.COMPortDeviceArray[2].Port;
            }
            else
            {
                // Reached when the label starts with none of the three port texts, for example an
                // empty string.
                return E_COMPorts.None;
            }
        }

        /// <summary>
        /// Only Toggle is compared. Every other string, including unrecognised text, gives Clear.
        /// </summary>
        private static E_FlowSwitchRequirements GetFlowSwitchInputEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_FlowSwitchRequirements.Toggle.ToName()))
            {
                return E_FlowSwitchRequirements.Toggle;
            }
            else
            {
                return E_FlowSwitchRequirements.Clear;
            }
        }

        /// <summary>
        /// ANALOG, DIGITAL and Waypoint are tested in that order. Any other text, including NONE's
        /// own text, returns NONE.
        /// </summary>
        private static E_PinType GetPinTypeEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_PinType.ANALOG.ToName()))
            {
                return E_PinType.ANALOG;
            }
            else if (instance.SelectedData.Equals(E_PinType.DIGITAL.ToName()))
            {
                return E_PinType.DIGITAL;
            }
            else if (instance.SelectedData.Equals(E_PinType.Waypoint.ToName()))
            {
                return E_PinType.Waypoint;
            }
            else
            {
                return E_PinType.NONE;
            }
        }

        /// <summary>
        /// The nine modes listed here are tested first, then every member's ToName() text: the
        /// "default for" pickers also offer DryGate, DryMetered, LiquidDual, Liquid and Mixed.
        /// Unrecognised flight mode text becomes None, so no mode is chosen for it.
        /// </summary>
        private static E_FlightMode GetMappingFlightModeEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_FlightMode.FLIGHT_MODE_1_DOT_SPRAY.ToName()))
            {
                return E_FlightMode.FLIGHT_MODE_1_DOT_SPRAY;
            }
            else if (instance.SelectedData.Equals(E_FlightMode.FLIGHT_MODE_2_DOT_MAP.ToName()))
            {
                return E_FlightMode.FLIGHT_MODE_2_DOT_MAP;
            }
            else if (instance.SelectedData.Equals(E_FlightMode.FLIGHT_MODE_5_DOT_GO.ToName()))
            {
                return E_FlightMode.FLIGHT_MODE_5_DOT_GO;
            }
            else if (instance.SelectedData.Equals(E_FlightMode.FLIGHT_MODE_4_DOT_PAUSE.ToName()))
            {
                return E_FlightMode.FLIGHT_MODE_4_DOT_PAUSE;
            }
            else if (instance.SelectedData.Equals(E_FlightMode.FLIGHT_MODE_13_DOT_WW.ToName()))
            {
                return E_FlightMode.FLIGHT_MODE_13_DOT_WW;
            }
            else if (instance.SelectedData.Equals(E_FlightMode.FLIGHT_MODE_8_DOT_GS.ToName()))
            {
                return E_FlightMode.FLIGHT_MODE_8_DOT_GS;
            }
            else if (instance.SelectedData.Equals(E_FlightMode.NotSet.ToName()))
            {
                return E_FlightMode.NotSet;
            }
            else if (instance.SelectedData.Equals(E_FlightMode.Manual.ToName()))
            {
                return E_FlightMode.Manual;
            }
            else if (instance.SelectedData.Equals(E_FlightMode.Default.ToName()))
            {
                return E_FlightMode.Default;
            }
            else
            {
                // Text naming a flight mode outside the nine tested above is resolved here by the
                // full member scan. Text that names no member gives None.
                return GetEnumByName(instance.SelectedData, E_FlightMode.None);
            }
        }

        /// <summary>
        /// AUTO, GPS, RADAR and FENTENOR_AIRBORNE are tested. NONE is returned for its own text and
        /// for any text naming none of the four.
        /// </summary>
        private static E_TrackingInputSelection GetMappingTrackingSourceEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_TrackingInputSelection.AUTO.ToName()))
            {
                return E_TrackingInputSelection.AUTO;
            }
            else if (instance.SelectedData.Equals(E_TrackingInputSelection.GPS.ToName()))
            {
                return E_TrackingInputSelection.GPS;
            }
            else if (instance.SelectedData.Equals(E_TrackingInputSelection.RADAR.ToName()))
            {
                return E_TrackingInputSelection.RADAR;
            }
            else if (instance.SelectedData.Equals(E_TrackingInputSelection.FENTENOR_AIRBORNE.ToName()))
            {
                return E_TrackingInputSelection.FENTENOR_AIRBORNE;
            }

            return E_TrackingInputSelection.NONE;
        }

        /// <summary>
        /// Only NON_DIRECTIONAL is compared. Any other text selects RIGHT_ONLY.
        /// </summary>
        private static E_BackToBackMultiRotation GetPatternB2BRotationEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_BackToBackMultiRotation.NON_DIRECTIONAL.ToName()))
            {
                return E_BackToBackMultiRotation.NON_DIRECTIONAL;
            }
            else
            {
                return E_BackToBackMultiRotation.RIGHT_ONLY;
            }
        }

        /// <summary>
        /// Only Left is compared, so Right covers its own name and every unrecognised label.
        /// </summary>
        private static E_PatternDirection GetPatternDirectionEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_PatternDirection.Left.ToName()))
            {
                return E_PatternDirection.Left;
            }
            else
            {
                return E_PatternDirection.Right;
            }
        }

        /// <summary>
        /// Takes the selected text directly instead of a dialog view model, so the caller supplies
        /// the string. A null string throws on the first Equals.
        /// </summary>
        private static E_LoggingRates GetLoggingRatesEnum(string instance)
        {
            // Seven rates are tested in order from Hz1 to TWENTY_FOUR_HZ. FORTY_HZ is never
            // compared, so it is also the result for empty or unrecognised text.
            if (instance.Equals(E_LoggingRates.Hz1.ToName()))
            {
                return E_LoggingRates.Hz1;
            }
            else if (instance.Equals(E_LoggingRates.Hz5.ToName()))
            {
                return E_LoggingRates.Hz5;
            }
            else if (instance.Equals(E_LoggingRates.Hz10.ToName()))
            {
                return E_LoggingRates.Hz10;
            }
            else if (instance.Equals(E_LoggingRates.TWELVE_HZ.ToName()))
            {
                return E_LoggingRates.TWELVE_HZ;
            }
            else if (instance.Equals(E_LoggingRates.FIFTEEN_HZ.ToName()))
            {
                return E_LoggingRates.FIFTEEN_HZ;
            }
            else if (instance.Equals(E_LoggingRates.Hz20.ToName()))
            {
                return E_LoggingRates.Hz20;
            }
            else if (instance.Equals(E_LoggingRates.TWENTY_FOUR_HZ.ToName()))
            {
                return E_LoggingRates.TWENTY_FOUR_HZ;
            }
            else
            {
                return E_LoggingRates.FORTY_HZ;
            }
        }

        /// <summary>
        /// Eighteen pattern types are tested in a fixed order, and the first member whose ToName()
        /// text equals the selection is returned.
        /// </summary>
        private static E_PatternType GetPatternTypeEnum(DropdownSelectionDialogViewModel instance)
        {
            if (instance.SelectedData.Equals(E_PatternType.REGULAR.ToName()))
            {
                return E_PatternType.REGULAR;
            }
            else if (instance.SelectedData.Equals(E_PatternType.REPLICA_IN.ToName()))
            {
                return E_PatternType.REPLICA_IN;
            }
            else if (instance.SelectedData.Equals(E_PatternType.REPLICA_OUT.ToName()))
            {
                return E_PatternType.REPLICA_OUT;
            }
            else if (instance.SelectedData.Equals(E_PatternType.POLY_TURN.ToName()))
            {
                return E_PatternType.POLY_TURN;
            }
            else if (instance.SelectedData.Equals(E_PatternType.BackToBack.ToName()))
            {
                return E_PatternType.BackToBack;
            }
            else if (instance.SelectedData.Equals(E_PatternType.PARALLEL.ToName()))
            {
                return E_PatternType.PARALLEL;
            }
            else if (instance.SelectedData.Equals(E_PatternType.BackToBackMulti.ToName()))
            {
                return E_PatternType.BackToBackMulti;
            }
            else if (instance.SelectedData.Equals(E_PatternType.Racetrack.ToName()))
            {
                return E_PatternType.Racetrack;
            }
            else if (instance.SelectedData.Equals(E_PatternType.SPRING_LOADED_POINT_TO_POINT.ToName()))
            {
                return E_PatternType.SPRING_LOADED_POINT_TO_POINT;
            }
            else if (instance.SelectedData.Equals(E_PatternType.BackToBackSkip.ToName()))
            {
                return E_PatternType.BackToBackSkip;
            }
            else if (instance.SelectedData.Equals(E_PatternType.Expand.ToName()))
            {
                return E_PatternType.Expand;
            }
            else if (instance.SelectedData.Equals(E_PatternType.QuickTrackX.ToName()))
            {
                return E_PatternType.QuickTrackX;
            }
            else if (instance.SelectedData.Equals(E_PatternType.QuickRacetrack.ToName()))
            {
                return E_PatternType.QuickRacetrack;
            }
            else if (instance.SelectedData.Equals(E_PatternType.ReverseRacetrack.ToName()))
            {
                return E_PatternType.ReverseRacetrack;
            }
            else if (instance.SelectedData.Equals(E_PatternType.Squeeze.ToName()))
            {
                return E_PatternType.Squeeze;
            }
            else if (instance.SelectedData.Equals(E_PatternType.Flex.ToName()))
            {
                return E_PatternType.Flex;
            }
            else if (instance.SelectedData.Equals(E_PatternType.RoundAndRound.ToName()))
            {
                return E_PatternType.RoundAndRound;
            }
            else if (instance.SelectedData.Equals(E_PatternType.ReverseRoundAndRound.ToName()))
            {
                return E_PatternType.ReverseRoundAndRound;
            }
            else
            {
                // END_TO_END is never tested, so it is returned for its own text and for any text
                // matching none of the eighteen, with no member scan.
                return E_PatternType.END_TO_END;
            }
        }
    }
}
