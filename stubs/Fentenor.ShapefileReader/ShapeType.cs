// Stand-in for the maker's shapefile library Fentenor.ShapefileReader: see README, Stand-ins.
namespace Fentenor.ShapefileReader
{
    /// <summary>
    /// Shape types of the ESRI shapefile specification that 014 names, numbered as in the file.
    /// </summary>
    public enum ShapeType
    {
        NullShape = 0,
        Polygon = 5
    }
}
