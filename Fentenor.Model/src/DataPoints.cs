/*
 * Holds plain integer counters, all starting at zero, for aircraft, route, Adsb, swath-line,
 * pushpin, real-time paint and historical paint point counts. The class has no base class and no
 * logic, so callers set and read every count directly.
 */
using System;

namespace Fentenor.Model
{
    [Serializable]
    public class DataPoints
    {
        public int AircraftPoints { get; set; } = 0;
        public int AircraftRoutePoints { get; set; } = 0;
        public int AdsbPoints { get; set; } = 0;
        public int SwathLines { get; set; } = 0;
        public int SelectedSwathLines { get; set; } = 0;
        public int KeySwathLines { get; set; } = 0;
        public int Pushpins { get; set; } = 0;
        public int RealTimePaintPoints { get; set; } = 0;
        /// <summary>
        /// The ten historical paint counts are separate properties rather than an array, so each
        /// slot is read and written by its own name.
        /// </summary>
        public int HistPaintPoints1 { get; set; } = 0;
        public int HistPaintPoints2 { get; set; } = 0;
        public int HistPaintPoints3 { get; set; } = 0;
        public int HistPaintPoints4 { get; set; } = 0;
        public int HistPaintPoints5 { get; set; } = 0;
        public int HistPaintPoints6 { get; set; } = 0;
        public int HistPaintPoints7 { get; set; } = 0;
        public int HistPaintPoints8 { get; set; } = 0;
        public int HistPaintPoints9 { get; set; } = 0;
        public int HistPaintPoints10 { get; set; } = 0;

    }
}
