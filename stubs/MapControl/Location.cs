// Stand-in for XAML Map Control's MapControl.Location (the outside library is not served here):
// a geographic position in degrees, as 011 and 013 create and read it.
namespace MapControl
{
    public class Location
    {
        public Location()
        {
        }

        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
