/*
 * Computes collision warning levels for nearby obstacles, with helpers for ADS-B contacts, and
 * also logs raw ADS-B packets, runs an internal position simulator and checks whether the current
 * spray line crosses earlier paint strips. CalculateObstacleWarnings2 filters
 * CurrentStatus.NearbyObstacleList by height and picks a reference point for each obstacle: its
 * own position, or a point on a line segment found with the unit-sphere vector helpers. It then
 * writes WarningState, and sometimes WarningAngle, onto each obstacle from proximity, bearing and
 * closing-speed factors. The simulator's 50 ms timer, started by SimulationTimerStartStop, reads
 * the _internalSim fields set by the InternalSim* methods and feeds synthetic tracking data into
 * GPSDataChange. DoubleSprayCalculation searches the swath lists in slices of about 5 ms and keeps
 * its resume position in two index properties between calls.
 */
using Microsoft.Win32;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.FTDI;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.ShapefileReader;
using Fentenor.Units;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.IO.Ports;
using System.Linq;
using System.Timers;
using System.Windows.Threading;
using static Fentenor.Plugin.Infrastructure.Constants.AppConstants;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {


        // Main control service for preliminary calculations etc.

        #region Public Functions

        public void CalculateObstacleWarnings2(double currentLatRad, double currentLonRad, double currentHeadingRad, double warningDistanceMeters)
        {
            // Cleared on each call, so ClosePoints only holds the line-segment reference points
            // found in this pass.
            CurrentStatus.ClosePoints.Clear();

            // Every obstacle in the list gets WarningState written on each call: 0 when it is
            // filtered out, out of range or off to the side, and a computed level otherwise.
            foreach (Obstacle ob in CurrentStatus.NearbyObstacleList.Values)
            {
                // Stays false for filtered obstacles and for any type other than Obstacle or
                // LineSegment; those fall through to WarningState 0 at the bottom of the loop.
                Boolean calculateflag = false;

                if (ob.MajorObstacleType == E_ObstacleType.Obstacle)
                {
                    if (ob.HeightAMSLDefined == true)
                    {
                        // Example with AMSL 300, variance 10 and buffer 150: a height of 470 is
                        // skipped, while 400 (inside the buffer band) and 250 (below the top) both
                        // go on to the AGL test.
                        if (CurrentStatus.TrackingData.Height.Value > ob.AMSLHeight.Value + ob.OASVerticalVarianceMeter + MappingObstaclesModel.AltitudeBufferAMSL.Value)
                        {
                            // skip this one
                        }
                        else if (CurrentStatus.TrackingData.Height.Value > ob.AMSLHeight.Value + ob.OASVerticalVarianceMeter)
                        {
                            // Inside the buffer band, an obstacle with a known AGL height counts
                            // only if it is at least MinHeightAGL tall.
                            if (ob.HeightAGLDefined == true)
                            {
                                // The 0.0001 tolerance lets values that fall just short through
                                // floating-point error pass, e.g. an AGL of 49.99995 against a
                                // minimum of 50.
                                if (ob.AGLHeight.Value + 0.0001 >= MappingObstaclesModel.MinHeightAGL.Value)
                                {
                                    calculateflag = true;
                                }
                                else
                                {
                                    // skip this one
                                }
                            }
                            else
                            {
                                // Without an AGL height the minimum-height filter cannot apply, so
                                // the obstacle is kept.
                                calculateflag = true;
                            }
                        }
                        else
                        {
                            // At or below the obstacle top plus variance, the same AGL test as in
                            // the buffer band applies.
                            if (ob.HeightAGLDefined == true)
                            {
                                if (ob.AGLHeight.Value + 0.0001 >= MappingObstaclesModel.MinHeightAGL.Value)
                                {
                                    calculateflag = true;
                                }
                                else
                                {
                                    // skip this one
                                }
                            }
                            else
                            {
                                calculateflag = true;
                            }
                        }
                    }
                    else
                    {
                        // if we get here, we can't determine Height, so we should include this obstacle
                        calculateflag = true;
                    }
                }
                else if (ob.MajorObstacleType == E_ObstacleType.LineSegment)
                {
                    // Line segments are kept whatever the aircraft height.
                    calculateflag = true;
                }

                if (calculateflag == true)
                {
                    double distanceToObstacle = Double.MaxValue;
                    double bearingToObstacle;

                    // A segment has no single position, so a reference point on or near it is
                    // derived, stored in ob.obLatRad/obLonRad and used for distance, bearing and
                    // WarningAngle.
                    if (ob.MajorObstacleType == E_ObstacleType.LineSegment)
                    {
                        (double, double) tup = CalculateClosestPoint(currentLatRad, currentLonRad, ob.Latitude.Value, ob.Longitude.Value, ob.Latitude2.Value, ob.Longitude2.Value, false);
                        (double currToInfLatRad, double currToInfLonRad) = tup;
                        (double currToSegLatRad, double currToSegLonRad) = CalculateClosestPoint(currentLatRad, currentLonRad, ob.Latitude.Value, ob.Longitude.Value, ob.Latitude2.Value, ob.Longitude2.Value, true);

                        // Calculate the intercept point (in case it goes both ways), to determine the which point on the segment is the correct centerpoint
                        (double interceptLatRad, double interceptLonRad, bool pointsForward) = CalculateInterceptPoint(currentLatRad, currentLonRad, currentHeadingRad, ob.Latitude.Value, ob.Longitude.Value, ob.Latitude2.Value, ob.Longitude2.Value);

                        // The heading crosses the segment's line ahead of the aircraft.
                        if (pointsForward)
                        {
                            double centerLatRad = (interceptLatRad + currToInfLatRad) / 2.0;
                            double centerLonRad = (interceptLonRad + currToInfLonRad) / 2.0;

                            (ob.obLatRad, ob.obLonRad) = BindPointToSegment(centerLatRad, centerLonRad, ob.Latitude.Value, ob.Longitude.Value, ob.Latitude2.Value, ob.Longitude2.Value);
                            (ob.obLatRad, ob.obLonRad) = (currToSegLatRad, currToSegLonRad);

                            // The reference point is also recorded in ClosePoints for this pass.
                            CurrentStatus.ClosePoints.Add(new LocationPoint(ob.obLatRad, ob.obLonRad));

                            distanceToObstacle = Fentenor.Model.TrackingData.CalculateDistanceBetweenLatLonHaversine(currentLatRad, currentLonRad, ob.obLatRad, ob.obLonRad);
                        }
                        else
                        {
                            // The heading line crosses behind the aircraft, or not at all, so the
                            // reference point is built from the nearer endpoint instead.
                            double startLat = ob.Latitude.Value;
                            double startlon = ob.Longitude.Value;
                            double endLat = ob.Latitude2.Value;
                            double endLon = ob.Longitude2.Value;

                            (currToSegLatRad, currToSegLonRad) = CalculateClosestPoint(currentLatRad, currentLonRad, startLat, startlon, endLat, endLon, true);

                            // get bearing to start and end lat/lons
                            double dist1 = Fentenor.Model.TrackingData.CalculateDistanceBetweenLatLonHaversine(currentLatRad, currentLonRad, startLat, startlon);
                            double dist2 = Fentenor.Model.TrackingData.CalculateDistanceBetweenLatLonHaversine(currentLatRad, currentLonRad, endLat, endLon);

                            // On a tie (dist1 == dist2) the end point is chosen.
                            double chosenLat = (dist1 < dist2) ? startLat : endLat;
                            double chosenLon = (dist1 < dist2) ? startlon : endLon;

                            // Its sign, after normalising, tells which side of the current heading
                            // the nearer endpoint lies.
                            double HeadingRad1 = Fentenor.Model.TrackingData.CalculateHeadingRadFromLatLons(currentLatRad, currentLonRad, chosenLat, chosenLon);

                            // Calculate the heading difference (normalize it to -pi to +pi)
                            double headingDiffRad = Fentenor.Model.TrackingData.NormalizeRadians(HeadingRad1 - currentHeadingRad);

                            // Determine the heading of the new point (perpendicular to current heading)
                            double newPointHeadingRad = currentHeadingRad + (headingDiffRad > 0 ? Math.PI / 2 : -Math.PI / 2);

                            // Calculate the new point based on the heading change, at half the distance to the closest point on the segment
                            double EARTH_RADIUS = Fentenor.Model.TrackingData.WGS_84_EARTH_RADIUS(); // Earth radius in meters
                            double newDistanceMeters = Fentenor.Model.TrackingData.CalculateDistanceBetweenLatLonHaversine(currentLatRad, currentLonRad, currToSegLatRad, currToSegLonRad) / 2.0;

                            // Calculate the new point coordinates (in radians)
                            double newLatRad = currentLatRad + Math.Cos(newPointHeadingRad) * newDistanceMeters / EARTH_RADIUS;

                            // East-west metres per radian of longitude shrink with cos(latitude),
                            // so the longitude step is divided by it; at 60° latitude cos is 0.5
                            // and the step doubles.
                            double newLonRad = currentLonRad + Math.Sin(newPointHeadingRad) * newDistanceMeters / (EARTH_RADIUS * Math.Cos(currentLatRad));

                            (ob.obLatRad, ob.obLonRad) = BindPointToSegment(newLatRad, newLonRad, startLat, startlon, endLat, endLon);

                            // The offset point is clamped onto the segment before it becomes the
                            // reference point.
                            CurrentStatus.ClosePoints.Add(new LocationPoint(ob.obLatRad, ob.obLonRad));

                            distanceToObstacle = Fentenor.Model.TrackingData.CalculateDistanceBetweenLatLonHaversine(currentLatRad, currentLonRad, ob.obLatRad, ob.obLonRad);
                        }
                    }
                    else if (ob.MajorObstacleType == E_ObstacleType.Obstacle)
                    {
                        // A point obstacle's reference point is simply its own position.
                        ob.obLatRad = ob.Latitude.Value;
                        ob.obLonRad = ob.Longitude.Value;

                        distanceToObstacle = Fentenor.Model.TrackingData.CalculateDistanceBetweenLatLonHaversine(currentLatRad, currentLonRad, ob.obLatRad, ob.obLonRad);
                    }

                    // The bearing is used below to decide whether the obstacle is ahead.
                    bearingToObstacle = Fentenor.Model.TrackingData.CalculateHeadingRadFromLatLons(currentLatRad, currentLonRad, ob.obLatRad, ob.obLonRad);

                    // keep time/Distance data
                    if (ob.TimeDistanceList == null) ob.TimeDistanceList = new List<TimeDistance>();



                    // Rolling window: with CollisionSpeedAverageCount 5, adding a sixth sample
                    // drops the oldest, so only the latest five distances are kept.
                    ob.TimeDistanceList.Add(new TimeDistance(distanceToObstacle));
                    while (ob.TimeDistanceList.Count > CollisionSpeedAverageCount)
                    {
                        ob.TimeDistanceList.RemoveAt(0);
                    }

                    // The range gate uses the warningDistanceMeters argument, while the proximity
                    // factor below scales against MappingObstaclesModel.WarningRadius.
                    if (distanceToObstacle <= warningDistanceMeters)
                    {
                        // Normalised relative bearing; 0 means dead ahead.
                        double bearingDifRad = Fentenor.Model.TrackingData.NormalizeRadians(bearingToObstacle - currentHeadingRad);

                        if (ob.MajorObstacleType == E_ObstacleType.Obstacle)
                        {
                            // Point obstacles warn only within ±90° of the heading.
                            if (Math.Abs(bearingDifRad) <= Math.PI / 2)
                            {
                                // we are heading towards it
                                double bearingFactor = CalculateObstacleProximity(distanceToObstacle) * MapToNonLinear(bearingDifRad);
                                // Example: WarningRadius 2 km, distance 500 m and relative bearing
                                // π/4 give a proximity of 7.5, times 0.75, so 5.625; the
                                // closing-speed factor is then added.
                                double vectorfactor = CalculateVectorWarning(ob);

                                double newWarningState = bearingFactor + vectorfactor;
                                // Caps the sum at 9.99 and floors it at 0, the same range the
                                // proximity helpers return.
                                newWarningState = Clamp(newWarningState, 0.0, 9.99);


                                ob.WarningState = (double)newWarningState;

                                // WarningAngle is only refreshed when a warning level is computed;
                                // the zero paths leave the previous angle in place.
                                ob.WarningAngle = CalculateWarningAngle(ob);
                            }
                            else
                            {
                                ob.WarningState = 0.0;
                            }
                        }
                        else
                        {
                            // Segments use a wider ±135° cone, since the reference point can sit
                            // well to the side of a long line.
                            if (Math.Abs(bearingDifRad) <= 3 * Math.PI / 4)
                            {
                                // we are heading towards it
                                double bearingFactor = CalculateObstacleProximity(distanceToObstacle);
                                // Segment proximity is not weighted by MapToNonLinear, so an
                                // offset bearing does not lower the level.
                                double vectorfactor = CalculateVectorWarning(ob);

                                double newWarningState = (bearingFactor + vectorfactor);
                                newWarningState = Clamp(newWarningState, 0.0, 9.99);


                                ob.WarningState = newWarningState;

                                ob.WarningAngle = CalculateWarningAngle(ob);
                            }
                            else
                            {
                                ob.WarningState = 0.0;
                            }
                        }


                    }
                    else
                    {
                        // Beyond warningDistanceMeters the level is reset to 0.
                        ob.WarningState = 0.0;
                    }
                }
                else
                {
                    // Height-filtered obstacles and other obstacle types end here.
                    ob.WarningState = 0.0;
                }
            }
        }

        /// <summary>
        /// Works in the raw lat/lon plane, treating latitude as x and longitude as y, and returns
        /// the point of the segment nearest to the given point.
        /// </summary>
        public static (double pointLat, double pointLon) BindPointToSegment(double pointLat, double pointLon,
                                                                    double segStartLat, double segStartLon,
                                                                    double segEndLat, double segEndLon)
        {
            // Step 1: Convert points to vectors
            double segVectorX = segEndLat - segStartLat;
            double segVectorY = segEndLon - segStartLon;
            double pointVectorX = pointLat - segStartLat;
            double pointVectorY = pointLon - segStartLon;

            // Step 2: Project point onto segment
            double segmentLengthSquared = segVectorX * segVectorX + segVectorY * segVectorY;

            // A zero-length segment has no direction to project onto, so its start is returned.
            if (segmentLengthSquared == 0)
            {
                // The segment is a point, so return either endpoint
                return (segStartLat, segStartLon);
            }

            // Projection parameter: 0 is the start and 1 the end. Example: segment (0,0)-(0,2) and
            // point (1,3) give dot 6 over length² 4, so 1.5, which is clamped to 1 and returns
            // (0,2).
            double projectionFactor = (pointVectorX * segVectorX + pointVectorY * segVectorY) / segmentLengthSquared;

            // Step 3: Bind to segment
            projectionFactor = Math.Max(0, Math.Min(1, projectionFactor));

            double closestLat = segStartLat + projectionFactor * segVectorX;
            double closestLon = segStartLon + projectionFactor * segVectorY;

            return (closestLat, closestLon);
        }

        /// <summary>
        /// Helper function that returns the closest point on an infinite or bounded line between two lat/lons from my current location.
        /// Uses Cartesian coordinates on the unit sphere.
        /// </summary>
        private (double, double) CalculateClosestPoint(double currentLatRad, double currentLonRad, double startLatRad, double startLonRad, double endLatRad, double endLonRad, bool LimitToSegment)
        {
            // Convert the lat/lons to Cartesian coordinate points
            var currentPoint = LatLonToCartesian(currentLatRad, currentLonRad);
            var startPoint = LatLonToCartesian(startLatRad, startLonRad);
            var endPoint = LatLonToCartesian(endLatRad, endLonRad);

            // Calculate the vector from startPoint to endPoint (direction vector of the line)
            var segmentVector = SubtractVectors(endPoint, startPoint);

            // Calculate the vector from startPoint to currentPoint
            var pointVector = SubtractVectors(currentPoint, startPoint);

            // Project pointVector onto segmentVector to find the parameter t of the closest point on the infinite line
            // t = (pointVector · segmentVector) / (segmentVector · segmentVector)
            double t = VectorDotProduct(pointVector, segmentVector) / LengthSquared(segmentVector);
            // When bounded, t is clamped to [0,1] so the result stays between the endpoints;
            // unbounded, the closest point on the full line is returned.
            if (LimitToSegment) t = Math.Max(0, Math.Min(1, t));

            // Calculate the closest point on the line: closestPoint = startPoint + t * (segmentVector)
            var closestPoint = AddVectors(startPoint, MultiplyVectorByScalar(segmentVector, t));

            // Convert back to rads
            (double latRad, double lonRad) = CartesianToLatLon(closestPoint);

            // The closest point lies on the straight chord between the two unit vectors, not on
            // the sphere's surface.
            return (latRad, lonRad);
        }

        /// <summary>
        /// Calculates where the current heading crosses the line through the given segment.
        /// Returns false as the third value when the crossing lies behind the current position.
        /// https://en.wikipedia.org/wiki/Rotation_matrix
        /// </summary>
        private (double interceptLatRad, double interceptLonRad, bool pointsForward) CalculateInterceptPoint(
            double currentLatRad, double currentLonRad, double headingRad,
            double startLatRad, double startLonRad, double endLatRad, double endLonRad)
        {
            // Convert the lat/lons to Cartesian coordinate points
            var currentPoint = LatLonToCartesian(currentLatRad, currentLonRad);
            var startPoint = LatLonToCartesian(startLatRad, startLonRad);
            var endPoint = LatLonToCartesian(endLatRad, endLonRad);

            // Convert heading to a unit direction vector
            var pointHeadingVector = HeadingToVector(currentLatRad, currentLonRad, headingRad);

            // Calculate vectors of the line segment
            var segmentVector = SubtractVectors(endPoint, startPoint);

            // The cross product of segment and heading directions; its squared length is the
            // divisor below.
            var d2f_initial_planeMainDotSegment = CrossProduct(segmentVector, pointHeadingVector);

            var planeToStartV = SubtractVectors(currentPoint, startPoint);

            // Solves current + t·heading = start + s·segment for t:
            // ((current−start)×seg)·(seg×heading) / |seg×heading|². Because heading is a unit
            // vector, t is a chord length on the unit sphere.
            double timeToIntercept = VectorDotProduct(CrossProduct(planeToStartV, segmentVector), d2f_initial_planeMainDotSegment) / LengthSquared(d2f_initial_planeMainDotSegment);

            // A negative t means the lines meet behind the current position.
            if (timeToIntercept < 0)
            {
                // The (0,0) coordinates carry no meaning; callers must check the flag first.
                return (0, 0, false);
            }

            // Calculate intercept point
            var interceptPoint = AddVectors(currentPoint, MultiplyVectorByScalar(pointHeadingVector, timeToIntercept));

            // Convert intercept point back to lat/lon
            (double interceptLatRad, double interceptLonRad) = CartesianToLatLon(interceptPoint);

            // The intercept lies in the local tangent direction, off the sphere surface, before it
            // is converted back.
            return (interceptLatRad, interceptLonRad, true);
        }

        #endregion Public Functions

        #region Utility Functions

        // Helper function to convert lat/lon to Cartesian coordinates on the unit sphere
        private (double, double, double) LatLonToCartesian(double latRad, double lonRad)
        {
            // Unit-sphere mapping: lat 0, lon 0 gives (1,0,0); the north pole gives (0,0,1).
            double x = Math.Cos(latRad) * Math.Cos(lonRad);
            double y = Math.Cos(latRad) * Math.Sin(lonRad);
            double z = Math.Sin(latRad);
            return (x, y, z);
        }

        private (double, double) CartesianToLatLon((double x, double y, double z) point)
        {
            // Latitude comes from z alone and longitude from the x/y direction, so (0,1,0) gives
            // latitude 0 and longitude π/2.
            double latRad = Math.Asin(point.z); // z = sin(latitude)
            double lonRad = Math.Atan2(point.y, point.x); // x = cos(latitude)*cos(longitude), y = cos(latitude)*sin(longitude)
            return (latRad, lonRad);
        }

        // Helper function to subtract two vectors
        private (double, double, double) SubtractVectors((double x, double y, double z) v1, (double x, double y, double z) v2)
        {
            return (v1.x - v2.x, v1.y - v2.y, v1.z - v2.z);
        }

        // Helper function to add two vectors
        private (double, double, double) AddVectors((double x, double y, double z) v1, (double x, double y, double z) v2)
        {
            return (v1.x + v2.x, v1.y + v2.y, v1.z + v2.z);
        }

        // Helper function to multiply a vector by a scalar
        private (double, double, double) MultiplyVectorByScalar((double x, double y, double z) v, double scalar)
        {
            return (v.x * scalar, v.y * scalar, v.z * scalar);
        }

        // Helper function to calculate the dot product of two vectors
        private double VectorDotProduct((double x, double y, double z) v1, (double x, double y, double z) v2)
        {
            return v1.x * v2.x + v1.y * v2.y + v1.z * v2.z;
        }

        // Helper function to calculate the squared length of a vector
        private double LengthSquared((double x, double y, double z) v)
        {
            // Serves as the divisor in the projection formulas above.
            return v.x * v.x + v.y * v.y + v.z * v.z;
        }

        // Helper function to convert lat/lon and heading into a unit vector
        //   First, we determine the unit vectors (at 90 deg) for lat/lon, then we
        //   rotate them by the heading to orient it.
        private (double x, double y, double z) HeadingToVector(double latRad, double lonRad, double headingRad)
        {
            //
            // Unit vectors for lat/lon directions on the Earth's surface
            //

            // Unit vector for latitude (perpendicular to radius at 90 degrees)

            double lcLat90_x = -Math.Sin(latRad) * Math.Cos(lonRad);
            // Local north: at lat 0, lon 0 this is (0,0,1).
            double lcLat90_y = -Math.Sin(latRad) * Math.Sin(lonRad);
            double lcLat90_z = Math.Cos(latRad);

            // Unit vector for longitude (perpendicular to latitude and radius at 90 degrees)

            double lcLon90_x = -Math.Sin(lonRad);
            // Local east, with no z part: at lon 0 this is (0,1,0).
            double lcLon90_y = Math.Cos(lonRad);
            double lcLon90_z = 0;

            //
            // Oriented unit vector for heading - using an instance of the rotation matrix
            //

            double rotlatComponentX = Math.Cos(headingRad) * lcLat90_x + Math.Sin(headingRad) * lcLon90_x;
            // Heading is taken clockwise from north: heading 0 gives the north vector and π/2
            // gives the east vector, with unit length in between.
            double rotlatComponentY = Math.Cos(headingRad) * lcLat90_y + Math.Sin(headingRad) * lcLon90_y;
            double rotlatComponentZ = Math.Cos(headingRad) * lcLat90_z + Math.Sin(headingRad) * lcLon90_z;

            return (rotlatComponentX, rotlatComponentY, rotlatComponentZ);
        }

        private (double, double, double) CrossProduct((double x, double y, double z) vectorA, (double x, double y, double z) vectorB)
        {
            // Operand order matters, because A×B = −(B×A); CalculateInterceptPoint depends on the
            // order it passes.
            double cpX = vectorA.y * vectorB.z - vectorA.z * vectorB.y;
            double cpY = vectorA.z * vectorB.x - vectorA.x * vectorB.z;
            double cpZ = vectorA.x * vectorB.y - vectorA.y * vectorB.x;

            return (cpX, cpY, cpZ);
        }

        /// <summary>
        /// Turns a relative bearing into a weight of 1 − (x/(π/2))²: 0 → 1, ±π/4 → 0.75, ±π/2 or
        /// beyond → 0.
        /// </summary>
        public static double MapToNonLinear(double input)
        {
            const double range = Math.PI / 2;

            // Ensure input is within [-π/2, π/2]
            input = Math.Max(-range, Math.Min(range, input));

            // Map input into [-1, 1] and apply the function
            double normalized = input / range; // Maps [-π/2, π/2] → [-1, 1]
            // Squaring makes the weight symmetric for left and right and lets it fall gently near
            // dead ahead.
            double result = 1 - Math.Pow(normalized, 2); // Ensures output stays in [0, 1]

            return result;
        }

        #endregion Utility Functions

        #region Collision Calculations - Warning Factors

        /// <summary>
        /// Linear falloff over the ADS-B radius. Example: a 5 km radius and a delta of 1000 m give
        /// (4000/5000)·10 = 8.0; at or beyond the radius the result is clamped to 0.
        /// </summary>
        private double CalculateADSBProximity(double delta)
        {
            // convert ADSBRadius from km to meters
            double maximumRangeInMeters = MappingADSBControlModel.ADSBRadius.Value * 1000;

            // At zero distance the ratio is 10, which the clamp lowers to 9.99.
            double ratio = ((maximumRangeInMeters - delta) / maximumRangeInMeters) * 10;

            return Clamp(ratio, 0.0, 9.99);
        }

        /// <summary>
        /// Same falloff as CalculateADSBProximity, scaled by the obstacle warning radius.
        /// </summary>
        private double CalculateObstacleProximity(double delta)
        {
            // convert ObstacleWarningDistance from km to meters
            double maximumRangeInMeters = MappingObstaclesModel.WarningRadius.Value * 1000;

            double ratio = ((maximumRangeInMeters - delta) / maximumRangeInMeters) * 10;

            return Clamp(ratio, 0.0, 9.99);
        }


        /// <summary>
        /// Scales the contact's average closing speed by the sum of both ground speeds. Example:
        /// closing 100 with speeds 60 and 40 gives 100/100·5 = 5.
        /// </summary>
        private double CalculateVectorWarning(ADSBContact contact)
        {
            double contactGroundSpeed = contact.GroundSpeed.Value;
            double gsRecent = CurrentStatus.TrackingData.RecentGroundSpeedAverage(_configManagerService.TrackingInput).Value;

            // Guards the division below when both speeds are zero.
            if (contactGroundSpeed == 0 && gsRecent == 0) return 0;// if both are stopped

            double currspeed = contactGroundSpeed + gsRecent;
            double warningSpeedFactor = (contact.GetAverageCollisionSpeed() / currspeed) * 5;

            return warningSpeedFactor;
        }

        /// <summary>
        /// Own ground speed is the only denominator here, because obstacles do not move.
        /// </summary>
        private double CalculateVectorWarning(Obstacle ob)
        {
            double gsRecent = CurrentStatus.TrackingData.RecentGroundSpeedAverage(_configManagerService.TrackingInput).Value;

            // Because the threshold is positive, the division below never runs with a zero speed.
            if (gsRecent < 64.3737599997238) return 0; // below the minimum speed for a collision warning

            // Example: when the average collision speed equals own ground speed the factor is 5;
            // when it is half, 2.5.
            double warningSpeedFactor = (ob.GetAverageCollisionSpeed() / gsRecent) * 5;

            return warningSpeedFactor;
        }
        /// <summary>
        /// A NaN value fails both comparisons and is returned unchanged.
        /// </summary>
        public static double Clamp(double value, double min, double max)
        {
            if (value < min)
                return min;
            else if (value > max)
                return max;
            else
                return value;
        }

        /// <summary>
        /// Relative angle of the contact against the recent average heading.
        /// </summary>
        private double CalculateWarningAngle(ADSBContact contact)
        {
            double bearingToContact =
                Fentenor.Model.TrackingData.CalculateHeadingAngleFromPoints(
                new LocationPoint(CurrentStatus.TrackingData.Latitude.Value, CurrentStatus.TrackingData.Longitude.Value),
                new LocationPoint(contact.Latitude.Value, contact.Longitude.Value))
                - CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).UserValue;
            // Wraps differences between −360 and 360 into 0 up to 360; e.g. −30 becomes 330.
            return (bearingToContact + 360) % 360;
        }

        /// <summary>
        /// Uses the obstacle's reference point, so for segments this is the point chosen in
        /// CalculateObstacleWarnings2.
        /// </summary>
        private double CalculateWarningAngle(Obstacle contact)
        {
            double bearingToContact =
                Fentenor.Model.TrackingData.CalculateHeadingAngleFromPoints(
                new LocationPoint(CurrentStatus.TrackingData.Latitude.Value, CurrentStatus.TrackingData.Longitude.Value),
                new LocationPoint(contact.obLatRad, contact.obLonRad))
                - CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).UserValue;
            return (bearingToContact + 360) % 360;
        }

        #endregion Collision Calculations - Warning Factors

        #region Message Functions

        /// <summary>
        /// Only 436-byte packets whose first byte is 7 are accepted; anything else returns before
        /// the counter changes.
        /// </summary>
        private void ReceiveADSBUplink(byte[] bytes)
        {
            if (bytes.Length != 436 || bytes[0] != 7) return;

            ADSBUplink adsbu = new ADSBUplink(bytes);

            // Counts every accepted uplink, whether or not logging is on.
            CurrentStatus.ADSBStatus.UpLinksReceivedCounter++;

            // we don't process uplinks here, we send them to the sim control service //
            // sim control service will then call ADSB_Worker which will then send them when received //

            // this is used to dump the data to file only - helpful when debugging on Windows Computer side //
            if (MappingADSBControlModel.LogData == true)
            {
                string adsbData = "";
                if (bytes != null && bytes.Length != 0)
                {
                    foreach (byte b in bytes)
                    {
                        // Each byte is written as a right-aligned decimal, four characters wide,
                        // followed by ", ".
                        adsbData += string.Format("{0,4}, ", b);
                    }
                }

                // Appended under the "uplink" label to Files/ADSBUplink.log below APP_PATH.
                _loggingService.SaveRawDataASCII(adsbData, "uplink", Path.Combine(AppConstants.APP_PATH, @"Files", "ADSBUplink.log"));
            }
        }
        /// <summary>
        /// Logs FTDI packets that were not handled as known message types; nothing is logged when
        /// LogData is off.
        /// </summary>
        private void ReceiveADSBOddData(FTDIDataPacket dp)
        {
            if (MappingADSBControlModel.LogData == true)
            {
                string adsbData = "";
                try
                {
                    // The header holds message type, type id and payload size, followed by the
                    // payload bytes.
                    adsbData = string.Format("{0} {1} {2} :", dp.FTDI_MessageType, dp.FTDI_TypeID, dp.FTDI_PayloadSize);
                    foreach (byte b in dp.FTDI_PayloadList)
                    {
                        adsbData += string.Format("{0,4}, ", b);
                    }
                }
                catch (Exception) { }

                // If formatting threw partway, whatever text was built so far is still saved.
                _loggingService.SaveRawDataASCII(adsbData, "odd FTDI Data", Path.Combine(AppConstants.APP_PATH, @"Files", "FTDIOddData.log"));
            }
        }

        #endregion Message Functions

        #region Internal Simulations

        /// <summary>
        /// Sets the base speed, heading-change rate and altitude that each simulation tick reads.
        /// </summary>
        public void InternalSimValueUpdate(double groundspeed, double headingChangeRate, double altitude)
        {

            _internalSimGroundSpeed.Value = groundspeed;
            _internalSimHeadingChangeRate.Value = headingChangeRate;
            _internalSimElevation.Value = altitude;
        }

        public void InternalSimSpeedChangeUpdate(double speedChangeDirection)
        {
            // Added to the simulated ground speed on every tick, not scaled by elapsed time.
            _internalSimSpeedChangeDirection = speedChangeDirection;
        }

        public void InternalSimTurnChangeUpdate(double turnChange)
        {
            // Added to the simulated heading on every tick, like the speed change.
            _internalSimTurnChange = turnChange;
        }

        public void InternalSimElevationChangeUpdate(double elevationChange)
        {
        }

        public void InternalSimGotoLat(double Lat)
        {
            // Written through UserValue, so any unit conversion is left to SLDouble.
            _internalSimLatitude.UserValue = Lat;
        }

        public void InternalSimGotoLon(double Lon)
        {
            _internalSimLongitude.UserValue = Lon;
        }

        public SLDouble GetInternalSimLat()
        {
            // Returns a copy labelled for display, so callers do not hold the live simulator
            // field.
            SLDouble ret = _internalSimLatitude.Copy();
            ret.TextLabel = "Latitude";
            return ret;
        }

        public SLDouble GetInternalSimLon()
        {
            SLDouble ret = _internalSimLongitude.Copy();
            ret.TextLabel = "Longitude";
            return ret;
        }

        public void InternalSimShift(double shift)
        {
            (SLDouble a, SLDouble b) = Fentenor.Model.TrackingData.TrackingShiftHaversine(_internalSimLatitude.Value, _internalSimLongitude.Value, shift, _internalSimHeading.Value + Math.PI / 2);
            // Moves the simulated position sideways by shift, on the bearing heading + π/2.
            _internalSimLatitude = a;
            _internalSimLongitude = b;
        }

        public void InternalSimNewHeading(double heading)
        {
            // Replaces the heading, normalised to the range NormalizeRadians returns.
            _internalSimHeading.Value = Fentenor.Model.TrackingData.NormalizeRadians(heading);
        }

        public void InternalSimShiftHeading(double heading)
        {
            // Relative turn, normalised after it is added.
            _internalSimHeading.Value = Fentenor.Model.TrackingData.NormalizeRadians(_internalSimHeading.Value + heading);
        }

        public void InternalSimPaintUpdate(bool Paint)
        {
            _internalSimPaint = Paint;
            // Flags a status change so that listeners notice the new paint setting.
            CurrentStatus.StatusChanges.SimDispersalChange.SetStatusChange();
        }

        public Boolean GetInternalSimPaint()
        {
            return _internalSimPaint;
        }
        /// <summary>
        /// true builds the start position and a fresh timer; false only stops the current timer.
        /// Either way the outcome is logged and the log file is saved.
        /// </summary>
        private void SimulationTimerStartStop(Boolean start)
        {
            if (start == true)
            {
                try
                {
                    // Default start coordinates, used when no general pin matches SimStartPinName.
                    _internalSimLatitude = new SLDouble("simLatitude", 0.59111247, E_ValueUnitTypes.Generic, E_ValueLimitType.NONE,
                        E_ValueLimitType.NONE, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.SIXDECIMAL, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.INT, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.INT);

                    _internalSimLongitude = new SLDouble("simLongitude", -1.718934, E_ValueUnitTypes.Generic, E_ValueLimitType.NONE,
                        E_ValueLimitType.NONE, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.SIXDECIMAL, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.INT, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.INT);

                    Boolean PinFound = false;
                    // The first pin whose description equals SimStartPinName sets the start point;
                    // later matches are ignored because of the break.
                    foreach (GeneralPin gp in MappingGeneralPinsModel.GeneralPinList)
                    {
                        if (gp.PinDescription.Equals(MappingSetupModel.SimStartPinName))
                        {
                            _internalSimLatitude = new SLDouble("simLatitude", gp.Latitude.Value, E_ValueUnitTypes.Generic, E_ValueLimitType.NONE,
                                                                    E_ValueLimitType.NONE, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.SIXDECIMAL, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.INT, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.INT);

                            _internalSimLongitude = new SLDouble("simLongitude", gp.Longitude.Value, E_ValueUnitTypes.Generic, E_ValueLimitType.NONE,
                                                                    E_ValueLimitType.NONE, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.SIXDECIMAL, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.INT, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.INT);

                            // A pin at exactly 0,0 is nudged to 0.000001 on both coordinates.
                            if (_internalSimLatitude.Value == 0 && _internalSimLongitude.Value == 0)
                            {
                                _internalSimLatitude.Value = 0.000001;
                                _internalSimLongitude.Value = 0.000001;
                            }

                            break;
                        }
                    }

                    // Stops any earlier timer first; otherwise it would keep ticking alongside the
                    // new one.
                    if (_simulationTimer != null)
                    {
                        _simulationTimer.Stop();
                    }

                    _simulationTimer = new DispatcherTimer();

                    // Ticks every 50 ms; the tick handler also skips calls less than 19 ms apart.
                    _simulationTimer.Interval = TimeSpan.FromMilliseconds(50);

                    _simulationTimer.Tick += new EventHandler(InternalSimulationTick);

                    _simulationTimer.Start();
                    _loggingService.LogMessage = String.Format("{0} : Success  : InitializeOrStartSimulationTimer [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                }
                catch (Exception e)
                {
                    _loggingService.LogMessage = String.Format("{0} : Failed  : InitializeOrStartSimulationTimer [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    _loggingService.ErrorMessage = String.Format("{0} : Exception : {1}.", _loggingService.LogMessage, e.ToString());
                }
                finally
                {
                    // Runs on both success and failure, so the log entry is always written.
                    _loggingService.SaveLogFile();
                }
            }
            else
            {
                try
                {
                    // Stopping leaves the timer object in place, so a later start replaces it.
                    if (_simulationTimer != null)
                    {
                        _simulationTimer.Stop();
                    }

                    _loggingService.LogMessage = String.Format("{0} : Success  : StopSimulationTimer [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                }
                catch (Exception e)
                {
                    _loggingService.LogMessage = String.Format("{0} : Failed  : StopSimulationTimer [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    _loggingService.ErrorMessage = String.Format("{0} : Exception : {1}.", _loggingService.LogMessage, e.ToString());
                }
                finally
                {
                    _loggingService.SaveLogFile();
                }
            }
        }

        /// <summary>
        /// Advances the simulated aircraft by the time elapsed since the previous tick and
        /// publishes it as new tracking data.
        /// </summary>
        private void InternalSimulationTick(object sender, EventArgs e)
        {
            try
            {
                DateTime dtNow = DateTime.UtcNow + CurrentStatus.UTCOffset;
                double hoursSinceLast = 0;

                if (_lastInternalSimTimeSet == true)
                {
                    // The first tick only records the time, so it moves nothing (hoursSinceLast
                    // stays 0).
                    if ((dtNow - _lastInternalSimTime).TotalMilliseconds < 19.0) return;  // make sure we are seperated by a min of 20 ms.

                    hoursSinceLast = (dtNow - _lastInternalSimTime).TotalHours;
                    // Rate × 3600 × hours is the rate multiplied by elapsed seconds; e.g. 0.1 per
                    // second over 50 ms adds 0.005 rad.
                    _internalSimHeading.Value = Fentenor.Model.TrackingData.NormalizeRadians(_internalSimHeading.Value + _internalSimHeadingChangeRate.Value * 60.0 * 60.0 * hoursSinceLast);  // internal simulation or replay data playback
                }

                _lastInternalSimTime = dtNow;
                _lastInternalSimTimeSet = true;

                // The per-tick speed and turn nudges are applied after the time-based turn.
                _internalSimGroundSpeed.UserValue += _internalSimSpeedChangeDirection;
                _internalSimHeading.Value += _internalSimTurnChange;

                // Ground speed never goes negative, however many decreases are applied.
                if (_internalSimGroundSpeed.Value < 0) _internalSimGroundSpeed.Value = 0.0;

                (_internalSimLatitude, _internalSimLongitude) = Fentenor.Model.TrackingData.TrackingTimeCorrection(_internalSimLatitude.Value, _internalSimLongitude.Value, _internalSimGroundSpeed.Value, hoursSinceLast, _internalSimHeading.Value);     // internal simulation or replay data playback

                // The north and east velocity parts are derived from heading and speed, and the
                // sample is tagged as InternalSimulator.
                GPSDataChange(new TrackingData(_internalSimLatitude.Value, _internalSimLongitude.Value, _internalSimElevation.Value,    // internal simulation or replay data playback
                                                    TrackingData.CalculateVNorthFromVector(_internalSimHeading.Value, _internalSimGroundSpeed.Value),    // internal simulation or replay data playback
                                                        TrackingData.CalculateVEastFromVector(_internalSimHeading.Value, _internalSimGroundSpeed.Value), E_TrackingDataSource.InternalSimulator));    // internal simulation or replay data playback

                // The simulated speed is also sent on through the CAN message service.
                _canMessageService.GPSSpeed((float)_internalSimGroundSpeed.Value, false); // send this to light frame via BlueTooth/CAN

            }
            catch (Exception se)
            {
                // Failures are logged with the session id and the tick returns; the timer keeps
                // running.
                string trailer = string.Format("{0} : Failed  : SimulationTick [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CurrentStatus.SessionID);
                _loggingService.SaveLogFile(trailer, string.Format("{0} : Exception : {1}.", trailer, se.ToString()));
            }
        }

        #endregion Internal Simulations


        /// <summary>
        /// Returns true when the current spray line crosses any recorded paint strip. It searches
        /// for about 5 ms per call and resumes on the next call where it stopped.
        /// </summary>
        public bool DoubleSprayCalculation(double nowLat, double nowLon)
        {
            DateTime tm = DateTime.UtcNow + CurrentStatus.UTCOffset;

            bool returnval = false;

            // The field cursor is reset when it is out of range, because the field list can shrink
            // between calls.
            if (this.NextDoubleSprayFieldIndexToTry < 0 || this.NextDoubleSprayFieldIndexToTry >= CurrentStatus.Swathing.FieldSwathLines.Count) this.NextDoubleSprayFieldIndexToTry = 0;
            // Both cursors are forced back into range first, because the swath lists can shrink
            // between calls. This check reads FieldSwathLines[field] only when at least one
            // field exists.
            if (CurrentStatus.Swathing.FieldSwathLines.Count > 0 && (this.NextDoubleSpraySwathIndexToTry < 0 || this.NextDoubleSpraySwathIndexToTry >= CurrentStatus.Swathing.FieldSwathLines[this.NextDoubleSprayFieldIndexToTry].Count)) this.NextDoubleSpraySwathIndexToTry = 0;

            // The spray line is laid across the recent average heading, not the instantaneous one.
            double shotheading = CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).Value;

            (SLDouble dA_Lat, SLDouble dA_Lon) = Fentenor.Model.TrackingData.TrackingShiftHaversine(nowLat, nowLon, this.GetSwathCenterlineShift().Value - this.GetActualSwathWidth(false).Value / 2.0, shotheading + Math.PI / 2);
            // End A sits at centreline shift minus half the swath width on the perpendicular
            // bearing, and end B at shift plus half. Example: shift 2 and width 20 give offsets −8
            // and 12.
            SLDouble A_Lat = dA_Lat;
            SLDouble A_Lon = dA_Lon;
            double A_LatRad = A_Lat.Value;
            double A_LonRad = A_Lon.Value;

            (SLDouble dB_Lat, SLDouble dB_Lon) = Fentenor.Model.TrackingData.TrackingShiftHaversine(nowLat, nowLon, this.GetSwathCenterlineShift().Value + this.GetActualSwathWidth(false).Value / 2.0, shotheading + Math.PI / 2);
            SLDouble B_Lat = dB_Lat;
            SLDouble B_Lon = dB_Lon;
            double B_LatRad = B_Lat.Value;
            double B_LonRad = B_Lon.Value;

            LocationPoint shotp1 = new LocationPoint(A_LatRad, A_LonRad);
            LocationPoint shotp2 = new LocationPoint(B_LatRad, B_LonRad);

            // CurrentPaint is replaced with this line on every call, whether or not a crossing is
            // found.
            CurrentStatus.CurrentPaint = new SwathLine();
            CurrentStatus.CurrentPaint.A_Latitude.Value = A_LatRad;
            CurrentStatus.CurrentPaint.A_Longitude.Value = A_LonRad;
            CurrentStatus.CurrentPaint.B_Latitude.Value = B_LatRad;
            CurrentStatus.CurrentPaint.B_Longitude.Value = B_LonRad;

            // The resume position applies only to the first field; later fields start at swath 0
            // (see the end of the loop).
            int startFieldIndex = this.NextDoubleSprayFieldIndexToTry;
            int startSwathIndex = this.NextDoubleSpraySwathIndexToTry;
            int f;
            for (f = startFieldIndex; returnval == false && f < CurrentStatus.Swathing.FieldSwathLines.Count; f++)
            {
                // Default for fields without swaths, where the inner loop never updates it.
                DateTime endtm = DateTime.UtcNow + CurrentStatus.UTCOffset; // default

                for (int s = startSwathIndex; returnval == false && s < CurrentStatus.Swathing.FieldSwathLines[f].Count; s++)
                {
                    endtm = DateTime.UtcNow + CurrentStatus.UTCOffset;

                    // Once the 5 ms budget is spent, the current field and swath are saved so the
                    // next call resumes there.
                    if ((endtm - tm).TotalMilliseconds > 5)
                    {
                        this.NextDoubleSprayFieldIndexToTry = f;
                        this.NextDoubleSpraySwathIndexToTry = s;
                        break;
                    }

                    foreach (PaintStrip ps in CurrentStatus.Swathing.FieldSwathLines[f][s].PaintStrips)
                    {
                        if (doIntersect(shotp1, shotp2, new LocationPoint(ps.Actual_A_Latitude, ps.Actual_A_Longitude), new LocationPoint(ps.Actual_B_Latitude, ps.Actual_B_Longitude)) == true)
                        {
                            // A crossing restarts the next search from the beginning.
                            this.NextDoubleSprayFieldIndexToTry = 0;
                            this.NextDoubleSpraySwathIndexToTry = 0;

                            returnval = true;
                            break;
                        }
                    }

                    if (returnval == true) break;
                }

                // Leaves the field loop without incrementing f, so a budget stop keeps f in range
                // and the saved cursors stand.
                if (returnval == true || (endtm - tm).TotalMilliseconds > 5) break;

                // Only the first field searched begins at the saved swath index.
                startSwathIndex = 0;
            }

            // The whole list was scanned without running out of time, so both cursors wrap to 0;
            // an empty field list lands here too.
            if (f >= CurrentStatus.Swathing.FieldSwathLines.Count)
            {
                this.NextDoubleSprayFieldIndexToTry = 0;
                this.NextDoubleSpraySwathIndexToTry = 0;
            }

            return returnval;
        }

        /// <summary>
        /// On a tie, or when b is NaN, a is returned.
        /// </summary>
        private double max(double a, double b)
        {
            double m = a;
            if (b > a) m = b;
            return m;
        }
        /// <summary>
        /// On a tie, or when b is NaN, a is returned.
        /// </summary>
        private double min(double a, double b)
        {
            double m = a;
            if (b < a) m = b;
            return m;
        }

    }

}
