using System;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Xunit;

namespace Fentenor.Tests
{
    /// <summary>
    /// Setups (013): the parts of the polygon-pattern page that run without WPF.
    /// </summary>
    public class SetupsTests
    {
        /// <summary>
        /// The basis edge of a poly pattern is kept in radians (PolyPatternBasis computes its heading
        /// and length from them); the map line drawn for it is in degrees.
        /// </summary>
        [Fact]
        public void PolyPatternBasisEdgeIsDrawnInDegrees()
        {
            double d2r = Math.PI / 180;
            PolyPatternBasis basis = new PolyPatternBasis(45.5 * d2r, -97.25 * d2r, 45.6 * d2r, -97.0 * d2r);

            MapDataPolyline line = new MapDataPolyline(basis.P1, basis.P2);

            Assert.Equal(2, line.Locations.Count);
            Assert.Equal(45.5, line.Locations[0].Latitude, 9);
            Assert.Equal(-97.25, line.Locations[0].Longitude, 9);
            Assert.Equal(45.6, line.Locations[1].Latitude, 9);
            Assert.Equal(-97.0, line.Locations[1].Longitude, 9);
        }
    }
}
