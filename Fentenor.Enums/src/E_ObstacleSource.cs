/*
 * Unknown is -1, below FAA_DOF, Falcon and File at 0, 1 and 2. default(E_ObstacleSource) is
 * therefore FAA_DOF.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_ObstacleSource
    {
        [Description("Unknown")]
        Unknown = -1,
        [Description("FAA DOF")]
        FAA_DOF = 0,
        [Description("Falcon Obstacle")]
        Falcon = 1,
        [Description("User Obstacle File")]
        File = 2,
    }
}
