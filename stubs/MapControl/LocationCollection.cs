// Stand-in for XAML Map Control's MapControl.LocationCollection (the outside library is not served here):
// the list of Locations a map polyline is drawn through, as 011 and 013 fill and read it.
using System.Collections.Generic;

namespace MapControl
{
    public class LocationCollection : List<Location>
    {
        public LocationCollection()
        {
        }

        public LocationCollection(IEnumerable<Location> locations)
            : base(locations)
        {
        }
    }
}
