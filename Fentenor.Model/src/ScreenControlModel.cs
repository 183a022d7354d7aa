/*
 * Holds the map screen's display settings as a serializable setup object, with a default for every
 * value. These cover screen mode, orientation, motion and background map, zoom and opacity values,
 * track history timing, the brush colour for each kind of map item, and on/off display flags. The
 * class contains no logic, so its defaults are what a new instance starts with until the values
 * are overwritten.
 */
namespace Fentenor.Model
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using Fentenor.Units;
    using Fentenor.Enums;
    using Fentenor.Languages;

    [Serializable]
    public class ScreenControlModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 5;

        public E_ScreenDisplayMode DisplayMode { get; set; } = E_ScreenDisplayMode.eScreenFull;
        public E_ScreenOrientation ScreenOrientation { get; set; } = E_ScreenOrientation.eWindowsAuto;
        public E_ScreenMotion ScreenMotion { get; set; } = E_ScreenMotion.eManualPan;
        public E_BackgroundMap BackgroundMap { get; set; } = E_BackgroundMap.Satellite;
        public bool AutoZoom { get; set; } = false;
        public int AutoZoomMin { get; set; } = 18;
        public int AutoZoomMax { get; set; } = 12;

        public double MapOpacity { get; set; } = 1;

        /// <summary>
        /// The display name is looked up from TranslationSource once, when the instance is
        /// constructed, so it stays in the language active at that time. The value is tagged eTIME,
        /// which GetDisplayUnitSystemDescription labels with the hour/minute/second/millisecond
        /// units, whatever the unit system.
        /// </summary>
        public SLDouble ClearTracksTime { get; set; } = new SLDouble(Languages.TranslationSource.Instance["Display_Name_PlaneTrackHistoryTime"], 5, E_ValueUnitTypes.eTIME, E_ValueLimitType.eENFORCED, E_ValueLimitType.eENFORCED, 0.5, 120, 1, E_FormatSpecifiers.Decimal_0, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.Decimal_0, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.Decimal_0);

        public double ButtonOpacity { get; set; } = 0.7;

        /// <summary>
        /// Each map element has its own E_GlobalBrush colour. Some elements share a default, for
        /// example MyPlane and CurrentSwathLine both use Orange.
        /// </summary>
        public E_GlobalBrush MyPlane { get; set; } = E_GlobalBrush.Orange;
        public E_GlobalBrush PaintColor { get; set; } = E_GlobalBrush.eRedAzaleaD;
        public E_GlobalBrush PartnerPlanes { get; set; } = E_GlobalBrush.Gold;
        public E_GlobalBrush GuidanceLine { get; set; } = E_GlobalBrush.DarkBlue;
        public E_GlobalBrush ABLine { get; set; } = E_GlobalBrush.eForest;
        public E_GlobalBrush CurrentSwathLine { get; set; } = E_GlobalBrush.Orange;
        public E_GlobalBrush SwathLines { get; set; } = E_GlobalBrush.eVioletDark;
        public E_GlobalBrush ADSBPlanes { get; set; } = E_GlobalBrush.eForest;
        public E_GlobalBrush ADSBPlanesText { get; set; } = E_GlobalBrush.eRedAzaleaD;
        public E_GlobalBrush ObstacleLines { get; set; } = E_GlobalBrush.Gray;
        public E_GlobalBrush InclusionPolys { get; set; } = E_GlobalBrush.eRedAzaleaD;
        public E_GlobalBrush ExclusionPolys { get; set; } = E_GlobalBrush.eForest;

        /// <summary>
        /// These flags are plain booleans with defaults. Nothing in this class links them to
        /// ClearTracksTime or the colours above.
        /// </summary>
        public bool ShowNearestSwath { get; set; } = false;
        public bool ClearPlaneTracks { get; set; } = true;
        public bool ShowPolyLabels { get; set; } = true;



    }
}
