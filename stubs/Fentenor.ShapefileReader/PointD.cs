// Stand-in for the maker's shapefile library Fentenor.ShapefileReader: see README, Stand-ins.
namespace Fentenor.ShapefileReader
{
    /// <summary>
    /// A shapefile point: X is the easting or longitude, Y the northing or latitude.
    /// </summary>
    public struct PointD
    {
        public PointD(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }
        public double Y { get; }
    }
}
