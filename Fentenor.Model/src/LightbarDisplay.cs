using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;

namespace Fentenor.Model
{
    /// <summary>
    /// A named lightbar layout, the lightbar's counterpart of ScreenDisplay: four text sections
    /// (with an alternate set shown while an AB line is set) and the top and bottom RGB modes.
    /// </summary>
    [System.Serializable]
    public class LightbarDisplay : BaseSetupObject
    {
        [NotMapped]
        public string DisplayDescription = "";
        [NotMapped]
        public E_FlightMode IsDefaultFor = default(E_FlightMode);
        [NotMapped]
        public List<E_LightbarTextDisplay> TextDisplayList = new List<E_LightbarTextDisplay>();
        [NotMapped]
        public List<E_LightbarTextDisplay> AlternateTextForABList = new List<E_LightbarTextDisplay>();
        [NotMapped]
        public bool UseAlternateTextForAB = false;
        [NotMapped]
        public E_LightbarTopBotttomDisplay TopRGBMode = default(E_LightbarTopBotttomDisplay);
        [NotMapped]
        public E_LightbarTopBotttomDisplay BottomRGBMode = default(E_LightbarTopBotttomDisplay);
        [NotMapped]
        public E_LEDBarStyle XTrackBarStyle = default(E_LEDBarStyle);
        [NotMapped]
        public E_LightbarFractionFormat FractionFormat = default(E_LightbarFractionFormat);
        [NotMapped]
        public bool AOIFlip = false;
        [NotMapped]
        public E_LightbarSideDisplay SideDisplayType = default(E_LightbarSideDisplay);
        [NotMapped]
        public E_EdgeTrigger EdgeTrigger = default(E_EdgeTrigger);
        [NotMapped]
        public E_LEDBarStyle AOIBarStyle = default(E_LEDBarStyle);
        [NotMapped]
        public E_LEDBarStyle HeadingBarStyle = default(E_LEDBarStyle);
        [NotMapped]
        public E_LightbarTimeFormat TimeFormat = default(E_LightbarTimeFormat);
        [NotMapped]
        public E_LightbarRGBCenterCenterStyle RGBCenterCenterStyle = default(E_LightbarRGBCenterCenterStyle);

        /// <summary>
        /// Thresholds of the LEDs: cross-track distances, angles of intercept and heading offsets.
        /// They start empty; the heading offsets are filled in with 18 defaults on load.
        /// </summary>
        [NotMapped]
        public List<SLDouble> XTrackList = new List<SLDouble>();
        [NotMapped]
        public List<SLDouble> AOIList = new List<SLDouble>();
        [NotMapped]
        public List<SLDouble> HeadingList = new List<SLDouble>();

        [NotMapped]
        public SLDouble ApplicationHeight = new SLDouble(TranslationSource.Instance["Lightbar_Name_ApplicationHeight"], 10,
                                                        E_ValueUnitTypes.UNIT_TYPE_DISTANCE_SHORT_ROUGH, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_NONE,
                                                        1, double.MaxValue, 0.2, E_FormatSpecifiers.FORMAT_FLOAT_2,
                                                        0, double.MaxValue, 0.5, E_FormatSpecifiers.FORMAT_FLOAT_2);
        [NotMapped]
        public SLDouble ApplicationHeightTolerance = new SLDouble(TranslationSource.Instance["Lightbar_Name_ApplicationHeightTolerance"], 1,
                                                                    E_ValueUnitTypes.UNIT_TYPE_DISTANCE_SHORT_ROUGH, E_ValueLimitType.UNIT_LIMIT_TYPE_MINMAX, E_ValueLimitType.UNIT_LIMIT_TYPE_NONE,
                                                                    0.1, 100, 0.02, E_FormatSpecifiers.FORMAT_FLOAT_2,
                                                                    0.1, 300, 0.5, E_FormatSpecifiers.FORMAT_FLOAT_2);

        /// <summary>
        /// Limits of the edge trigger, of the angle error for the cross-track LEDs and of the
        /// reaction offset. Their factory values are not known here, so they start at 0.
        /// </summary>
        [NotMapped]
        public SLDouble WaitC_AngleErrorLimitForXtrackLEDS = new SLDouble("Angle Error Limit For XTrack LEDs", 0, E_ValueUnitTypes.Angle);
        [NotMapped]
        public SLDouble EdgeTriggerStartDistance = new SLDouble("Edge Trigger Start Distance", 0, E_ValueUnitTypes.LengthMedium);
        [NotMapped]
        public SLDouble EdgeTriggerStopDistance = new SLDouble("Edge Trigger Stop Distance", 0, E_ValueUnitTypes.LengthMedium);
        [NotMapped]
        public SLDouble EdgeTriggerStartTime = new SLDouble("Edge Trigger Start Time", 0, E_ValueUnitTypes.TimeShortDuration);
        [NotMapped]
        public SLDouble EdgeTriggerStopTime = new SLDouble("Edge Trigger Stop Time", 0, E_ValueUnitTypes.TimeShortDuration);
        [NotMapped]
        public SLDouble ReactionOffsetTime = new SLDouble("Reaction Offset Time", 0, E_ValueUnitTypes.TimeShortDuration);

        public LightbarDisplay()
        {
            init();
        }

        public LightbarDisplay(string pDescription, E_FlightMode pDefault)
        {
            DisplayDescription = pDescription;
            IsDefaultFor = pDefault;
            init();
        }

        /// <summary>
        /// Four sections each, all None, so every section index 0 to 3 can be read.
        /// </summary>
        private void init()
        {
            TextDisplayList = new List<E_LightbarTextDisplay>() { E_LightbarTextDisplay.None, E_LightbarTextDisplay.None, E_LightbarTextDisplay.None, E_LightbarTextDisplay.None };
            AlternateTextForABList = new List<E_LightbarTextDisplay>() { E_LightbarTextDisplay.None, E_LightbarTextDisplay.None, E_LightbarTextDisplay.None, E_LightbarTextDisplay.None };
        }

        /// <summary>
        /// True when any section of the normal text list shows the given item.
        /// </summary>
        public bool TextDisplayContains(E_LightbarTextDisplay item)
        {
            return TextDisplayList != null && TextDisplayList.Contains(item);
        }
    }
}
