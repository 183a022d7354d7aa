/*
 * Pin kinds run 0 to 17 with explicit values, and only the first three carry description strings.
 * NONE is 15, so default(E_PinType) is Field. Obstacle, ObstacleLine and ObstaclePoint are three
 * distinct values.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_PinType
    {
        [LocalizedDescription("Enum_PinType_Field")]
        Field = 0,
        [LocalizedDescription("Enum_PinType_Airport")]
        Airport = 1,
        [LocalizedDescription("Dialog_Tab_Other")]
        Other = 2,
        Base = 3,
        Load = 4,
        Both = 5,
        GeneralPin = 6,
        Waypoint = 7,
        Marker = 8,
        PP_General = 9,
        Headland = 10,
        Structure = 11,
        Obstacle = 12,
        ANALOG = 13,
        DIGITAL = 14,
        NONE = 15,
        ObstacleLine = 16,
        ObstaclePoint = 17
    }
}
