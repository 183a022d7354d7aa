/*
 * Models a field boundary and the geometry derived from it. SetPolygonPoints is the only way to
 * replace the vertex list, and with three or more vertices it also computes the area, a closed
 * bounding rectangle, a bounding radius and a centre point. SphericalUtil supplies the area by
 * summing signed triangles that each edge forms with the pole. Each PolygonPoint carries its
 * location and links back to its Polygon. The SLDouble properties hold per-polygon speed, gate
 * edge and rate settings, and none of them is mapped for storage.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    [Serializable]
    public class Polygon : BaseObjectNonActive
    {
        public int Index { get; set; }

        [StringLength(256)]
        public string Name { get; set; }

        public E_PolygonType PolygonType { get; set; }

        /// <summary>
        /// Stores the caller's list itself rather than a copy. With fewer than three points, only
        /// PolygonPoints changes, and the area, rectangle, radius and centre keep their previous
        /// values.
        /// </summary>
        public void SetPolygonPoints(List<PolygonPoint> PP)
        {
            PolygonPoints = PP;
            if (PP.Count >= 3)
            {
                // Runs with the first vertex's latitude in radians, before Polygons.RpvM is read
                // as the radius for the area.
                Fentenor.Model.Polygons.CheckGeoid(TrackingData.DegreeToRadian(PP[0].Location.Latitude));
                // The result is never negative, because ComputeSignedAreaHA returns an absolute
                // value whatever the winding.
                PolyArea.Value = Model.SphericalUtil.ComputeSignedAreaHA(PP, Model.Polygons.RpvM);

                //generate 5 points for rectangular buffer
                double East;
                double North;

                // Sentinels start at the opposite extremes, so the first vertex sets all four
                // bounds; double.MinValue is the most negative double.
                double bottomLat = double.MaxValue;
                double topLat = double.MinValue;
                double leftLong = double.MaxValue;
                double rightLong = double.MinValue;

                foreach (PolygonPoint pnt in PP)
                {
                    if (pnt.Location.Latitude > topLat)
                    {
                        topLat = pnt.Location.Latitude;
                    }
                    if (pnt.Location.Latitude < bottomLat)
                    {
                        bottomLat = pnt.Location.Latitude;
                    }
                    if (pnt.Location.Longitude > rightLong)
                    {
                        rightLong = pnt.Location.Longitude;
                    }
                    if (pnt.Location.Longitude < leftLong)
                    {
                        leftLong = pnt.Location.Longitude;
                    }
                }


                // A new list is built on every call: bottom-left, bottom-right, top-right,
                // top-left, then bottom-left again to close the ring. The corners stay in degrees.
                RectanglePoints = new List<PolygonPoint>();

                var newPoint = new PolygonPoint();
                newPoint.Location = new LocationPoint(bottomLat, leftLong);

                RectanglePoints.Add(newPoint);

                newPoint = new PolygonPoint();
                newPoint.Location = new LocationPoint(bottomLat, rightLong);
                RectanglePoints.Add(newPoint);

                newPoint = new PolygonPoint();
                newPoint.Location = new LocationPoint(topLat, rightLong);
                RectanglePoints.Add(newPoint);

                newPoint = new PolygonPoint();
                newPoint.Location = new LocationPoint(topLat, leftLong);
                RectanglePoints.Add(newPoint);

                newPoint = new PolygonPoint();
                newPoint.Location = new LocationPoint(bottomLat, leftLong);
                RectanglePoints.Add(newPoint);


                // Extents of the bounding box, with every corner passed in radians: East spans the
                // box corners and North spans the bottom to top latitude.
                East = TrackingData.CalculateDistanceEastFromLongsHaversine(TrackingData.DegreeToRadian(bottomLat), TrackingData.DegreeToRadian(leftLong),
                                                                                 TrackingData.DegreeToRadian(topLat), TrackingData.DegreeToRadian(rightLong));

                North = TrackingData.CalculateDistanceNorthFromLatsHaversine(TrackingData.DegreeToRadian(bottomLat), TrackingData.DegreeToRadian(topLat));

                // Half the box diagonal, so every vertex lies within this distance of the box
                // centre. For example, East 300 and North 400 give sqrt(150² + 200²) = 250.
                MaxRadiusM = Math.Sqrt(Math.Pow((East / 2.0), 2) + Math.Pow((North / 2.0), 2));

                // Midpoint of the latitude and longitude bounds, stored in radians, unlike the
                // vertices. For example, latitudes 10 and 20 give 15°, about 0.2618 rad.
                CenterPointR = new LocationPoint(TrackingData.DegreeToRadian((topLat + bottomLat) / 2.0), TrackingData.DegreeToRadian((rightLong + leftLong) / 2.0));
            }

        }

        public Guid ApplicationDataId { get; set; }
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Ignore, IsReference = true)]
        public ApplicationData ApplicationData { get; set; }

        /// <summary>
        /// The private setter leaves SetPolygonPoints as the only writer, which keeps the derived
        /// values in step with the points.
        /// </summary>
        public List<PolygonPoint> PolygonPoints { get; private set; } = new List<PolygonPoint>();

        [NotMapped]
        public List<PolygonPoint> RectanglePoints { get; private set; } = new List<PolygonPoint>();

        [NotMapped]
        public double MaxRadiusM { get; private set; } = 0;

        /// <summary>
        /// Mapped for storage, unlike RectanglePoints and MaxRadiusM, and holds radians.
        /// </summary>
        public LocationPoint CenterPointR { get; private set; } = new LocationPoint();
        /// <summary>
        /// Value is overwritten by SetPolygonPoints whenever three or more points are set.
        /// </summary>
        [NotMapped]
        public SLDouble PolyArea { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_PolygonArea"], 0, E_ValueUnitTypes.Area, E_ValueLimitType.None, E_ValueLimitType.None, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.Decimal_3);
        [NotMapped]
        public double InPolyLiquidRateMetric { get; set; }

        [NotMapped]
        public double InPolyDryRateMetric { get; set; }

        public bool Active { get; set; } = true;

        //Speed and Gate Edge Properties  (Not Saved)
        [NotMapped]
        public SLDouble BaseSpeed { get; set; } = new SLDouble(TranslationSource.Instance["FlightDisplay_Text_BaseSpeed"], 225.30815999903328, E_ValueUnitTypes.AREARATESPEED, E_ValueLimitType.ExcludeLess, E_ValueLimitType.ExcludeGreater, 32.1868799998619, 321.868799998619, 5, E_FormatSpecifiers.E2, 20, 200, 5, E_FormatSpecifiers.E2);

        [NotMapped]
        public SLDouble EverySpeed { get; set; } = new SLDouble(TranslationSource.Instance["FlightDisplay_Text_EverySpeed"], 14.08175999993958, E_ValueUnitTypes.AREARATESPEED, E_ValueLimitType.ExcludeLess, E_ValueLimitType.ExcludeGreater, 3.21868799998619, 112.65407999951664, .1, E_FormatSpecifiers.E2, 2, 70, .1, E_FormatSpecifiers.E2);

        /// <summary>
        /// A public field rather than a property, defaulting to 24.
        /// </summary>
        [NotMapped]
        public int GateLevelThirtySecond = 24;

        [NotMapped]
        public SLDouble GateEdgeOnLeadTime { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_EdgeOnLeadTime"], 850, E_ValueUnitTypes.SECONDS, E_ValueLimitType.ExcludeLess, E_ValueLimitType.IncludeGreater, 0, 100000, 1, E_FormatSpecifiers.Decimal_1); //Seconds

        [NotMapped]
        public SLDouble GateEdgeOffLeadTime { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_EdgeOffLeadTime"], 350, E_ValueUnitTypes.SECONDS, E_ValueLimitType.ExcludeLess, E_ValueLimitType.IncludeGreater, 0, 100000, 1, E_FormatSpecifiers.Decimal_1);

        [NotMapped]
        public SLDouble ProfileApplicationRate = new SLDouble(TranslationSource.Instance["Application_Name_ProfileAppRate"], 10, E_ValueUnitTypes.AREARATE, E_ValueLimitType.IncludeGreater, E_ValueLimitType.ExcludeLess, 0, (1000), .5, E_FormatSpecifiers.Decimal_4, 0, 1000, .5, E_FormatSpecifiers.Decimal_4); //Gallons per Acre, Litres Per Hectare
    }

    public static class SphericalUtil
    {
        /// <summary>
        /// Degrees to radians, so 90 becomes π/2.
        /// </summary>
        private static double ToRadians(double input)
        {
            return input / 180 * Math.PI;
        }

        /// <summary>
        /// Fewer than three points gives 0. Starting prev at the last point closes the ring, so the
        /// caller need not repeat the first point. If it does, that zero-length edge adds 0,
        /// because the sine term is 0 and 1 + t stays positive.
        /// </summary>
        public static double ComputeSignedAreaHA(List<PolygonPoint> path, double radius)
        {
            int size = path.Count;
            if (size < 3)
            {
                return 0.0f;
            }
            double total = 0.0f;

            PolygonPoint prev = path[size - 1];
            // Tangent of half the colatitude, which is 1 at the equator and 0 at the north pole,
            // and is never negative for latitudes from -90 to 90.
            double prevTanLat = Math.Tan((Math.PI / 2 - ToRadians(prev.Location.Latitude)) / 2);
            double prevLng = ToRadians(prev.Location.Longitude);

            foreach (PolygonPoint point in path)
            {
                double tanLat = Math.Tan((Math.PI / 2 - ToRadians(point.Location.Latitude)) / 2);
                double lng = ToRadians(point.Location.Longitude);
                // Adds the signed area of the triangle that this edge forms with the pole. The sum
                // is the enclosed area on a unit sphere, and its sign follows the winding
                // direction.
                total += PolarTriangleArea(tanLat, lng, prevTanLat, prevLng);
                prevTanLat = tanLat;
                prevLng = lng;
            }
            // Abs drops the winding sign. Multiplying by radius squared scales the unit-sphere
            // area, and dividing by 10000 converts square metres to hectares when the radius is in
            // metres.
            return Math.Abs((total * (radius * radius) / 10000.0));
        }

        /// <summary>
        /// Twice the atan2 of the tangent product's sine and cosine terms. Two points at the same
        /// longitude give atan2(0, 1 + t) = 0.
        /// </summary>
        private static double PolarTriangleArea(double tan1, double lng1, double tan2, double lng2)
        {
            double deltaLng = lng1 - lng2;
            double t = tan1 * tan2;
            return 2 * Math.Atan2(t * Math.Sin(deltaLng), 1 + t * Math.Cos(deltaLng));
        }
    }

    /// <summary>
    /// A boundary vertex that refers back to its Polygon through PolygonId, and as a JSON reference
    /// because the polygon lists its points.
    /// </summary>
    [Serializable]
    public class PolygonPoint : BaseObjectNonActive
    {
        public LocationPoint Location { get; set; } = new LocationPoint();

        public int Index { get; set; }

        public Guid PolygonId { get; set; }
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Ignore, IsReference = true)]
        public Polygon Polygon { get; set; }
    }
}
