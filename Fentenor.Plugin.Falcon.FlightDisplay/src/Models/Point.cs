using System;
using MapControl;
using Prism.Mvvm;

namespace Fentenor.Plugin.Falcon.FlightDisplay
{
    /// <summary>
    /// One marker of the moving map (aircraft, ADS-B and XData aircraft, pins, marks, polygon
    /// labels). The view model turns markers already on the map (e.g. the returned mark), so the
    /// changes are raised to the view. It sits in the part's root namespace and comes before
    /// System.Windows.Point, which the FlightDisplayViewModel files also import.
    /// </summary>
    public class Point : BindableBase
    {
        private string _name;
        private Location _location;
        private int _rotationAngle;

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public Location Location
        {
            get => _location;
            set => SetProperty(ref _location, value);
        }

        public int RotationAngle
        {
            get => _rotationAngle;
            set => SetProperty(ref _rotationAngle, value);
        }

        public string AddressId { get; set; }
        public DateTime RefreshDateTime { get; set; }
    }
}
