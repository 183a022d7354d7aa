/*
 * Models a numbered swath line between points A and B, with a width and a state, and records the
 * strips painted along it. StartPaint stores a start point, shifted sideways by Shift, in static
 * fields shared by every SwathLine. StopPaint on a line then projects that start and a shifted end
 * point onto the line's AB, appends a PaintStrip and clears the started flag.
 * CalculateStartToNowAtSwathTip reads the same static start to build a provisional segment up to
 * the current position. The heading helpers report AB's direction in radians or as degree text.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;
using System.Collections.Generic;

namespace Fentenor.Model
{
    [Serializable()]
    public class SwathLine: BaseObjectNonActive
    {
        public int Number;

        public SLDouble Width = new SLDouble("Width", 1, E_ValueUnitTypes.ValueUnitType_Distance);
        public SLDouble A_Latitude = new SLDouble("A Latitude", 0, E_ValueUnitTypes.None);
        public SLDouble A_Longitude = new SLDouble("A Longitude", 0, E_ValueUnitTypes.None);
        public SLDouble B_Latitude = new SLDouble("B Latitude", 0, E_ValueUnitTypes.None);
        public SLDouble B_Longitude = new SLDouble("B Longitude", 0, E_ValueUnitTypes.None);
        public E_SwathLineState State = E_SwathLineState.Empty;

        public List<PaintStrip> PaintStrips = new List<PaintStrip>();

        public override string ToString()
        {
            return string.Format("{0},{1},{2},{3},{4},{5},{6}", Number, Width.UserValue, State.ToString(), A_Latitude.UserValue, A_Longitude.UserValue, B_Latitude.UserValue, B_Longitude.UserValue);
        }

        /// <summary>
        /// Only pWidth.Value is taken, so Width stays this line's own SLDouble.
        /// </summary>
        public SwathLine(int pNumber, SLDouble pWidth, double A_Lat, double A_Lon, double B_Lat, double B_Lon, E_SwathLineState pState)
        {
            State = pState;
            Number = pNumber;
            Width.Value = pWidth.Value;
            A_Latitude.Value = A_Lat;
            A_Longitude.Value = A_Lon;
            B_Latitude.Value = B_Lat;
            B_Longitude.Value = B_Lon;
        }

        /// <summary>
        /// These fields are static, so one pending paint start is shared by all lines. It can be
        /// closed by StopPaint on a different SwathLine than the one in use when StartPaint ran.
        /// </summary>
        private static double Actual_tmp_A_Lat;
        private static double Actual_tmp_A_Lon;
        private static double StartHeading;
        private static bool NewStripStarted = false;
        /// <summary>
        /// Shifts the point by Shift along Heading plus a quarter turn (radians) and keeps Heading
        /// for CalculateStartToNowAtSwathTip. Calling it again before StopPaint overwrites the
        /// pending start.
        /// </summary>
        public static void StartPaint(double P_Lat, double P_Lon, double Heading, double Shift)
        {
            SLDouble P1_Lat;
            SLDouble P1_Lon;
            (P1_Lat, P1_Lon) = TrackingData.TrackingShiftHaversine(P_Lat, P_Lon, Shift, Heading + (Math.PI/2));

            Actual_tmp_A_Lat = P1_Lat.Value;
            Actual_tmp_A_Lon = P1_Lon.Value;
            StartHeading = Heading;
            NewStripStarted = true;
        }

        /// <summary>
        /// Builds a new line whose A is the stored start and whose B is the current position, each
        /// shifted a further Offset sideways. With no pending start, it returns an empty line with
        /// default coordinates. This line's own fields are not used.
        /// </summary>
        public SwathLine CalculateStartToNowAtSwathTip(double NowLat, double NowLon, double heading, double Offset)
        {
            SwathLine swath = new SwathLine();

            if (NewStripStarted == true)
            {
                (swath.A_Latitude, swath.A_Longitude) = TrackingData.TrackingShiftHaversine(Actual_tmp_A_Lat, Actual_tmp_A_Lon, Offset, StartHeading + (Math.PI / 2));
                (swath.B_Latitude, swath.B_Longitude) = TrackingData.TrackingShiftHaversine(NowLat, NowLon, Offset, heading + (Math.PI / 2));
            }

            return swath;
        }

        /// <summary>
        /// Projects P onto the unbounded line through A and B, treating latitude and longitude as
        /// plane coordinates. angleP is the cosine between AB and AP, so DistP is AP's length along
        /// AB. Example: A=(0,0), B=(0,2), P=(1,1) gives dot 2, |AB| 2, |AP| √2, DistP 1 and the
        /// result (0,1). The result can lie outside the A–B segment.
        /// </summary>
        public static LocationPoint GetProjetedPointOnLine(double LineA_Lat, double LineA_Lon, double LineB_Lat, double LineB_Lon, double Point_Lat, double Point_Lon)
        {
            LocationPoint AB = new LocationPoint(LineB_Lat - LineA_Lat, LineB_Lon - LineA_Lon);
            LocationPoint AP = new LocationPoint(Point_Lat - LineA_Lat, Point_Lon - LineA_Lon);
            double dotP = dotProduct(AB, AP);
            double moduloP = Math.Sqrt(AB.Latitude * AB.Latitude + AB.Longitude * AB.Longitude);
            double moduloB = Math.Sqrt(AP.Latitude * AP.Latitude + AP.Longitude * AP.Longitude);
            double angleP = dotP / (moduloP * moduloB);
            double DistP = angleP * moduloB;
            return new LocationPoint(LineA_Lat + DistP * AB.Latitude / moduloP, LineA_Lon + DistP * AB.Longitude / moduloP);
        }

        private static double dotProduct(LocationPoint p1, LocationPoint p2)
        {
            return p1.Latitude * p2.Latitude + p1.Longitude * p2.Longitude;
        }

        /// <summary>
        /// Closes the pending strip against this line's A and B, and returns at once if no
        /// StartPaint has happened since the last close. The strip keeps both the actual shifted
        /// endpoints and their projections onto AB, then is tagged with dir.
        /// </summary>
        public void StopPaint(double P_Lat, double P_Lon, double Heading, double Shift, E_SwathDirection dir)
        {
            if (NewStripStarted == false)
                return;

            PaintStrip strip = new PaintStrip();
            strip.Actual_A_Latitude = Actual_tmp_A_Lat;
            strip.Actual_A_Longitude = Actual_tmp_A_Lon;

            LocationPoint Strip_tmp;
            // The start uses the shifted position stored by StartPaint, and the end below
            // projects the shifted P.
            Strip_tmp = GetProjetedPointOnLine(A_Latitude.Value, A_Longitude.Value, B_Latitude.Value, B_Longitude.Value, Actual_tmp_A_Lat, Actual_tmp_A_Lon);
            strip.OnSwath_A_Latitude = Strip_tmp.Latitude;
            strip.OnSwath_A_Longitude = Strip_tmp.Longitude;

            SLDouble P1_Lat;
            SLDouble P1_Lon;
            (P1_Lat, P1_Lon) = TrackingData.TrackingShiftHaversine(P_Lat, P_Lon, Shift, Heading + (Math.PI / 2));

            Strip_tmp = GetProjetedPointOnLine(A_Latitude.Value, A_Longitude.Value, B_Latitude.Value, B_Longitude.Value, P1_Lat.Value, P1_Lon.Value);
            strip.OnSwath_B_Latitude = Strip_tmp.Latitude;
            strip.OnSwath_B_Longitude = Strip_tmp.Longitude;

            strip.Actual_B_Latitude = P1_Lat.Value;
            strip.Actual_B_Longitude = P1_Lon.Value;

            strip.Dir = dir;

            // Cleared so that a repeated StopPaint without a new StartPaint returns early.
            NewStripStarted = false;

            this.PaintStrips.Add(strip);
        }

        public bool HasPaint()
        {
            // Also false when the list has been set to null.
            return (PaintStrips != null && PaintStrips.Count > 0);
        }

        public SwathLine()
        {
        }

        public double GetABHeadingRad()
        {
            return TrackingData.CalculateHeadingRadFromLatLons(A_Latitude.Value, A_Longitude.Value, B_Latitude.Value, B_Longitude.Value);
        }

        /// <summary>
        /// Formats with at most one decimal, for example 12.34 becomes "12.3°" and 45.0 becomes
        /// "45°".
        /// </summary>
        public string GetABHeadingDegreeString()
        {
            double headingDegree;

            headingDegree = TrackingData.RadianToDegree(TrackingData.CalculateHeadingRadFromLatLons(A_Latitude.Value, A_Longitude.Value, B_Latitude.Value, B_Longitude.Value));
            headingDegree = TrackingData.NormalizeAngle(headingDegree);

            return string.Format("{0:0.#}{1}", headingDegree, "°");
        }

        public string GetOppositeABHeadingDegreeString()
        {
            double headingDegree;

            headingDegree = TrackingData.RadianToDegree(TrackingData.CalculateHeadingRadFromLatLons(A_Latitude.Value, A_Longitude.Value, B_Latitude.Value, B_Longitude.Value));
            // Reverses AB's direction, for example 30° becomes 210° before normalizing.
            headingDegree = headingDegree + 180;
            headingDegree = TrackingData.NormalizeAngle(headingDegree);

            return string.Format("{0:0.#}{1}", headingDegree, "°");
        }
    }
}
