// Stand-in for the maker's shapefile library Fentenor.ShapefileReader: see README, Stand-ins.
namespace Fentenor.ShapefileReader
{
    /// <summary>
    /// The ESRI shapefile types used here, numbered as in the file.
    /// </summary>
    public enum ShapeType
    {
        NullShape = 0,
        Polygon = 5
    }
}
