/*
 * Lists swath types: ManualPilotEntry is 0 and BoomShutoff is 1.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_SwathType
    {
        ManualPilotEntry = 0,
        BoomShutoff,
    }
}
