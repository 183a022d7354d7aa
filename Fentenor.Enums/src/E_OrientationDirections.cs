/*
 * Six body-relative directions take the values 0 to 5. The compass and up/down names are aliases
 * that share both value and description string with them, so North equals Nose and Down equals
 * Ground.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_OrientationDirections
    {
        [LocalizedDescription("Enum_Orient_TowardTheNose")]
        Nose = 0,
        [LocalizedDescription("Enum_Orient_TowardTheSky")]
        Sky = 1,
        [LocalizedDescription("Enum_Orient_TowardTheTail")]
        Tail = 2,
        [LocalizedDescription("Enum_Orient_TowardTheGround")]
        Ground = 3,
        /// <summary>
        /// Opposites are not a fixed offset apart: Nose and Tail differ by 2, but Port and
        /// Starboard differ by 1. An opposite can't be found by adding a constant.
        /// </summary>
        [LocalizedDescription("Enum_Orient_ToPort")]
        Port = 4,
        [LocalizedDescription("Enum_Orient_ToStarboard")]
        Starboard = 5,
        [LocalizedDescription("Enum_Orient_TowardTheNose")]
        North = Nose,
        [LocalizedDescription("Enum_Orient_TowardTheTail")]
        South = Tail,
        [LocalizedDescription("Enum_Orient_TowardTheSky")]
        Up = Sky,
        [LocalizedDescription("Enum_Orient_TowardTheGround")]
        Down = Ground,
        [LocalizedDescription("Enum_Orient_ToPort")]
        West = Port,
        [LocalizedDescription("Enum_Orient_ToStarboard")]
        East = Starboard
    }
}
