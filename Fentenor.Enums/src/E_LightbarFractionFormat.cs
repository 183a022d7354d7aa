/*
 * Fraction formats 0 to 4. Only Expanded and Reduced carry description keys.
 */
namespace Fentenor.Enums
{
    public enum E_LightbarFractionFormat : int
    {
        [LocalizedDescription("Enum_Fraction_ExpandedFractionsEx")]  Expanded = 0,
        [LocalizedDescription("Enum_Fraction_ReducedFractionsEx")]  Reduced = 1,
        AsAFraction = 2,
        AsDecimal = 3,
        Span53 = 4,
    }
}
