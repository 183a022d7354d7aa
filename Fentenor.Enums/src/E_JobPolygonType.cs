/*
 * Job polygon types. Only values 0 to 2 carry Description text from System.ComponentModel, and
 * values 3 to 5 have no attribute.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_JobPolygonType : int
    {
        [Description("Default")]  Default = 0,
        [Description("Inclusion Only")]  InclusionOnly = 1,
        [Description("Exclusion Only")]  ExclusionOnly = 2,
        RunTimeType = 3,
        AssignmentDataType = 4,
        ClockwiseIsWaterType = 5,
    }
}
