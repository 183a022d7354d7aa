/*
 * Stores a geographic point as double latitude and longitude, with an empty constructor and one
 * that sets both.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Fentenor.Model
{
    [Serializable]
    public class LocationPoint
    {
        public LocationPoint()
        {

        }

        public LocationPoint(double pLat, double pLon)
        {
            Latitude = pLat;
            Longitude = pLon;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }

    }
}
