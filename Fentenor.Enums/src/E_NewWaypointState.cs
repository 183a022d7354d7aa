/*
 * Lists the steps of new waypoint entry numbered 0 to 7. The aliases reuse those numbers, so Idle,
 * Normal and State0Off all equal none.
 */
using Fentenor.Languages;
using System;

namespace Fentenor.Enums
{
    public enum E_NewWaypointState
    {
        none,
        Latitude,
        Longitude,
        Type,
        Name,
        CanadianEntry,
        CanadianType,
        CanadianName,
        Idle = none,
        Normal = none,
        State0Off = none,
        NewWaypointLatitudeSet = Longitude,
        LatitudeLongitudeMetric = Latitude,
        StatuteComplete = CanadianName,
        MetricTypeSelection = CanadianType,
    }
}
