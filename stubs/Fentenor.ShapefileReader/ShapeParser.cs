// Stand-in for the maker's shapefile library Fentenor.ShapefileReader: see README, Stand-ins.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri.Shapefiles.Readers;
using NetTopologySuite.IO.Esri.Shp;

namespace Fentenor.ShapefileReader
{
    /// <summary>
    /// Reads the records of a .shp file held in memory; NetTopologySuite.IO.Esri does the reading.
    /// Polygon records come as ShapePolygon with every ring as written (the reader is told to keep
    /// rings as they are, so a lone counter-clockwise ring stays a ring of its own); records with
    /// no geometry come as NullShape; other records as a Shape of the file's type.
    /// </summary>
    public class ShapeParser : IDisposable, IEnumerable<Shape>
    {
        private byte[] _shpBytes;

        public ShapeParser(byte[] shpBytes)
        {
            _shpBytes = shpBytes;
        }

        public IEnumerator<Shape> GetEnumerator()
        {
            if (_shpBytes == null)
                throw new ObjectDisposedException(nameof(ShapeParser));

            var options = new ShapefileReaderOptions { GeometryBuilderMode = GeometryBuilderMode.IgnoreInvalidShapes };
            using (var stream = new MemoryStream(_shpBytes, false))
            using (var reader = Shp.OpenRead(stream, options))
            {
                var fileType = (ShapeType)(int)reader.ShapeType;
                int recordNumber = 0;
                while (reader.Read())
                {
                    recordNumber++;
                    var geometry = reader.Geometry;
                    if (geometry == null || geometry.IsEmpty)
                    {
                        yield return new Shape(ShapeType.NullShape, recordNumber);
                    }
                    else if (fileType == ShapeType.Polygon)
                    {
                        yield return new ShapePolygon(recordNumber, Rings(geometry));
                    }
                    else
                    {
                        yield return new Shape(fileType, recordNumber);
                    }
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            _shpBytes = null;
        }

        /// <summary>
        /// Each polygon's outer ring followed by its holes.
        /// </summary>
        private static List<PointD[]> Rings(Geometry geometry)
        {
            var parts = new List<PointD[]>();
            for (int i = 0; i < geometry.NumGeometries; i++)
            {
                var polygon = (Polygon)geometry.GetGeometryN(i);
                parts.Add(ToPoints(polygon.ExteriorRing));
                foreach (var hole in polygon.InteriorRings)
                {
                    parts.Add(ToPoints(hole));
                }
            }
            return parts;
        }

        private static PointD[] ToPoints(LineString ring)
        {
            return ring.Coordinates.Select(c => new PointD(c.X, c.Y)).ToArray();
        }
    }
}
