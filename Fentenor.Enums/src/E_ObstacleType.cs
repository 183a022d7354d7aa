/*
 * Holds Point (0) or LineSegment (1). Obstacle and PointObstacle are aliases of Point and carry
 * its description.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_ObstacleType
    {
        [Description("Point")]
        Point = 0,
        [Description("Line Segment")]
        LineSegment = 1,
        [Description("Point")]
        Obstacle = Point,
        [Description("Point")]
        PointObstacle = Point
    }
}
