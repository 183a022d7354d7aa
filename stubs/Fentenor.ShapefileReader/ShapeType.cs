// Stand-in for the maker's shapefile library Fentenor.ShapefileReader (not in this tree), with the members 014 calls.
namespace Fentenor.ShapefileReader
{
    /// <summary>
    /// Shape types of the ESRI shapefile specification, numbered as in the file (and as
    /// NetTopologySuite.IO.Esri names them).
    /// </summary>
    public enum ShapeType
    {
        NullShape = 0,
        Point = 1,
        PolyLine = 3,
        Polygon = 5,
        MultiPoint = 8,
        PointZM = 11,
        PolyLineZM = 13,
        PolygonZM = 15,
        MultiPointZM = 18,
        PointM = 21,
        PolyLineM = 23,
        PolygonM = 25,
        MultiPointM = 28,
        MultiPatch = 31
    }
}
