/*
 * Lists the PRN numbers that can be chosen. Each member's value is the PRN itself, and its
 * Description text reads PRN followed by that same number. Any (0) stands for no specific PRN and
 * is the default, and NotSelected is an alias of it. The listed values form four runs, 1 to 63,
 * 120 to 158, 183 to 187 and 193 to 202, and the gaps between the runs have no member.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_NovatelPRN
    {
        /// <summary>
        /// Any is 0, so a zero-initialized field holds Any and carries the Any PRN text.
        /// </summary>
        [Description("Any PRN")]
        Any = 0,
        /// <summary>
        /// PRN1 is set to 1 explicitly, and every member after it up to PRN63 takes the next number
        /// implicitly, so PRN63 comes out as 63.
        /// </summary>
        [Description("PRN 1")]
        PRN1 = 1,
        [Description("PRN 2")]
        PRN2,
        [Description("PRN 3")]
        PRN3,
        [Description("PRN 4")]
        PRN4,
        [Description("PRN 5")]
        PRN5,
        [Description("PRN 6")]
        PRN6,
        [Description("PRN 7")]
        PRN7,
        [Description("PRN 8")]
        PRN8,
        [Description("PRN 9")]
        PRN9,
        [Description("PRN 10")]
        PRN10,
        [Description("PRN 11")]
        PRN11,
        [Description("PRN 12")]
        PRN12,
        [Description("PRN 13")]
        PRN13,
        [Description("PRN 14")]
        PRN14,
        [Description("PRN 15")]
        PRN15,
        [Description("PRN 16")]
        PRN16,
        [Description("PRN 17")]
        PRN17,
        [Description("PRN 18")]
        PRN18,
        [Description("PRN 19")]
        PRN19,
        [Description("PRN 20")]
        PRN20,
        [Description("PRN 21")]
        PRN21,
        [Description("PRN 22")]
        PRN22,
        [Description("PRN 23")]
        PRN23,
        [Description("PRN 24")]
        PRN24,
        [Description("PRN 25")]
        PRN25,
        [Description("PRN 26")]
        PRN26,
        [Description("PRN 27")]
        PRN27,
        [Description("PRN 28")]
        PRN28,
        [Description("PRN 29")]
        PRN29,
        [Description("PRN 30")]
        PRN30,
        [Description("PRN 31")]
        PRN31,
        [Description("PRN 32")]
        PRN32,
        [Description("PRN 33")]
        PRN33,
        [Description("PRN 34")]
        PRN34,
        [Description("PRN 35")]
        PRN35,
        [Description("PRN 36")]
        PRN36,
        [Description("PRN 37")]
        PRN37,
        [Description("PRN 38")]
        PRN38,
        [Description("PRN 39")]
        PRN39,
        [Description("PRN 40")]
        PRN40,
        [Description("PRN 41")]
        PRN41,
        [Description("PRN 42")]
        PRN42,
        [Description("PRN 43")]
        PRN43,
        [Description("PRN 44")]
        PRN44,
        [Description("PRN 45")]
        PRN45,
        [Description("PRN 46")]
        PRN46,
        [Description("PRN 47")]
        PRN47,
        [Description("PRN 48")]
        PRN48,
        [Description("PRN 49")]
        PRN49,
        [Description("PRN 50")]
        PRN50,
        [Description("PRN 51")]
        PRN51,
        [Description("PRN 52")]
        PRN52,
        [Description("PRN 53")]
        PRN53,
        [Description("PRN 54")]
        PRN54,
        [Description("PRN 55")]
        PRN55,
        [Description("PRN 56")]
        PRN56,
        [Description("PRN 57")]
        PRN57,
        [Description("PRN 58")]
        PRN58,
        [Description("PRN 59")]
        PRN59,
        [Description("PRN 60")]
        PRN60,
        [Description("PRN 61")]
        PRN61,
        [Description("PRN 62")]
        PRN62,
        /// <summary>
        /// PRN63 closes the first run at value 63.
        /// </summary>
        [Description("PRN 63")]
        PRN63,
        /// <summary>
        /// PRN120 restarts the numbering at 120, skipping 64 to 119, and the members after it count
        /// up implicitly, so PRN158 lands on 158. Inserting a member anywhere in this run would
        /// shift every later value by one and break its match with the Description text.
        /// </summary>
        [Description("PRN 120")]
        PRN120 = 120,
        [Description("PRN 121")]
        PRN121,
        [Description("PRN 122")]
        PRN122,
        [Description("PRN 123")]
        PRN123,
        [Description("PRN 124")]
        PRN124,
        [Description("PRN 125")]
        PRN125,
        [Description("PRN 126")]
        PRN126,
        [Description("PRN 127")]
        PRN127,
        [Description("PRN 128")]
        PRN128,
        [Description("PRN 129")]
        PRN129,
        [Description("PRN 130")]
        PRN130,
        [Description("PRN 131")]
        PRN131,
        [Description("PRN 132")]
        PRN132,
        [Description("PRN 133")]
        PRN133,
        [Description("PRN 134")]
        PRN134,
        [Description("PRN 135")]
        PRN135,
        [Description("PRN 136")]
        PRN136,
        [Description("PRN 137")]
        PRN137,
        [Description("PRN 138")]
        PRN138,
        [Description("PRN 139")]
        PRN139,
        [Description("PRN 140")]
        PRN140,
        [Description("PRN 141")]
        PRN141,
        [Description("PRN 142")]
        PRN142,
        [Description("PRN 143")]
        PRN143,
        [Description("PRN 144")]
        PRN144,
        [Description("PRN 145")]
        PRN145,
        [Description("PRN 146")]
        PRN146,
        [Description("PRN 147")]
        PRN147,
        [Description("PRN 148")]
        PRN148,
        [Description("PRN 149")]
        PRN149,
        [Description("PRN 150")]
        PRN150,
        [Description("PRN 151")]
        PRN151,
        [Description("PRN 152")]
        PRN152,
        [Description("PRN 153")]
        PRN153,
        [Description("PRN 154")]
        PRN154,
        [Description("PRN 155")]
        PRN155,
        [Description("PRN 156")]
        PRN156,
        [Description("PRN 157")]
        PRN157,
        /// <summary>
        /// PRN158 ends the implicit run, and the next member has its value set explicitly.
        /// </summary>
        [Description("PRN 158")]
        PRN158,
        /// <summary>
        /// From PRN183 on, every member is given its value explicitly, so these values do not
        /// depend on the members above. A number in a gap, such as 170, can still be cast to this
        /// type, but Enum.IsDefined returns false for it and it has no Description.
        /// </summary>
        [Description("PRN 183")]
        PRN183 = 183,
        [Description("PRN 184")]
        PRN184 = 184,
        [Description("PRN 185")]
        PRN185 = 185,
        [Description("PRN 186")]
        PRN186 = 186,
        [Description("PRN 187")]
        PRN187 = 187,
        /// <summary>
        /// The last run, 193 to 202, follows the gap after PRN187.
        /// </summary>
        [Description("PRN 193")]
        PRN193 = 193,
        [Description("PRN 194")]
        PRN194 = 194,
        [Description("PRN 195")]
        PRN195 = 195,
        [Description("PRN 196")]
        PRN196 = 196,
        [Description("PRN 197")]
        PRN197 = 197,
        [Description("PRN 198")]
        PRN198 = 198,
        [Description("PRN 199")]
        PRN199 = 199,
        [Description("PRN 200")]
        PRN200 = 200,
        [Description("PRN 201")]
        PRN201 = 201,
        [Description("PRN 202")]
        PRN202 = 202,
        /// <summary>
        /// NotSelected is an alias of Any (0) with the same Any PRN text, so Enum.GetName on 0 may
        /// return either name.
        /// </summary>
        [Description("Any PRN")]
        NotSelected = Any
    }
}
