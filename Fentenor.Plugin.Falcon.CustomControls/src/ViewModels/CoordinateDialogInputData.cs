using Fentenor.Enums;
using Fentenor.Units;
using System;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    /// <summary>
    /// Setup data for the coordinate dialog: the latitude or longitude setting, the display
    /// format, which of the two it is, its hemisphere (positive is north or east) and whether a
    /// Back button is offered. Without a hemisphere given, it follows the sign of the value.
    /// </summary>
    public class CoordinateDialogInputData
    {
        public string TextLabel { get; set; }
        public double InputData { get; set; }
        public E_LatLonFormat LatLonFormat { get; set; }
        public bool IsLatitude { get; set; }
        public bool IsPositive { get; set; }
        public bool ShowBack { get; set; }

        public CoordinateDialogInputData(SLDouble pCoordinate, E_LatLonFormat pLatLonFormat, bool isLatitute, bool? pIsPositive = null, bool pShowBack = false)
        {
            TextLabel = pCoordinate.TextLabel;
            InputData = pCoordinate.UserValue;
            LatLonFormat = pLatLonFormat;
            IsLatitude = isLatitute;
            IsPositive = pIsPositive ?? pCoordinate.UserValue > 0;
            ShowBack = pShowBack;
        }

        /// <summary>
        /// Joins the unsigned parts of an entry into signed decimal degrees: minutes count only in
        /// the degrees-minutes formats and seconds only in degrees-minutes-seconds.
        /// Example: DegreesMinutesSeconds, west, 97° 30' 36" gives -97.51.
        /// </summary>
        public static double ToDecimalDegrees(E_LatLonFormat format, bool isPositive, double degrees, double minutes, double seconds)
        {
            double value = Math.Abs(degrees);
            if (format == E_LatLonFormat.DegreesMinutes || format == E_LatLonFormat.DegreesMinutesSeconds)
                value += Math.Abs(minutes) / 60.0;
            if (format == E_LatLonFormat.DegreesMinutesSeconds)
                value += Math.Abs(seconds) / 3600.0;
            return isPositive ? value : -value;
        }

        /// <summary>
        /// Splits a coordinate into unsigned parts for the format: { degrees, minutes, seconds },
        /// the last part keeping the fraction. Example: -97.51 as DegreesMinutes gives
        /// { 97, 30.6, 0 }.
        /// </summary>
        public static double[] FromDecimalDegrees(E_LatLonFormat format, double value)
        {
            double abs = Math.Abs(value);
            switch (format)
            {
                case E_LatLonFormat.DegreesMinutes:
                    {
                        double degrees = Math.Floor(abs);
                        return new[] { degrees, (abs - degrees) * 60.0, 0.0 };
                    }
                case E_LatLonFormat.DegreesMinutesSeconds:
                    {
                        double degrees = Math.Floor(abs);
                        double totalMinutes = (abs - degrees) * 60.0;
                        double minutes = Math.Floor(totalMinutes);
                        return new[] { degrees, minutes, (totalMinutes - minutes) * 60.0 };
                    }
                default:
                    return new[] { abs, 0.0, 0.0 };
            }
        }
    }
}
