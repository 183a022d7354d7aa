using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MapControl;

namespace Fentenor.Plugin.Falcon.FlightDisplay
{
    /// <summary>
    /// The historical paint lines of one log record with the outline around them (Locations),
    /// used to load and unload them as they come on and off the screen.
    /// </summary>
    public class LogDataBox
    {
        public Guid LogDataId { get; set; }
        public List<Location> Locations { get; set; }
        public ObservableCollection<Polyline> Polylines { get; set; } = new ObservableCollection<Polyline>();
    }
}
