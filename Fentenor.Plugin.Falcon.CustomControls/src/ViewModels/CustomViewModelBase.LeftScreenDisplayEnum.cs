/*
 * Turns the display text of a left-side screen info button back into its E_ScreenInfoLeftButtons
 * value, for use inside the CustomViewModelBase view model. The one private method first removes a
 * trailing ' (…)' suffix from the text. It keeps the full text for the two open-time entries. It
 * then compares the result in a fixed order against each candidate's ToName(false, true) text and
 * returns the first exact match. Text that matches nothing maps to SCR_INFO_ALT, and no state is
 * read or written, so calls can come in any order.
 */
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Base;
using System;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public partial class CustomViewModelBase : ViewModelBase
    {
        /// <summary>
        /// Maps a button's display text to its enum value. The input is read only through ToString,
        /// so a string or any object whose ToString yields a button name works. A null parameter
        /// throws NullReferenceException at the first ToString call, before any comparison. The
        /// result depends only on the text and on what ToName(false, true) returns for each
        /// candidate. The method is private, so only members of this partial class can call it.
        /// </summary>
        private E_ScreenInfoLeftButtons GetLeftScreenDisplayEnum(object parameter)
        {
            // Holds the text that is actually compared; every branch below assigns it exactly once
            // before the comparison chain reads it.
            string param;
            // Finds the first space followed by an open parenthesis, which marks a suffix after a
            // name. IndexOf with a string argument uses the current culture's comparison rules and
            // returns -1 when the marker is absent.
            int paramIndex = parameter.ToString().IndexOf(" (");
            // The test is greater than zero, not zero or more. A string that starts with ' ('
            // keeps its whole text, since cutting at index 0 would leave an empty string, and -1
            // means there is no suffix at all.
            if (paramIndex > 0)
            {
                // If this equality holds, the code is already inside the marker branch, so the
                // name of SCR_OPEN_TIME or SCR_OPEN_PERIMETER_TIME itself contains ' (' past its
                // first character. Cutting it would leave a strict prefix that can never equal the
                // full name, and both values would fall through to SCR_INFO_ALT. The exception
                // covers only text equal to the bare name. Those names followed by a further
                // suffix are still cut at their first ' ('.
                if ((parameter.ToString().Equals(E_ScreenInfoLeftButtons.SCR_OPEN_TIME.ToName(false, true))) || (parameter.ToString().Equals(E_ScreenInfoLeftButtons.SCR_OPEN_PERIMETER_TIME.ToName(false, true))))
                {
                    // Kept intact so it matches the SCR_OPEN_TIME or SCR_OPEN_PERIMETER_TIME
                    // comparison further down.
                    param = parameter.ToString();
                }
                else
                {
                    // Drops the marker and everything after it: for example, 'Speed (km/h)' has '
                    // (' at index 5, and Substring(0, 5) yields 'Speed'. Any other entry whose own
                    // name contains ' (' after its first character is cut the same way here. It
                    // then cannot match its own comparison and ends at SCR_INFO_ALT.
                    param = parameter.ToString().Substring(0, paramIndex);
                }
            }
            else
            {
                // Either no marker was found or it sits at index 0; the text, including an empty
                // string, is compared as is.
                param = parameter.ToString();
            }
            // string.Equals(string) is ordinal and case-sensitive, so only an exact, whole-string
            // match counts; trailing spaces, different case or a leftover suffix all fail.
            // Candidates are tried top to bottom and the first hit returns. If two enum values
            // ever share a ToName text, the one listed earlier wins and the later one is
            // unreachable. ToName is called afresh for each candidate, so text matched near the
            // end passes through every earlier call first.
            if (param.Equals(E_ScreenInfoLeftButtons.SCR_COMPASS.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_COMPASS;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.None.ToName(false, true)))
            {
                // None is returned only for text equal to None's own name. Unmatched text does not
                // yield None but the SCR_INFO_ALT fallback at the end.
                return E_ScreenInfoLeftButtons.None;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_ALTITUDE.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_ALTITUDE;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_AREA.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_AREA;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_ASPECT_RATIO.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_ASPECT_RATIO;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_BATTERY.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_BATTERY;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_BATTERY_VOLTAGE.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_BATTERY_VOLTAGE;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_BOOM_HEIGHT_CAG.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_BOOM_HEIGHT_CAG;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_BOOM_HEIGHT_HAG.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_BOOM_HEIGHT_HAG;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_BOOM_HEIGHT_RADAR.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_BOOM_HEIGHT_RADAR;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_BOOM_HEIGHT_ULTRASONIC.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_BOOM_HEIGHT_ULTRASONIC;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_BOOM_HEIGHT_ULTRASONIC2.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_BOOM_HEIGHT_ULTRASONIC2;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_BOOM_HEIGHT_ULTRASONIC3.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_BOOM_HEIGHT_ULTRASONIC3;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_BOOM_HEIGHT.ToName(false, true)))
            {
                // SCR_BOOM_HEIGHT is checked after several longer boom-height variants. Because
                // the whole string must match, a shorter name never captures a longer one, so this
                // order does not shadow them.
                return E_ScreenInfoLeftButtons.SCR_BOOM_HEIGHT;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_BOOM_HEIGHT_ULTRASONIC4.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_BOOM_HEIGHT_ULTRASONIC4;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_BOOM_HEIGHT_ULTRASONIC5.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_BOOM_HEIGHT_ULTRASONIC5;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_BOOM_HEIGHT_ULTRASONIC6.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_BOOM_HEIGHT_ULTRASONIC6;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_LIDAR_HEIGHT.ToName(false, true)))
            {
                // SCR_LIDAR_HEIGHT sits among the boom-height checks but is a separate candidate
                // with its own exact name.
                return E_ScreenInfoLeftButtons.SCR_LIDAR_HEIGHT;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_BROADHERBICIDE.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_BROADHERBICIDE;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_BROADHERBICIDE_RATE.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_BROADHERBICIDE_RATE;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_BULK_FERT.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_BULK_FERT;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_CAG_SETTING.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_CAG_SETTING;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_CHEM_CALIBRATION.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_CHEM_CALIBRATION;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_CHEM.ToName(false, true)))
            {
                // SCR_CHEM is tested after SCR_CHEM_CALIBRATION and before SCR_CHEM_2; each test
                // needs the full text, so neither neighbour can claim the other's input.
                return E_ScreenInfoLeftButtons.SCR_CHEM;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_CHEM_2.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_CHEM_2;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.CrossTrack.ToName(false, true)))
            {
                // CrossTrack and the other members without the SCR_ prefix go through the same
                // ToName(false, true) lookup; the shape of the enum member name plays no part in
                // matching.
                return E_ScreenInfoLeftButtons.CrossTrack;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.FlowRateLiquid.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.FlowRateLiquid;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_INCLINE.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_INCLINE;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_MOID.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_MOID;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_LIQFERTILIZER.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_LIQFERTILIZER;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_LIQFERTILIZER_RATE.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_LIQFERTILIZER_RATE;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_DIFF_AGE.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_DIFF_AGE;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_DISTANCE.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_DISTANCE;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_DRIFT.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_DRIFT;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_EMPTY_TIME.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_EMPTY_TIME;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_FUEL.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_FUEL;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.GPSStatus.ToName(false, true)))
            {
                // GPS-related members are spread across the chain rather than grouped. Since only
                // exact text counts, their positions do not change which value is returned unless
                // names collide.
                return E_ScreenInfoLeftButtons.GPSStatus;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.GPSGroundSpeed.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.GPSGroundSpeed;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_HDOP.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_HDOP;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.HopperBtn.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.HopperBtn;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_HOPPER_RATE.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_HOPPER_RATE;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_INFO_ALT.ToName(false, true)))
            {
                // SCR_INFO_ALT is matched here and is also the final fallback. A caller therefore
                // cannot tell from the result whether the text named SCR_INFO_ALT or matched
                // nothing at all.
                return E_ScreenInfoLeftButtons.SCR_INFO_ALT;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_INFO_ALT2.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_INFO_ALT2;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.CurrentLog.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.CurrentLog;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_OPEN_TIME.ToName(false, true)))
            {
                // This comparison receives the full name only because of the untruncated-name
                // exception at the top of the method; a cut prefix could never succeed here.
                return E_ScreenInfoLeftButtons.SCR_OPEN_TIME;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_OPEN_PERIMETER_TIME.ToName(false, true)))
            {
                // Like SCR_OPEN_TIME, this needs the whole text to be left intact by that
                // exception before the chain starts.
                return E_ScreenInfoLeftButtons.SCR_OPEN_PERIMETER_TIME;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_PACKET.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_PACKET;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_PITCH.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_PITCH;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_RESPONSETIME.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_RESPONSETIME;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_ROLL.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_ROLL;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_SPEED.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_SPEED;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_SPEED_ZONE.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_SPEED_ZONE;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_SPEED_ROLL_TIMING.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_SPEED_ROLL_TIMING;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_STALL_SPEED.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_STALL_SPEED;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_STALL_SPEED_90.ToName(false, true)))
            {
                // SCR_STALL_SPEED_90 is checked after SCR_STALL_SPEED; the comparison covers the
                // whole string, so the shorter name never matches the longer text.
                return E_ScreenInfoLeftButtons.SCR_STALL_SPEED_90;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_THROUGHPUT.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_THROUGHPUT;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_DRONE_PRODUCTION.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_DRONE_PRODUCTION;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_DRONE_PRODUCTION_2.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_DRONE_PRODUCTION_2;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_TOLERANCE.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_TOLERANCE;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_TP_TIMING.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_TP_TIMING;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_VELOCITY.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_VELOCITY;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_TEMPERATURE.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_TEMPERATURE;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.DASHBOARD_GROUP.ToName(false, true)))
            {
                // Group entries such as DASHBOARD_GROUP are resolved from text exactly like single
                // readouts; nothing here treats them differently.
                return E_ScreenInfoLeftButtons.DASHBOARD_GROUP;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.DASHBOARD_LEVEL.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.DASHBOARD_LEVEL;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_PDOP.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_PDOP;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.FLOW_RATE_GROUP.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.FLOW_RATE_GROUP;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_DUAL_CAL.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_DUAL_CAL;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_FERTILIZER.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_FERTILIZER;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_FERTILIZER_2.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_FERTILIZER_2;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_ELAPSED_TIME.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_ELAPSED_TIME;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.GPSHeading.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.GPSHeading;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_PDOP_SETTINGS.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_PDOP_SETTINGS;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_JOB_TOTAL.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_JOB_TOTAL;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_SPREADER_SPEED.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_SPREADER_SPEED;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_SPREADER_SPEED_2.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_SPREADER_SPEED_2;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_STEERING_ENGINE_PWM.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_STEERING_ENGINE_PWM;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_SPREADER_WIDTH.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_SPREADER_WIDTH;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.GPSMSLAltitude.ToName(false, true)))
            {
                // GPSMSLAltitude is a separate candidate from SCR_ALTITUDE and SCR_INFO_ALT; which
                // one is returned depends only on which ToName text equals the input.
                return E_ScreenInfoLeftButtons.GPSMSLAltitude;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_DISPERSION_MATERIAL.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_DISPERSION_MATERIAL;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_DISPERSION_MATERIAL_RATE.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_DISPERSION_MATERIAL_RATE;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.COMPASS_GROUP.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.COMPASS_GROUP;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_SPREADER_OVERLAP.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_SPREADER_OVERLAP;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_COLUMN_HOPPER.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_COLUMN_HOPPER;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_COLUMN_RATE.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_COLUMN_RATE;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_COLUMN_BATTERY.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_COLUMN_BATTERY;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.BROADHERBICIDE_CALIBRATION_GROUP.ToName(false, true)))
            {
                // The calibration group entries follow one after another, and each needs its exact
                // ToName text. Cutting a suffix earlier affects them only if their own names
                // contain ' (' past the first character.
                return E_ScreenInfoLeftButtons.BROADHERBICIDE_CALIBRATION_GROUP;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.BROADHERBICIDE_RATE_CALIBRATION_GROUP.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.BROADHERBICIDE_RATE_CALIBRATION_GROUP;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.FERTILIZER_CALIBRATION_GROUP.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.FERTILIZER_CALIBRATION_GROUP;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.FERTILIZER_CALIBRATION_GROUP_2.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.FERTILIZER_CALIBRATION_GROUP_2;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.LIQUIDFERTILIZER_RATE_CALIBRATION_GROUP.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.LIQUIDFERTILIZER_RATE_CALIBRATION_GROUP;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.DISPERSIONMATERIAL_RATE_CALIBRATION_GROUP.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.DISPERSIONMATERIAL_RATE_CALIBRATION_GROUP;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.HOPPER_CALIBRATION_GROUP.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.HOPPER_CALIBRATION_GROUP;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_SOC.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_SOC;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_AIRCRAFT_SPEED.ToName(false, true)))
            {
                // SCR_AIRCRAFT_SPEED is tested well after SCR_SPEED and SCR_VELOCITY; exact
                // equality keeps these speed entries from matching one another's text.
                return E_ScreenInfoLeftButtons.SCR_AIRCRAFT_SPEED;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_DEVIATION_FROM_RECORDED_DOSE.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_DEVIATION_FROM_RECORDED_DOSE;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_TARGET_DOSE.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_TARGET_DOSE;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_RECORDED_DOSE.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_RECORDED_DOSE;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_WIND_SPEED.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_WIND_SPEED;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_WIND_DIRECTION.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_WIND_DIRECTION;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.AIMMSRelativeHumidity.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.AIMMSRelativeHumidity;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.AIMMSOutsideAirTemperature.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.AIMMSOutsideAirTemperature;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_TANK_LEVEL.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_TANK_LEVEL;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_TANK_LEVEL_2.ToName(false, true)))
            {
                // Numbered variants such as SCR_TANK_LEVEL_2 and SCR_PRESSURE_2 each need their
                // own comparison; nothing maps a trailing digit to a base entry.
                return E_ScreenInfoLeftButtons.SCR_TANK_LEVEL_2;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_PRESSURE.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_PRESSURE;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_PRESSURE_2.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_PRESSURE_2;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SwathNumberAbsolute.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SwathNumberAbsolute;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SwathWidthBtn.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SwathWidthBtn;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.GPSSatelliteCount.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.GPSSatelliteCount;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_SIGNAL_QUALITY.ToName(false, true)))
            {
                return E_ScreenInfoLeftButtons.SCR_SIGNAL_QUALITY;
            }
            else if (param.Equals(E_ScreenInfoLeftButtons.SCR_ENGINE_RPM.ToName(false, true)))
            {
                // This is the last explicit candidate. Text that has passed every comparison
                // without a match goes on to the fallback, including an empty string, an unknown
                // label or a name that differs only in case.
                return E_ScreenInfoLeftButtons.SCR_ENGINE_RPM;
            }
            else
            {
                // Unmatched text returns SCR_INFO_ALT rather than None or an exception, so a
                // display string not in the chain silently shows as SCR_INFO_ALT. A new
                // E_ScreenInfoLeftButtons value therefore needs its own comparison above, or its
                // text will land here.
                return E_ScreenInfoLeftButtons.SCR_INFO_ALT;
            }
        }
    }
}
