// Stand-in for the maker's shapefile library Fentenor.ShapefileReader: see README, Stand-ins.
using System.Collections.Generic;

namespace Fentenor.ShapefileReader
{
    /// <summary>
    /// One record of a shapefile.
    /// </summary>
    public class Shape
    {
        public Shape(ShapeType type, int recordNumber)
        {
            Type = type;
            RecordNumber = recordNumber;
        }

        public ShapeType Type { get; }

        /// <summary>
        /// The record's number in the file, counting from 1.
        /// </summary>
        public int RecordNumber { get; }
    }

    /// <summary>
    /// A polygon record: its rings, each as the points in the file's order and orientation
    /// (outer rings clockwise, holes counter-clockwise by the specification; nothing is turned
    /// round here).
    /// </summary>
    public class ShapePolygon : Shape
    {
        public ShapePolygon(int recordNumber, List<PointD[]> parts) : base(ShapeType.Polygon, recordNumber)
        {
            Parts = parts;
        }

        public List<PointD[]> Parts { get; }
    }
}
