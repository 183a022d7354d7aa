/*
 * Lists swath line states valued 0 to 13 by position; the default is Planned, while None is 7.
 */
namespace Fentenor.Enums
{
    public enum E_SwathLineState
    {
        Planned = 0,
        Inbetween,
        Flown,
        PaintedOnly,
        Empty,
        Starting,
        Incomplete,
        None,
        SwathedSingleLine,
        SwathedAndShifted,
        Started,
        FlightCondition,
        Ref,
        Target,
    }
}
