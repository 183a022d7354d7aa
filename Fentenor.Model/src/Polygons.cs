/*
 * Holds the current polygon list and runs geometry against it: counts of active polygons, an
 * area-weighted centroid, an even-odd inside test that nets inclusion polygons against exclusions,
 * and a search for where the straight track ahead first crosses a polygon edge. The search is
 * split into numbered stages whose cursors and partial results live in static fields.
 * CalculateDistanceToEdgeChunked therefore does only as much work as its millisecond budget allows
 * and resumes on the next call. Callers reset it with InitializeDistanceAndLineSegmentCalc, then
 * call it repeatedly with the same polygon list; each call returns the result of the last pass
 * that finished. Distances come from a flat-earth formula whose two radii are interpolated from a
 * per-degree table and cached in static fields shared by all callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentenor.Enums;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;

using Fentenor.Model;
using Fentenor.Units;
using Newtonsoft.Json;

namespace Fentenor.Model
{
    /// <summary>
    /// Instance members hold the polygon lists and per-instance readouts, but the edge search state
    /// and the cached radii are static. Every Polygons object and every caller therefore share one
    /// in-progress search and one pair of radii, and two interleaved searches would overwrite each
    /// other's cursors.
    /// </summary>
    [Serializable]
    public class Polygons : BaseObjectNonActive
    {
        /// <summary>
        /// Both count methods read only this list, and they skip entries whose Active flag is
        /// false.
        /// </summary>
        public List<Polygon> CurrentPolygons = new List<Polygon>();
        public List<Polygon> GhostPolygons = new List<Polygon>();
        public DistanceAndLineSegment CurrentInterceptInfo = new DistanceAndLineSegment();

        /// <summary>
        /// Walks CurrentPolygons once and counts entries with Active set. A null or empty list
        /// returns 0 without looping.
        /// </summary>
        public int ActivePolyCount()
        {
            int retVal = 0;
            if (this.CurrentPolygons != null && this.CurrentPolygons.Count > 0)
            {
                foreach (Polygon poly in this.CurrentPolygons)
                {
                    if (poly.Active)
                        retVal++;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Same walk as ActivePolyCount, but a polygon must also have PolygonType Inclusion, so
        /// active exclusion polygons never add to this count.
        /// </summary>
        public int ActiveInclusionPolyCount()
        {
            int retVal = 0;
            if (this.CurrentPolygons != null && this.CurrentPolygons.Count > 0)
            {
                foreach (Polygon poly in this.CurrentPolygons)
                {
                    if (poly.Active && poly.PolygonType == E_PolygonType.Inclusion)
                        retVal++;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Computes the area-weighted centroid with the shoelace sum, using longitude as x and
        /// latitude as y; the result is in the same units as the points. The sums are taken
        /// relative to the first point. An empty point list throws at the first index, and a ring
        /// whose signed area is zero divides by zero.
        /// </summary>
        public static LocationPoint CentroidOfPolygon(Polygon P)
        {
            LocationPoint retVal = new LocationPoint { Latitude = 0, Longitude = 0 };
            double area = 0;
            double x0 = 0;
            double y0 = 0;
            double x1 = 0;
            double y1 = 0;
            double tmp = 0;
            int i = 0;

            // Sorting by Index fixes the ring order whatever order PolygonPoints is stored in; the
            // other methods here walk PolygonPoints in list order instead.
            List<PolygonPoint> pList = (from allP in P.PolygonPoints orderby allP.Index select allP).ToList<PolygonPoint>();

            // The first point is the origin of a fan of triangles, and each loop step adds twice
            // the signed area of the triangle formed by the start, point i and point i+1.
            double xStart = pList[0].Location.Longitude;
            double yStart = pList[0].Location.Latitude;

            // The loop stops at the last pair. With the first point as origin, the closing edge
            // back to it has a zero cross product, so no wrap-around step is needed.
            for (i = 0; i < pList.Count - 1; i++)
            {
                x0 = pList[i].Location.Longitude;
                y0 = pList[i].Location.Latitude;
                x1 = pList[i + 1].Location.Longitude;
                y1 = pList[i + 1].Location.Latitude;

                // Cross product of the two corners relative to the start. Example: for the square
                // (0,0),(1,0),(1,1),(0,1) the three steps give tmp 0, 1 and 1, while the longitude
                // sum grows 0, 2, 3 and the latitude sum 0, 1, 3.
                tmp = (y1 - yStart) * (x0 - xStart) - (y0 - yStart) * (x1 - xStart);
                area += tmp;
                retVal.Longitude += (x0 + x1 - 2 * xStart) * tmp;
                retVal.Latitude += (y0 + y1 - 2 * yStart) * tmp;

            }
            // Halving turns the summed cross products into the signed area: 2 becomes 1 for the
            // square. Dividing the sums 3 and 3 by 6 times 1 and adding back the origin gives the
            // centre (0.5, 0.5). A clockwise ring negates both the area and the sums, so its
            // centroid comes out the same.
            area *= 0.5;
            retVal.Longitude = retVal.Longitude / (6 * area) + xStart;
            retVal.Latitude = retVal.Latitude / (6 * area) + yStart;

            return retVal;
        }

        /// <summary>
        /// Runs an even-odd ray test of loc against every active polygon and nets the results.
        /// Vertex coordinates are converted from degrees to radians before they are compared with
        /// loc, so loc must be given in radians. A null loc returns Inside false and Poly null.
        /// </summary>
        public static InsidePolyInfo CalculateInsidePoly(LocationPoint loc, List<Polygon> PList)
        {
            InsidePolyInfo retVal = new InsidePolyInfo();

            if (loc == null)
            {
                return retVal;
            }

            int inside = 0;

            // The running count is clamped to 0..1 after each polygon, so list order decides
            // overlaps. If both contain the point, an exclusion after an inclusion leaves 0
            // (outside), while an exclusion before the inclusion leaves 1 (inside).
            foreach (Polygon P in PList)
            {
                if (P.Active)
                {
                    bool oddNodes = false;
                    // Edges run between consecutive list entries from first to last, with no pair
                    // from the last back to the first. The closing edge is therefore tested only
                    // if the ring repeats its first point at the end.
                    for (int i = 0; i < P.PolygonPoints.Count - 1; i++)
                    {
                        // An edge counts when one endpoint is strictly below the point's latitude
                        // and the other is at or above it. This half-open rule counts a vertex
                        // lying exactly on the ray once rather than twice. It also rejects edges
                        // of constant latitude, so the division on the next line never has a zero
                        // divisor.
                        if ((TrackingData.DegreeToRadian(P.PolygonPoints[i].Location.Latitude) < loc.Latitude && TrackingData.DegreeToRadian(P.PolygonPoints[i + 1].Location.Latitude) >= loc.Latitude) || (TrackingData.DegreeToRadian(P.PolygonPoints[i + 1].Location.Latitude) < loc.Latitude && TrackingData.DegreeToRadian(P.PolygonPoints[i].Location.Latitude) >= loc.Latitude))
                        {
                            // Linear interpolation gives the edge's longitude at the point's
                            // latitude. Example: an edge from (lat 0, lon 0) to (lat 2, lon 4) and
                            // a point at latitude 1 give 0 + (1 - 0) / (2 - 0) * 4 = 2.
                            double newLon = (TrackingData.DegreeToRadian(P.PolygonPoints[i].Location.Longitude) + (loc.Latitude - TrackingData.DegreeToRadian(P.PolygonPoints[i].Location.Latitude)) / (TrackingData.DegreeToRadian(P.PolygonPoints[i + 1].Location.Latitude) - TrackingData.DegreeToRadian(P.PolygonPoints[i].Location.Latitude)) * (TrackingData.DegreeToRadian(P.PolygonPoints[i + 1].Location.Longitude) - TrackingData.DegreeToRadian(P.PolygonPoints[i].Location.Longitude)));
                            // Only crossings at a smaller longitude flip the parity, so the ray
                            // runs westward from the point; an odd number of such crossings means
                            // the point is inside this polygon.
                            if (newLon < loc.Longitude)
                            {
                                oddNodes = !oddNodes;
                            }
                        }
                    }
                    // Parity is final once every edge has been walked; polygons that do not
                    // contain the point leave the count unchanged.
                    if (oddNodes)
                    {
                        if (P.PolygonType == E_PolygonType.Inclusion)
                        {
                            // Several overlapping inclusions still count as 1, so one later
                            // exclusion brings the count back to 0.
                            inside++;
                            if (inside > 1)
                                inside = 1;

                            // Among inclusion polygons containing the point, the one with the
                            // smallest PolyArea is kept. Poly can be set even when a later
                            // exclusion drives the count to 0, so Inside must be checked before
                            // Poly is relied on.
                            if (retVal.Poly == null || retVal.Poly.PolyArea.Value > P.PolyArea.Value)
                            {
                                retVal.Poly = P;
                            }
                        }
                        else
                        {
                            inside--;
                            if (inside < 0)
                                inside = 0;
                        }
                    }
                }
            }

            // Inside is true only when the clamped count ends at 1.
            retVal.Inside = inside == 1;

            return retVal;
        }

        public LocationPoint LookAheadPointR = new LocationPoint();
        /// <summary>
        /// Published result of the last finished search pass. It stays null until
        /// InitializeDistanceAndLineSegmentCalc runs or a pass completes, and
        /// CalculateDistanceToEdgeChunked returns it unchanged while a newer pass is still in
        /// progress.
        /// </summary>
        private static DistanceAndLineSegment LastInterceptLine;
        private static LocationPoint LastInterceptSegmentP1 = new LocationPoint();
        private static LocationPoint LastInterceptSegmentP2 = new LocationPoint();
        public SLDouble TimeToIntercept = new SLDouble("Time to Intercept", 0, E_ValueUnitTypes.Meter, pIntevalMetric: 1);
        public bool InsidePoly = false;
        public bool AutoDispersalInsidePoly = false;
        public bool ActuallyInsidePoly = false;
        public SLDouble PMapLiquidTargetRate = new SLDouble("Liquid PMap Rate", 0, E_ValueUnitTypes.LiquidApplicationRate, pIntevalMetric: 1);
        public SLDouble PMapDryTargetRate = new SLDouble("Dry PMap Rate", 0, E_ValueUnitTypes.Acres, pIntevalMetric: 1);
        public int PMapDryTargetLevel32 = 0;
        public InsidePolyInfo InsidePolyInfoData = new InsidePolyInfo();
        public SLDouble CurrentPolyArea = new SLDouble("Total Poly Area", 0, E_ValueUnitTypes.Area, pIntevalMetric: 0);

        /// <summary>
        /// Resume cursors into the point lists. They persist between calls, so a pass cut off by
        /// its time budget continues at the same edge.
        /// </summary>
        private static int LastInterceptPolygonPointIndex;
        private static int LastInterceptRectanglePointIndex;
        /// <summary>
        /// These hold the list index that each point cursor belongs to. When the list cursor moves
        /// to another polygon, the point cursor is rewound to 0; a resumed call on the same polygon
        /// keeps it.
        /// </summary>
        private static int InnerLoopDetectionForOuterLoopChangePoly = 0;
        private static int InnerLoopDetectionForOuterLoopChangeRectangle = 0;

        /// <summary>
        /// List cursors for stage 1 (over the caller's list) and for stages 2 and 4 (over
        /// ConsideringList).
        /// </summary>
        private static int LastInterceptPolygonListIndex = 0;
        private static int LastInterceptRectangleListIndex = 0;

        /// <summary>
        /// Polygons whose rectangle the track line crosses. Stage 1 builds this list, and stages 2
        /// and 4 read it.
        /// </summary>
        private static List<Polygon> ConsideringList = new List<Polygon>();
        /// <summary>
        /// Current stage of the pass: 0 set up, 1 rectangle screening, 2 nearest edge crossing, 3
        /// ahead point, 4 polygon past the crossing, 5 publish.
        /// </summary>
        private static int LastInterceptPolygonCalculationPart = 0;
        /// <summary>
        /// Captured at stage 0. Later calls in the same pass ignore their own loc, headingR and
        /// EdgeDistance, so the result describes the position and heading given when the pass
        /// began.
        /// </summary>
        private static LocationPoint CalculatingLastInterceptPoint;
        private static double CalculatingLastInterceptHeadingR;
        /// <summary>
        /// The track is held as the straight line lat = slope * lon + intercept in radian
        /// coordinates.
        /// </summary>
        private static double CalculatingLastInterceptSlope;
        private static double CalculatingLastInterceptYintercept;
        private static double CalculatingLastInterceptheadingD;
        private static DistanceAndLineSegment CalculatingLastInterceptLine;
        /// <summary>
        /// FinalTimesThrough holds how many calls the last finished pass took; ThisTimeThrough
        /// counts calls in the current pass.
        /// </summary>
        public static int LastInterceptCalcsFinalTimesThrough = 0;
        public static int LastInterceptCalcsThisTimeThrough = 0;
        /// <summary>
        /// Clamped inclusion count and parity for stage 4. They are static so they survive a
        /// timeout in the middle of a polygon.
        /// </summary>
        private static int LastInterceptInside = 0;
        private static bool LastInterceptOddNodes = false;
        /// <summary>
        /// Screening radius for stage 1: twice EdgeDistance, but never below 100.
        /// </summary>
        private static double SafeEdgeDistance;

        /// <summary>
        /// Rolling window of the call counts of the latest finished passes, fed at stage 5.
        /// </summary>
        private static List<double> timelist = new List<double>();
        private static int testcount = 10;
        /// <summary>
        /// Returns the mean of the window only once it holds exactly testcount (10) entries; before
        /// that it returns 0. Example: ten passes that took 1,1,1,1,2,2,2,1,1,2 calls sum to 14,
        /// giving 1.4.
        /// </summary>
        public double TestDoubleResult()
        {
            double result = 0;
            if (timelist.Count == testcount)
            {
                foreach (double d in timelist)
                {
                    result += d;
                }
                result = result / testcount;
            }

            return result;
        }
        /// <summary>
        /// Appends the value and then trims from the front, so only the newest testcount values
        /// remain and the oldest is dropped first.
        /// </summary>
        private static void UpdateTestDouble(double d)
        {
            timelist.Add(d);
            while (timelist.Count > testcount)
            {
                timelist.RemoveAt(0);
            }
        }

        /// <summary>
        /// Rewinds the search to stage 0 and replaces the published result with an empty one
        /// (Intercept false, distance double.MaxValue). The current pass's call counter is not
        /// touched here; stage 0 sets it to 1 on the next call.
        /// </summary>
        public static void InitializeDistanceAndLineSegmentCalc()
        {
            LastInterceptLine = new DistanceAndLineSegment();
            LastInterceptPolygonCalculationPart = 0;
            LastInterceptCalcsFinalTimesThrough = 0;
        }

        /// <summary>
        /// One pass's result. InterceptSegmentP1 and InterceptSegmentP2 hold the crossed edge in
        /// radians, while InterceptPoint holds the crossing in degrees. AheadPoint is compared with
        /// vertex latitudes converted to radians.
        /// </summary>
        public class DistanceAndLineSegment
        {
            public bool Intercept = false;
            /// <summary>
            /// Starts at double.MaxValue, so the first crossing found in stage 2 is always smaller
            /// and gets recorded.
            /// </summary>
            public SLDouble InterceptDistance = new SLDouble("Intercept Distance", Double.MaxValue, E_ValueUnitTypes.Radians, pIntevalMetric: 1);
            public LocationPoint InterceptSegmentP1;
            public LocationPoint InterceptSegmentP2;
            public LocationPoint InterceptPoint;
            public int InterceptIndex = 0;
            /// <summary>
            /// Set in stage 4 to the last inclusion polygon that contains AheadPoint. It is cleared
            /// again unless the clamped count ends at 1.
            /// </summary>
            public Polygon PostInterceptPoly = null;
            public LocationPoint AheadPoint = null;
        }

        /// <summary>
        /// Result of CalculateInsidePoly. Inside reflects the clamped count. Poly is the
        /// smallest-area inclusion polygon containing the point and may be set even when Inside is
        /// false.
        /// </summary>
        public class InsidePolyInfo
        {
            public bool Inside = false;
            public Polygon Poly;
        }

        /// <summary>
        /// Radii interpolated by GeoutilGeoidRadii and cached for distance work: RpmM scales
        /// latitude differences and RpvM scales longitude differences. They are public and static,
        /// so every caller sees the values for the last latitude computed.
        /// </summary>
        public static double RpmM;
        public static double RpvM;

        const double DEG2M = 111319.77;
        const double M2DEG = 0.000008983130310096763;

        /// <summary>
        /// One table row. The constructor's first argument goes to m_lRpvM and the second to
        /// m_lRpmM, both widened from long to double.
        /// </summary>
        private class Geoid
        {
            public double m_lRpvM;
            public double m_lRpmM;

            public Geoid(long V, long M)
            {
                m_lRpvM = V;
                m_lRpmM = M;
            }
        };

        /// <summary>
        /// Indexed by whole degrees of latitude. The table has 91 rows (0 through 90), so
        /// GeoutilGeoidRadii can read row i+1 for any i from 0 to 89.
        /// </summary>
        static Geoid[] GeoidTable = new Geoid[]
        {
            new Geoid (6378137L,6335439L),
            new Geoid (6378144L,6335459L),
            new Geoid (6378163L,6335517L),
            new Geoid (6378195L,6335614L),
            new Geoid (6378241L,6335749L),
            new Geoid (6378299L,6335923L),
            new Geoid (6378370L,6336134L),
            new Geoid (6378454L,6336384L),
            new Geoid (6378551L,6336672L),
            new Geoid (6378660L,6336996L),
            new Geoid (6378781L,6337358L),
            new Geoid (6378914L,6337756L),
            new Geoid (6379060L,6338190L),
            new Geoid (6379218L,6338660L),
            new Geoid (6379387L,6339164L),
            new Geoid (6379568L,6339703L),
            new Geoid (6379760L,6340276L),
            new Geoid (6379963L,6340881L),
            new Geoid (6380177L,6341519L),
            new Geoid (6380401L,6342188L),
            new Geoid (6380636L,6342888L),
            new Geoid (6380881L,6343618L),
            new Geoid (6381135L,6344377L),
            new Geoid (6381399L,6345164L),
            new Geoid (6381672L,6345979L),
            new Geoid (6381953L,6346819L),
            new Geoid (6382244L,6347684L),
            new Geoid (6382542L,6348574L),
            new Geoid (6382848L,6349487L),
            new Geoid (6383161L,6350422L),
            new Geoid (6383481L,6351377L),
            new Geoid (6383808L,6352352L),
            new Geoid (6384141L,6353346L),
            new Geoid (6384479L,6354357L),
            new Geoid (6384823L,6355385L),
            new Geoid (6385172L,6356427L),
            new Geoid (6385526L,6357482L),
            new Geoid (6385883L,6358551L),
            new Geoid (6386244L,6359630L),
            new Geoid (6386609L,6360719L),
            new Geoid (6386976L,6361816L),
            new Geoid (6387346L,6362920L),
            new Geoid (6387717L,6364030L),
            new Geoid (6388090L,6365145L),
            new Geoid (6388464L,6366263L),
            new Geoid (6388838L,6367382L),
            new Geoid (6389213L,6368501L),
            new Geoid (6389587L,6369620L),
            new Geoid (6389960L,6370736L),
            new Geoid (6390332L,6371849L),
            new Geoid (6390702L,6372956L),
            new Geoid (6391070L,6374057L),
            new Geoid (6391435L,6375150L),
            new Geoid (6391797L,6376234L),
            new Geoid (6392156L,6377307L),
            new Geoid (6392511L,6378368L),
            new Geoid (6392861L,6379417L),
            new Geoid (6393206L,6380451L),
            new Geoid (6393546L,6381469L),
            new Geoid (6393881L,6382471L),
            new Geoid (6394209L,6383454L),
            new Geoid (6394531L,6384418L),
            new Geoid (6394846L,6385361L),
            new Geoid (6395154L,6386283L),
            new Geoid (6395454L,6387181L),
            new Geoid (6395745L,6388056L),
            new Geoid (6396029L,6388906L),
            new Geoid (6396304L,6389729L),
            new Geoid (6396570L,6390526L),
            new Geoid (6396826L,6391294L),
            new Geoid (6397072L,6392033L),
            new Geoid (6397309L,6392742L),
            new Geoid (6397535L,6393421L),
            new Geoid (6397751L,6394067L),
            new Geoid (6397956L,6394682L),
            new Geoid (6398150L,6395262L),
            new Geoid (6398332L,6395809L),
            new Geoid (6398503L,6396321L),
            new Geoid (6398662L,6396798L),
            new Geoid (6398809L,6397239L),
            new Geoid (6398943L,6397643L),
            new Geoid (6399066L,6398011L),
            new Geoid (6399176L,6398341L),
            new Geoid (6399273L,6398633L),
            new Geoid (6399358L,6398887L),
            new Geoid (6399430L,6399102L),
            new Geoid (6399489L,6399279L),
            new Geoid (6399535L,6399416L),
            new Geoid (6399567L,6399515L),
            new Geoid (6399587L,6399574L),
            new Geoid (6399594L,6399594L),
        };

        /// <summary>
        /// Latitude at which the radii were last computed. Its start value 999 is far from any
        /// latitude in radians, so the first CheckGeoid or distance call always fills RpmM and
        /// RpvM.
        /// </summary>
        static double s_dPrevMedLatR = 999.0;
        /// <summary>
        /// Recompute threshold in radians: the radii are refreshed only when the middle latitude
        /// moves further than this from s_dPrevMedLatR.
        /// </summary>
        static double MAXLATDIFF_R = 1000 * TrackingData.DegreeToRadian(M2DEG);

        //for every piece of the current poly, figure out how close to the poly we were coming and where we crossed the poly edge in the previous xx milliseconds worth of data
        //just after these function calls where are deciding to shut off the applicator or set a new rateset...
        public static DistanceAndLineSegment CalculateDistanceToEdgeChunked(LocationPoint loc, double headingR, List<Polygon> PList, int maxMs, double EdgeDistance, out string _logMessage)
        {
            // Each call advances one pass by as much as maxMs allows and returns
            // LastInterceptLine. Stages are plain ifs, so a fast call can pass through several
            // stages in sequence. The caller must keep calling with the same PList until stage 5
            // publishes; if PList shrinks mid-pass, the cursor checks reset the search and return
            // an empty result.
            _logMessage = string.Empty;

            // The offset is added to both timestamps, so it cancels and nowMs is simply the
            // elapsed milliseconds since entry.
            DateTime startTimeIt = DateTime.UtcNow + CurrentStatus.UTCOffset;
            // A pass that needs more than 60 calls is abandoned. The reset sets the stage back to
            // 0, so this same call then starts a fresh pass from its own loc and heading.
            LastInterceptCalcsThisTimeThrough++;
            if (LastInterceptCalcsThisTimeThrough > 60)
            {
                _logMessage = "LastInterceptCalcsThisTimeThrough count exceeded 60";
                InitializeDistanceAndLineSegmentCalc();
            }

            //grind away until we are out of time...

            double nowMs;

            if (LastInterceptPolygonCalculationPart == 0)
            {
                #region StartCheck
                // Stage 0 rewinds every cursor and starts a new, empty result object. The
                // published LastInterceptLine is left alone until stage 5.
                LastInterceptPolygonPointIndex = 0;
                LastInterceptRectanglePointIndex = 0;

                LastInterceptPolygonListIndex = 0;
                LastInterceptRectangleListIndex = 0;

                LastInterceptCalcsThisTimeThrough = 1;

                InnerLoopDetectionForOuterLoopChangePoly = 0;
                InnerLoopDetectionForOuterLoopChangeRectangle = 0;

                CalculatingLastInterceptPoint = loc;
                CalculatingLastInterceptHeadingR = headingR;

                CalculatingLastInterceptLine = new DistanceAndLineSegment();

                ConsideringList = new List<Polygon>();

                // Example: an EdgeDistance of 30 gives 60, which is raised to 100; an EdgeDistance
                // of 80 gives 160.
                SafeEdgeDistance = EdgeDistance * 2;
                if (SafeEdgeDistance < 100)
                    SafeEdgeDistance = 100;

                //see if our loc and heading falls within the bounds of the rectangle around the poly first
                //go clam town a 1000' ahead so we don't zero out the slope causing an infinite calculation
                CalculatingLastInterceptheadingD = TrackingData.RadianToDegree(CalculatingLastInterceptHeadingR);
                // The ahead tests in stages 1 and 2 compare this value against 0 to 360 degree
                // bands, so a negative result is wrapped once.
                if (CalculatingLastInterceptheadingD < 0)
                    CalculatingLastInterceptheadingD += 360;

                // Converts the heading (0 north, growing toward east as the ahead tests show) into
                // an angle from the longitude axis. Example: heading 0 gives π/2, heading π/2
                // gives 0, and heading π gives -π/2, which wraps to 3π/2.
                double normHeadingR = (Math.PI / 2) - CalculatingLastInterceptHeadingR;
                if (normHeadingR < 0)
                    normHeadingR = normHeadingR + (2 * Math.PI);

                // Due north or due south makes the track a line of constant longitude. A slope of
                // magnitude 1e10 makes every later |slope| > 1000000 test take the
                // constant-longitude branch, and that branch never reads the intercept set here.
                if (Math.Abs(normHeadingR - Math.PI / 2) < 0.00000001)
                {
                    CalculatingLastInterceptSlope = 10000000000;
                    CalculatingLastInterceptYintercept = -1000000000000;
                }
                else if (Math.Abs(normHeadingR - (3 * Math.PI / 2)) < 0.00000001)
                {
                    CalculatingLastInterceptSlope = -10000000000;
                    CalculatingLastInterceptYintercept = 1000000000000;
                }
                else
                {
                    (SLDouble newLat, SLDouble newLon) = TrackingData.TrackingShiftHaversine(CalculatingLastInterceptPoint.Latitude, CalculatingLastInterceptPoint.Longitude, 1000, CalculatingLastInterceptHeadingR);

                    // For other headings, a point 1000 ahead along the heading is computed and the
                    // slope is taken from the two points.
                    double slope = 0;
                    // If the shifted point keeps practically the same longitude, the division
                    // would blow up. A slope of ±1e10 is used instead, positive when headingR is
                    // below π.
                    if (Math.Abs(newLon.Value - CalculatingLastInterceptPoint.Longitude) < 1E-10)
                    {
                        if (headingR < Math.PI)
                        {
                            slope = 10E+9;
                        }
                        else
                        {
                            slope = -10E+9;
                        }
                    }
                    else
                    {
                        slope = (newLat.Value - CalculatingLastInterceptPoint.Latitude) / (newLon.Value - CalculatingLastInterceptPoint.Longitude);
                    }
                    CalculatingLastInterceptSlope = slope;
                    // The intercept fixes the line through loc. Example: loc at lat 0.8, lon -1.6
                    // with slope 2 gives 0.8 - 2 * (-1.6) = 4.0.
                    CalculatingLastInterceptYintercept = CalculatingLastInterceptPoint.Latitude - CalculatingLastInterceptSlope * CalculatingLastInterceptPoint.Longitude;
                }
                // Stage 1 can start in this same call, since the following stage checks are
                // separate ifs.
                LastInterceptPolygonCalculationPart = 1;
                #endregion
            }

            //do the FAST exclude of all polys that are not close enough
            if (LastInterceptPolygonCalculationPart == 1)
            {
                #region RectangleBoundsCheck
                // Stage 1 screens each polygon cheaply. The distance from loc to CenterPointR
                // minus MaxRadiusM is the nearest the outline can be, and only polygons within
                // SafeEdgeDistance by that bound get the line-against-rectangle test.
                nowMs = ((DateTime.UtcNow + CurrentStatus.UTCOffset) - startTimeIt).TotalMilliseconds;
                // An empty PList, or one that shrank since the cursor was set, ends the pass here
                // and returns a fresh empty result.
                if (LastInterceptRectangleListIndex >= PList.Count)
                {
                    _logMessage = "LastInterceptRectangleListIndex >= PList.Count";
                    InitializeDistanceAndLineSegmentCalc();
                    return LastInterceptLine;
                }
                // The loop header uses the static cursor, so a resumed call continues at the
                // polygon it stopped on; the time check in the header prevents starting another
                // polygon once the budget is spent.
                for (; LastInterceptRectangleListIndex < PList.Count && nowMs < maxMs; LastInterceptRectangleListIndex++)
                {
                    double polyCenterDistance = GeoutilLLDistance(PList[LastInterceptRectangleListIndex].CenterPointR.Latitude, PList[LastInterceptRectangleListIndex].CenterPointR.Longitude, CalculatingLastInterceptPoint.Latitude, CalculatingLastInterceptPoint.Longitude);
                    // Example: a centre 900 away and a MaxRadiusM of 850 give 50, which is below a
                    // SafeEdgeDistance of 100, so the rectangle is tested.
                    double WorstCaseInterceptDistance = polyCenterDistance - PList[LastInterceptRectangleListIndex].MaxRadiusM;

                    if (WorstCaseInterceptDistance < SafeEdgeDistance)//SafeEdgeDistance dependes on the edge distance
                    {
                        if (InnerLoopDetectionForOuterLoopChangeRectangle != LastInterceptRectangleListIndex)
                        {
                            InnerLoopDetectionForOuterLoopChangeRectangle = LastInterceptRectangleListIndex;
                            LastInterceptRectanglePointIndex = 0;
                        }
                        //poly should be looked at, add to the poly consider list...
                        Polygon P = PList[LastInterceptRectangleListIndex];
                        // Null polygons, inactive polygons and polygons without rectangle points
                        // are never added to ConsideringList.
                        if (P != null && P.Active && P.RectanglePoints.Count > 0)
                        {
                            nowMs = ((DateTime.UtcNow + CurrentStatus.UTCOffset) - startTimeIt).TotalMilliseconds;
                            // Pairs consecutive rectangle corners. The last corner pairs with
                            // nothing, so the closing side is tested only if RectanglePoints
                            // repeats its first corner.
                            for (; LastInterceptRectanglePointIndex < P.RectanglePoints.Count - 1 && nowMs < maxMs; LastInterceptRectanglePointIndex++)
                            {
                                //see if the line we are looking along might have intercepted the edge of the polygon 
                                //find the slope of the polygon segment that we are comparing to our flight line
                                PolygonPoint CurrentPolyPoint = new PolygonPoint();
                                // Corners are converted from degrees to radians to match the
                                // captured position.
                                CurrentPolyPoint.Location.Longitude = TrackingData.DegreeToRadian(P.RectanglePoints[LastInterceptRectanglePointIndex].Location.Longitude);
                                CurrentPolyPoint.Location.Latitude = TrackingData.DegreeToRadian(P.RectanglePoints[LastInterceptRectanglePointIndex].Location.Latitude);

                                PolygonPoint NextPolyPoint = new PolygonPoint();
                                NextPolyPoint.Location.Longitude = TrackingData.DegreeToRadian(P.RectanglePoints[LastInterceptRectanglePointIndex + 1].Location.Longitude);
                                NextPolyPoint.Location.Latitude = TrackingData.DegreeToRadian(P.RectanglePoints[LastInterceptRectanglePointIndex + 1].Location.Latitude);

                                // A side with equal longitudes divides by zero, giving an infinite
                                // slope in double arithmetic; the > 1000000 tests below then treat
                                // it as a constant-longitude side. Two identical corners give NaN,
                                // which fails the parallel test below, so that side is skipped.
                                double polySlopeR = ((NextPolyPoint.Location.Latitude - CurrentPolyPoint.Location.Latitude) / (NextPolyPoint.Location.Longitude - CurrentPolyPoint.Location.Longitude));
                                double polyYintercept = CurrentPolyPoint.Location.Latitude - polySlopeR * CurrentPolyPoint.Location.Longitude;
                                //set up so we can see if the point is backwards or forwards 
                                bool vertAdjust = false;
                                // vertAdjust records whether the side runs from the larger to the
                                // smaller coordinate, so the range test can order the endpoints.
                                // It compares longitude for a side of constant latitude and
                                // latitude for any other side.
                                if (Math.Abs(polySlopeR) < 0.000000000001)
                                    vertAdjust = CurrentPolyPoint.Location.Longitude > NextPolyPoint.Location.Longitude;
                                else
                                    vertAdjust = CurrentPolyPoint.Location.Latitude > NextPolyPoint.Location.Latitude;

                                // Sides whose slope is within 1e-6 of the track's slope are
                                // treated as parallel and skipped, which keeps the crossing
                                // formula away from a near-zero divisor.
                                if (Math.Abs(CalculatingLastInterceptSlope - polySlopeR) > .000001)
                                {
                                    //check for poly with a vertical edge
                                    double newLon, newLat;
                                    // A track slope above 1e6 means the track keeps its longitude,
                                    // so the crossing lies at the captured longitude and its
                                    // latitude comes from the side's line.
                                    if (Math.Abs(CalculatingLastInterceptSlope) > 1000000)//the flight line is horizontal, so just figure out the intersect...
                                    {
                                        newLon = CalculatingLastInterceptPoint.Longitude;
                                        newLat = polySlopeR * newLon + polyYintercept;
                                    }
                                    else if (Math.Abs(polySlopeR) > 1000000)//poly is a horizontal line so just figure out the intersect
                                    {
                                        newLon = CurrentPolyPoint.Location.Longitude;
                                        newLat = CalculatingLastInterceptSlope * newLon + CalculatingLastInterceptYintercept;
                                    }
                                    else//figure out the crossing point
                                    {
                                        // Setting slope * lon + b equal to polySlope * lon + polyB
                                        // gives lon = (b - polyB) / (polySlope - slope). Example:
                                        // track lat = 2 lon + 1 and side lat = -lon + 4 meet at
                                        // lon (1 - 4) / (-1 - 2) = 1, lat 3.
                                        newLon = (CalculatingLastInterceptYintercept - polyYintercept) / (polySlopeR - CalculatingLastInterceptSlope);
                                        newLat = CalculatingLastInterceptSlope * newLon + CalculatingLastInterceptYintercept;
                                    }

                                    //falls within our rectangle and in front of us
                                    if (((CalculatingLastInterceptheadingD > 1 && CalculatingLastInterceptheadingD < 179 && newLon >= CalculatingLastInterceptPoint.Longitude) ||
                                       (CalculatingLastInterceptheadingD > 181 && CalculatingLastInterceptheadingD < 359 && newLon <= CalculatingLastInterceptPoint.Longitude) ||
                                       ((CalculatingLastInterceptheadingD >= 179 && CalculatingLastInterceptheadingD <= 181) && newLat <= CalculatingLastInterceptPoint.Latitude) ||
                                       ((CalculatingLastInterceptheadingD >= 359 || CalculatingLastInterceptheadingD <= 1) && newLat >= CalculatingLastInterceptPoint.Latitude)))
                                    {
                                        // Only crossings ahead reach here. Between 1 and 179
                                        // degrees the crossing's longitude must not be below the
                                        // captured one, and between 181 and 359 it must not be
                                        // above it. Within a degree of south or north, latitude is
                                        // compared instead. Example: heading 90 with a crossing at
                                        // a smaller longitude is behind and dropped.
                                        bool withinSegment = false;
                                        // The crossing lies on the infinite line through the side,
                                        // so it is kept only if it falls between the corners.
                                        // Longitude is compared for a side of constant latitude
                                        // and latitude otherwise. The endpoints are inclusive, so
                                        // a crossing exactly at a corner counts.
                                        if (Math.Abs(polySlopeR) < 0.000000000001)
                                        {
                                            if (vertAdjust)// it's going backwards so do not consider the longitude of the first point
                                            {
                                                if (NextPolyPoint.Location.Longitude <= newLon && newLon <= CurrentPolyPoint.Location.Longitude)
                                                    withinSegment = true;
                                            }
                                            else
                                            {
                                                if (CurrentPolyPoint.Location.Longitude <= newLon && newLon <= NextPolyPoint.Location.Longitude)
                                                    withinSegment = true;
                                            }
                                        }
                                        else
                                        {
                                            if (vertAdjust)// it's going backwards so do not consider the latitude of the first point
                                            {
                                                if (NextPolyPoint.Location.Latitude <= newLat && newLat <= CurrentPolyPoint.Location.Latitude)
                                                    withinSegment = true;
                                            }
                                            else
                                            {
                                                if (CurrentPolyPoint.Location.Latitude <= newLat && newLat <= NextPolyPoint.Location.Latitude)
                                                    withinSegment = true;
                                            }
                                        }

                                        // One crossing is enough to keep a polygon. The point
                                        // cursor jumps to the end, and the break skips the
                                        // header's increment, so the check after the loop sees
                                        // this polygon as finished and a resumed call cannot add
                                        // it twice.
                                        if (withinSegment)//keep track of these polys...
                                        {
                                            ConsideringList.Add(P);
                                            LastInterceptRectanglePointIndex = P.RectanglePoints.Count - 1;//skipping the rest is OK for these kinds of calcs...
                                            break;
                                        }

                                    }

                                }
                                // On timeout the cursor is advanced by hand, because break skips
                                // the header's increment; without this the next call would test
                                // the same side again.
                                nowMs = ((DateTime.UtcNow + CurrentStatus.UTCOffset) - startTimeIt).TotalMilliseconds;
                                if (nowMs > maxMs)
                                {
                                    LastInterceptRectanglePointIndex++;
                                    break; //time is up
                                }
                            }
                        }
                        // Only the last polygon moves the pass to stage 2, and only once all its
                        // sides are done. A timeout in the middle of the last polygon keeps the
                        // pass in stage 1.
                        if (LastInterceptRectangleListIndex == PList.Count - 1)
                        {
                            if (P != null && P.Active && P.RectanglePoints.Count > 0)
                            {
                                if (LastInterceptRectanglePointIndex >= P.RectanglePoints.Count - 1)
                                {
                                    LastInterceptPolygonCalculationPart = 2; //go on to next stage
                                }
                            }
                            else//move on as it's not an active poly with real points
                                LastInterceptPolygonCalculationPart = 2;
                        }
                        else if (LastInterceptRectangleListIndex > PList.Count - 1)
                        {
                            _logMessage = "LastInterceptRectangleListIndex > PList.Count - 1 {1}";
                            InitializeDistanceAndLineSegmentCalc();
                            return LastInterceptLine;
                        }

                        // This break also skips the list increment. The next call resumes on the
                        // same polygon with its saved point cursor and, if that cursor is already
                        // at the end, simply moves on.
                        nowMs = ((DateTime.UtcNow + CurrentStatus.UTCOffset) - startTimeIt).TotalMilliseconds;
                        if (nowMs > maxMs)
                        {
                            break; //time is up
                        }
                    }
                    else
                    {
                        // A polygon that is too far away gets no line test. If it is the last one,
                        // the pass still moves on.
                        if (LastInterceptRectangleListIndex == PList.Count - 1)
                        {
                            LastInterceptPolygonCalculationPart = 2; //go on to next stage
                        }
                        else if (LastInterceptRectangleListIndex > PList.Count - 1)
                        {
                            _logMessage = "LastInterceptRectangleListIndex > PList.Count - 1 {2}";
                            InitializeDistanceAndLineSegmentCalc();
                            return LastInterceptLine;
                        }
                        nowMs = ((DateTime.UtcNow + CurrentStatus.UTCOffset) - startTimeIt).TotalMilliseconds;
                        if (nowMs > maxMs)
                        {
                            break; //time is up
                        }
                    }
                }
                #endregion
            }

            //do the slow actual calc for the left over list (if any)
            if (LastInterceptPolygonCalculationPart == 2)
            {
                #region ListCalcIntercept
                // With no candidates no crossing is possible, so stages 3 and 4 are skipped and
                // stage 5 publishes a result with Intercept false in this same call.
                if (ConsideringList.Count == 0)
                {
                    LastInterceptPolygonCalculationPart = 5; //go on to next stage
                }
                else
                {
                    nowMs = ((DateTime.UtcNow + CurrentStatus.UTCOffset) - startTimeIt).TotalMilliseconds;
                    // A ConsideringList shorter than the cursor ends the pass with an empty
                    // result.
                    if (LastInterceptPolygonListIndex >= ConsideringList.Count)
                    {
                        _logMessage = "LastInterceptPolygonListIndex >= ConsideringList.Count";
                        InitializeDistanceAndLineSegmentCalc();
                        return LastInterceptLine;
                    }

                    // Stage 2 repeats the crossing, ahead and range tests of stage 1 on each
                    // candidate's real PolygonPoints, and keeps the nearest crossing over all
                    // candidates.
                    for (; LastInterceptPolygonListIndex < ConsideringList.Count && nowMs < maxMs; LastInterceptPolygonListIndex++)
                    {
                        if (InnerLoopDetectionForOuterLoopChangePoly != LastInterceptPolygonListIndex)
                        {
                            InnerLoopDetectionForOuterLoopChangePoly = LastInterceptPolygonListIndex;
                            LastInterceptPolygonPointIndex = 0;
                        }
                        Polygon P = ConsideringList[LastInterceptPolygonListIndex];
                        if (P != null && P.Active && P.PolygonPoints.Count > 0)
                        {
                            nowMs = ((DateTime.UtcNow + CurrentStatus.UTCOffset) - startTimeIt).TotalMilliseconds;
                            // As with the rectangles, the closing edge is tested only if
                            // PolygonPoints repeats its first point, and edges follow list order
                            // rather than Index.
                            for (; LastInterceptPolygonPointIndex < P.PolygonPoints.Count - 1 && nowMs < maxMs; LastInterceptPolygonPointIndex++)
                            {
                                //see if the line we are looking along might have intercepted the edge of the polygon 
                                //find the slope of the polygon segment that we are comparing to our flight line
                                PolygonPoint CurrentPolyPoint = new PolygonPoint();
                                CurrentPolyPoint.Location.Longitude = TrackingData.DegreeToRadian(P.PolygonPoints[LastInterceptPolygonPointIndex].Location.Longitude);
                                CurrentPolyPoint.Location.Latitude = TrackingData.DegreeToRadian(P.PolygonPoints[LastInterceptPolygonPointIndex].Location.Latitude);

                                PolygonPoint NextPolyPoint = new PolygonPoint();
                                NextPolyPoint.Location.Longitude = TrackingData.DegreeToRadian(P.PolygonPoints[LastInterceptPolygonPointIndex + 1].Location.Longitude);
                                NextPolyPoint.Location.Latitude = TrackingData.DegreeToRadian(P.PolygonPoints[LastInterceptPolygonPointIndex + 1].Location.Latitude);

                                double polySlopeR = ((NextPolyPoint.Location.Latitude - CurrentPolyPoint.Location.Latitude) / (NextPolyPoint.Location.Longitude - CurrentPolyPoint.Location.Longitude));
                                double polyYintercept = CurrentPolyPoint.Location.Latitude - polySlopeR * CurrentPolyPoint.Location.Longitude;
                                //set up so we can see if the point is backwards or forwards 
                                bool vertAdjust = false;
                                if (Math.Abs(polySlopeR) < 0.000000000001)
                                    vertAdjust = CurrentPolyPoint.Location.Longitude > NextPolyPoint.Location.Longitude;
                                else
                                    vertAdjust = CurrentPolyPoint.Location.Latitude > NextPolyPoint.Location.Latitude;

                                if (Math.Abs(CalculatingLastInterceptSlope - polySlopeR) > .000001)
                                {
                                    //check for poly with a vertical edge
                                    double newLon, newLat;
                                    if (Math.Abs(CalculatingLastInterceptSlope) > 1000000)//the flight line is horizontal, so just figure out the intersect...
                                    {
                                        newLon = CalculatingLastInterceptPoint.Longitude;
                                        newLat = polySlopeR * newLon + polyYintercept;
                                    }
                                    else if (Math.Abs(polySlopeR) > 1000000)//poly is a horizontal line so just figure out the intersect
                                    {
                                        newLon = CurrentPolyPoint.Location.Longitude;
                                        newLat = CalculatingLastInterceptSlope * newLon + CalculatingLastInterceptYintercept;
                                    }
                                    else//figure out the crossing point
                                    {
                                        newLon = (CalculatingLastInterceptYintercept - polyYintercept) / (polySlopeR - CalculatingLastInterceptSlope);
                                        newLat = CalculatingLastInterceptSlope * newLon + CalculatingLastInterceptYintercept;
                                    }

                                    //falls within our rectangle and in front of us
                                    if (((CalculatingLastInterceptheadingD > 1 && CalculatingLastInterceptheadingD < 179 && newLon >= CalculatingLastInterceptPoint.Longitude) ||
                                       (CalculatingLastInterceptheadingD > 181 && CalculatingLastInterceptheadingD < 359 && newLon <= CalculatingLastInterceptPoint.Longitude) ||
                                       ((CalculatingLastInterceptheadingD >= 179 && CalculatingLastInterceptheadingD <= 181) && newLat <= CalculatingLastInterceptPoint.Latitude) ||
                                       ((CalculatingLastInterceptheadingD >= 359 || CalculatingLastInterceptheadingD <= 1) && newLat >= CalculatingLastInterceptPoint.Latitude)))
                                    {
                                        bool withinSegment = false;
                                        if (Math.Abs(polySlopeR) < 0.000000000001)
                                        {
                                            if (vertAdjust)// it's going backwards so do not consider the longitude of the first point
                                            {
                                                if (NextPolyPoint.Location.Longitude <= newLon && newLon <= CurrentPolyPoint.Location.Longitude)
                                                    withinSegment = true;
                                            }
                                            else
                                            {
                                                if (CurrentPolyPoint.Location.Longitude <= newLon && newLon <= NextPolyPoint.Location.Longitude)
                                                    withinSegment = true;
                                            }
                                        }
                                        else
                                        {
                                            if (vertAdjust)// it's going backwards so do not consider the latitude of the first point
                                            {
                                                if (NextPolyPoint.Location.Latitude <= newLat && newLat <= CurrentPolyPoint.Location.Latitude)
                                                    withinSegment = true;
                                            }
                                            else
                                            {
                                                if (CurrentPolyPoint.Location.Latitude <= newLat && newLat <= NextPolyPoint.Location.Latitude)
                                                    withinSegment = true;
                                            }
                                        }

                                        if (withinSegment)//see if this intercept was shorter than any recorded in this function call...
                                        {
                                            // Distance from the captured position to the crossing,
                                            // both in radians, in the units of the table radii.
                                            double distance = GeoutilLLDistance(CalculatingLastInterceptPoint.Latitude, CalculatingLastInterceptPoint.Longitude, newLat, newLon);
                                            // Only a strictly smaller distance replaces the
                                            // record, so of two crossings at the same distance the
                                            // first one found is kept.
                                            if (distance < CalculatingLastInterceptLine.InterceptDistance.Value)
                                            {
                                                CalculatingLastInterceptLine.InterceptDistance.Value = distance;
                                                CalculatingLastInterceptLine.Intercept = true;
                                                // The segment endpoints keep the radian coordinates
                                                // of the temporary points, while InterceptPoint is
                                                // converted back to degrees, so the two are in
                                                // different units.
                                                CalculatingLastInterceptLine.InterceptSegmentP1 = CurrentPolyPoint.Location;
                                                CalculatingLastInterceptLine.InterceptSegmentP2 = NextPolyPoint.Location;
                                                CalculatingLastInterceptLine.InterceptPoint = new LocationPoint(TrackingData.RadianToDegree(newLat), TrackingData.RadianToDegree(newLon));
                                            }
                                        }
                                    }

                                }
                                // Same manual advance on timeout as in stage 1, so no edge is
                                // tested twice.
                                nowMs = ((DateTime.UtcNow + CurrentStatus.UTCOffset) - startTimeIt).TotalMilliseconds;
                                if (nowMs > maxMs)
                                {
                                    LastInterceptPolygonPointIndex++;
                                    break; //time is up
                                }
                            }
                        }
                        // Stage 3 starts only after the last candidate's final edge, so a partly
                        // checked polygon keeps the pass in stage 2.
                        if (LastInterceptPolygonListIndex == ConsideringList.Count - 1)
                        {
                            if (P != null && P.Active && P.PolygonPoints.Count > 0)
                            {
                                if (LastInterceptPolygonPointIndex >= P.PolygonPoints.Count - 1)
                                {
                                    LastInterceptPolygonCalculationPart = 3; //go on to next stage
                                }
                            }
                            else//move on as it's not an active poly with real points
                                LastInterceptPolygonCalculationPart = 3;
                        }
                        else if (LastInterceptPolygonListIndex > ConsideringList.Count - 1)
                        {
                            _logMessage = "LastInterceptPolygonListIndex > ConsideringList.Count - 1 {1}";
                            InitializeDistanceAndLineSegmentCalc();
                            return LastInterceptLine;
                        }

                        nowMs = ((DateTime.UtcNow + CurrentStatus.UTCOffset) - startTimeIt).TotalMilliseconds;
                        if (nowMs > maxMs)
                        {
                            break; //time is up
                        }
                    }
                }
                #endregion
            }

            //calculate the ahead point in the ahead loop...
            nowMs = ((DateTime.UtcNow + CurrentStatus.UTCOffset) - startTimeIt).TotalMilliseconds;
            // Stages 3 and 4 start only while time remains, so a call that used up its budget
            // earlier leaves them for the next call.
            if (LastInterceptPolygonCalculationPart == 3 && nowMs < maxMs)
            {
                #region CalculateAheadPoint
                // InterceptPoint stays null when stage 2 found no crossing ahead; the pass then
                // goes straight to stage 5 with Intercept false.
                if (CalculatingLastInterceptLine.InterceptPoint != null && ConsideringList != null)
                {
                    (SLDouble newLat, SLDouble newLon) = TrackingData.TrackingShiftHaversine(TrackingData.DegreeToRadian(CalculatingLastInterceptLine.InterceptPoint.Latitude), TrackingData.DegreeToRadian(CalculatingLastInterceptLine.InterceptPoint.Longitude), 1, CalculatingLastInterceptHeadingR);
                    CalculatingLastInterceptLine.AheadPoint = new LocationPoint(newLat.Value, newLon.Value);

                    //now figure out the poly we are post-intercepting onto (pPLocn on left hand side of edge??)
                    LastInterceptPolygonPointIndex = 0;
                    LastInterceptPolygonListIndex = 0;
                    InnerLoopDetectionForOuterLoopChangePoly = 0;

                    LastInterceptPolygonCalculationPart = 4; //go on to next stage

                    LastInterceptInside = 0;
                    LastInterceptOddNodes = false;
                }
                else//nothing intercepted so just record?? inPoly and go on...
                {
                    LastInterceptPolygonCalculationPart = 5; //go on to next stage
                }
                #endregion
            }

            nowMs = ((DateTime.UtcNow + CurrentStatus.UTCOffset) - startTimeIt).TotalMilliseconds;
            // Stage 4 finds which polygon, if any, lies just past the crossing. Only polygons in
            // ConsideringList are tested. Unlike CalculateInsidePoly, the polygon kept is the last
            // odd inclusion in list order, not the smallest by area.
            if (LastInterceptPolygonCalculationPart == 4 && nowMs < maxMs)
            {
                #region CalculatePostInterceptPoly
                //calculate post intercept poly
                nowMs = ((DateTime.UtcNow + CurrentStatus.UTCOffset) - startTimeIt).TotalMilliseconds;

                // A ConsideringList shorter than the cursor ends the pass with an empty result.
                if (LastInterceptPolygonListIndex >= ConsideringList.Count)
                {
                    _logMessage = "LastInterceptPolygonListIndex >= ConsideringList.Count";
                    InitializeDistanceAndLineSegmentCalc();
                    return LastInterceptLine;
                }

                // Stage 4 runs an even-odd test on each candidate polygon against
                // the ahead point. It uses the same crossing rule as
                // CalculateInsidePoly.
                for (; LastInterceptPolygonListIndex < ConsideringList.Count && nowMs < maxMs; LastInterceptPolygonListIndex++)
                {
                    // Parity is reset only when moving to a new polygon. A
                    // call that resumes mid-polygon keeps its partial parity.
                    if (InnerLoopDetectionForOuterLoopChangePoly != LastInterceptPolygonListIndex)
                    {
                        InnerLoopDetectionForOuterLoopChangePoly = LastInterceptPolygonListIndex;
                        LastInterceptPolygonPointIndex = 0;
                        LastInterceptOddNodes = false;
                    }

                    Polygon P = ConsideringList[LastInterceptPolygonListIndex];
                    if (P != null && P.Active && P.PolygonPoints.Count > 0)
                    {
                        nowMs = ((DateTime.UtcNow + CurrentStatus.UTCOffset) - startTimeIt).TotalMilliseconds;
                        for (; LastInterceptPolygonPointIndex < P.PolygonPoints.Count - 1 && nowMs < maxMs; LastInterceptPolygonPointIndex++)
                        {
                            // This uses the same half-open latitude rule as CalculateInsidePoly,
                            // so a vertex on the ray counts once and edges of constant latitude
                            // are never divided by.
                            if ((TrackingData.DegreeToRadian(P.PolygonPoints[LastInterceptPolygonPointIndex].Location.Latitude) < CalculatingLastInterceptLine.AheadPoint.Latitude && TrackingData.DegreeToRadian(P.PolygonPoints[LastInterceptPolygonPointIndex + 1].Location.Latitude) >= CalculatingLastInterceptLine.AheadPoint.Latitude) || (TrackingData.DegreeToRadian(P.PolygonPoints[LastInterceptPolygonPointIndex + 1].Location.Latitude) < CalculatingLastInterceptLine.AheadPoint.Latitude && TrackingData.DegreeToRadian(P.PolygonPoints[LastInterceptPolygonPointIndex].Location.Latitude) >= CalculatingLastInterceptLine.AheadPoint.Latitude))
                            {
                                double newLon = (TrackingData.DegreeToRadian(P.PolygonPoints[LastInterceptPolygonPointIndex].Location.Longitude) + (CalculatingLastInterceptLine.AheadPoint.Latitude - TrackingData.DegreeToRadian(P.PolygonPoints[LastInterceptPolygonPointIndex].Location.Latitude)) / (TrackingData.DegreeToRadian(P.PolygonPoints[LastInterceptPolygonPointIndex + 1].Location.Latitude) - TrackingData.DegreeToRadian(P.PolygonPoints[LastInterceptPolygonPointIndex].Location.Latitude)) * (TrackingData.DegreeToRadian(P.PolygonPoints[LastInterceptPolygonPointIndex + 1].Location.Longitude) - TrackingData.DegreeToRadian(P.PolygonPoints[LastInterceptPolygonPointIndex].Location.Longitude)));

                                // Only crossings at smaller longitudes flip parity, so the ray
                                // from the ahead point runs westward.
                                if (newLon < CalculatingLastInterceptLine.AheadPoint.Longitude)
                                {
                                    LastInterceptOddNodes = !LastInterceptOddNodes;
                                }

                            }
                            // The last edge of this polygon is done, so its parity is final. An
                            // odd result on an inclusion adds one and records the polygon. An odd
                            // result on an exclusion subtracts one. The count stays between 0 and 1.
                            if (LastInterceptPolygonPointIndex == P.PolygonPoints.Count - 2)
                            {
                                if (LastInterceptOddNodes)
                                {
                                    if (P.PolygonType == E_PolygonType.Inclusion)
                                    {
                                        LastInterceptInside++;
                                        if (LastInterceptInside > 1)
                                            LastInterceptInside = 1;
                                        // Each odd inclusion overwrites this, so the last such
                                        // polygon in ConsideringList order wins.
                                        CalculatingLastInterceptLine.PostInterceptPoly = P;
                                    }
                                    else
                                    {
                                        LastInterceptInside--;
                                        if (LastInterceptInside < 0)
                                            LastInterceptInside = 0;
                                    }
                                }
                            }
                            nowMs = ((DateTime.UtcNow + CurrentStatus.UTCOffset) - startTimeIt).TotalMilliseconds;
                            if (nowMs > maxMs)
                            {
                                // Advancing here also keeps a resumed call from running the
                                // final-edge check on this polygon a second time, which would
                                // count it twice.
                                LastInterceptPolygonPointIndex++;
                                break; //time is up
                            }
                        }
                    }
                    // The pass moves to stage 5 only after the last candidate's final edge.
                    if (LastInterceptPolygonListIndex == ConsideringList.Count - 1)
                    {
                        if (P != null && P.Active && P.PolygonPoints.Count > 0)
                        {
                            if (LastInterceptPolygonPointIndex >= P.PolygonPoints.Count - 1)
                            {
                                LastInterceptPolygonCalculationPart = 5; //go on to next stage
                                // As in CalculateInsidePoly, this count is clamped.
                                // PostInterceptPoly is kept only when the net count is exactly 1.
                                if (LastInterceptInside != 1)
                                    CalculatingLastInterceptLine.PostInterceptPoly = null;
                            }
                        }
                        else//move on as it's not an active poly with real points
                        {
                            LastInterceptPolygonCalculationPart = 5; //go on to next stage
                            if (LastInterceptInside != 1)
                                CalculatingLastInterceptLine.PostInterceptPoly = null;
                        }

                    }
                    else if (LastInterceptPolygonListIndex > ConsideringList.Count - 1)
                    {
                        _logMessage = "LastInterceptPolygonListIndex > ConsideringList.Count - 1 {2}";
                        InitializeDistanceAndLineSegmentCalc();
                        return LastInterceptLine;
                    }

                    nowMs = ((DateTime.UtcNow + CurrentStatus.UTCOffset) - startTimeIt).TotalMilliseconds;
                    if (nowMs > maxMs)
                    {
                        break; //time is up
                    }
                }
                #endregion
            }

            // Stage 5 records how many calls the pass took, adds that count to the rolling
            // average, and rewinds to stage 0 so the next call starts a new pass from its own
            // inputs. The finished result object is swapped into LastInterceptLine in one
            // assignment. Stage 0 later creates a new object, so a result a caller already holds
            // is not changed afterwards.
            if (LastInterceptPolygonCalculationPart == 5)
            {
                LastInterceptCalcsFinalTimesThrough = LastInterceptCalcsThisTimeThrough;
                UpdateTestDouble(LastInterceptCalcsFinalTimesThrough);
                LastInterceptPolygonCalculationPart = 0;

                //now copy the results to the public global variable...
                LastInterceptLine = CalculatingLastInterceptLine;
            }

            // The value returned lags the call by as many calls as the current pass still needs.
            return LastInterceptLine;
        }
        /// <summary>
        /// Interpolates both radii for latitude dLatR: the whole degree picks row i, the fraction
        /// moves linearly toward row i+1, and dAltM is added to both. Example: 45.25 degrees uses
        /// row 45 plus a quarter of the step to row 46. Latitudes below 0 or at 90 and above fall
        /// back to row 40, but the fraction computed beforehand still applies: -33.5 degrees gives
        /// i -34 and fraction 0.5, so the result lies halfway between rows 40 and 41.
        /// </summary>
        private static void GeoutilGeoidRadii(double dLatR, double dAltM)
        {
            int i;
            double dFrac, d1;
            double dDegR;

            dDegR = TrackingData.RadianToDegree(dLatR);
            i = (int)Math.Floor(dDegR);
            dFrac = dDegR - i;
            if (i < 0 || i >= 90)
            {
                i = 40;
            }
            d1 = GeoidTable[i + 1].m_lRpvM - GeoidTable[i].m_lRpvM;
            RpvM = GeoidTable[i].m_lRpvM + dFrac * d1 + dAltM;

            d1 = GeoidTable[i + 1].m_lRpmM - GeoidTable[i].m_lRpmM;
            RpmM = GeoidTable[i].m_lRpmM + dFrac * d1 + dAltM;
        }

        /// <summary>
        /// Public way to refresh the cached radii for a latitude in radians. It does nothing while
        /// the latitude is within MAXLATDIFF_R of the last one used; GeoutilLLDistance makes the
        /// same check on its own.
        /// </summary>
        public static void CheckGeoid(double dLat1R)
        {
            if (Math.Abs(dLat1R - s_dPrevMedLatR) > MAXLATDIFF_R)
            {
                GeoutilGeoidRadii(dLat1R, 0.0);
                s_dPrevMedLatR = dLat1R;
            }
        }

        /// <summary>
        /// Flat approximation of the distance between two radian positions. The latitude difference
        /// is scaled by RpmM, and the longitude difference by RpvM times the cosine of the middle
        /// latitude; the two are then combined by Pythagoras. Example: equal longitudes and
        /// latitudes 0.0001 apart give 0.0001 * RpmM. The longitude difference is used as is, with
        /// no wrapping at ±π.
        /// </summary>
        private static double GeoutilLLDistance(double dLat1R, double dLon1R, double dLat2R, double dLon2R)
        {
            double dLatM, dLonM;
            double dLatMedR;
            double dDist;

            dLatMedR = (dLat1R + dLat2R) / 2.0;

            // The radii depend on the middle latitude, so they are refreshed once it moves past
            // the threshold. This writes the shared statics RpmM, RpvM and s_dPrevMedLatR.
            if (Math.Abs(dLatMedR - s_dPrevMedLatR) > MAXLATDIFF_R)
            {
                GeoutilGeoidRadii(dLatMedR, 0.0);
                s_dPrevMedLatR = dLatMedR;
            }
            dLatM = (dLat2R - dLat1R) * RpmM;
            dLonM = (dLon2R - dLon1R) * Math.Cos(dLatMedR) * RpvM;

            dDist = (double)Math.Sqrt(dLatM * dLatM + dLonM * dLonM);

            return dDist;
        }
    }
}
