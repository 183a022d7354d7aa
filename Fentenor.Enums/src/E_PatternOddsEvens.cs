/*
 * Odds is 0 and Evens is 1. Normal aliases Odds and Left aliases Evens, each with the matching
 * description string.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_PatternOddsEvens
    {
        [LocalizedDescription("Enum_Pattern_SwathLinesOdd")]
        Odds = 0,
        [LocalizedDescription("Enum_Pattern_SwathLinesEven")]
        Evens = 1,
        [LocalizedDescription("Enum_Pattern_SwathLinesEven")]
        Left = Evens,
        [LocalizedDescription("Enum_Pattern_SwathLinesOdd")]
        Normal = Odds
    }
}
