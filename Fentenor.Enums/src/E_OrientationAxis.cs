/*
 * Names the three rotation axes with implicit values: Roll 0, Pitch 1, Yaw 2.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_OrientationAxis
    {
        Roll,
        Pitch,
        Yaw
    }
}
