/*
 * Converts between whole-unit measurements and integer counts of thirty-seconds or sixteenths, in
 * both directions. The formatters split a count with integer division and modulo, then print the
 * whole part followed by an inch mark, or the whole part and the fraction's enum name, or the
 * fraction alone. The parsers accept a mixed number ("w n/d"), a bare fraction ("n/d") or a whole
 * number, each with one trailing character that is always dropped. They scale the numerator to the
 * target unit through a denominator switch. Every parser returns -1 as its failure value, so a
 * successful parse never yields a negative count unless the input holds a negative number.
 */
using Fentenor.Enums;


namespace Fentenor.Model
{
    public static class FractionalConversionClass
    {
        #region ThirtySecond

        /// <summary>
        /// The uint overload casts to int and reuses the int logic. In the default unchecked
        /// context, a uint above int.MaxValue wraps to a negative int.
        /// </summary>
        public static string ThirtySecondValueToString(uint value)
        {
            return ThirtySecondValueToString((int)value);
        }

        /// <summary>
        /// Splits the count into whole units and a leftover number of thirty-seconds. For example,
        /// 45 gives 45 / 32 = 1 and 45 % 32 = 13, so the result is "1 " followed by the name of
        /// enum value 13.
        /// </summary>
        public static string ThirtySecondValueToString(int value)
        {
            // C# integer division truncates toward zero, so for a negative value the remainder is
            // zero or negative. The remainder > 0 branch is then skipped, and only the whole part
            // and the inch mark are printed.
            int wholeNumber = value / 32;
            int remainder = value % 32;

            if (remainder > 0)
            {
                if (wholeNumber > 0)
                {
                    return string.Format("{0} {1}", wholeNumber, ((E_FractionalsThirtySeconds)remainder).ToName(false, true));
                }
                else
                {
                    // With no whole part, the fraction is printed alone instead of with a leading
                    // "0 ". For example, 13 gives just the name of enum value 13.
                    return string.Format("{0}", ((E_FractionalsThirtySeconds)remainder).ToName(false, true));
                }
            }
            else
            {
                // This branch handles exact multiples of 32: 64 prints as 2 followed by an inch
                // mark, and 0 prints as 0 followed by an inch mark.
                return string.Format("{0}\"", wholeNumber);
            }
        }

        public static string ThirtySecondValueWholeNumberToString(uint value)
        {
            return ThirtySecondValueWholeNumberToString((int)value);
        }

        public static string ThirtySecondValueWholeNumberToString(int value)
        {
            int wholeNumber = value / 32;
            // Any leftover thirty-seconds are discarded. For example, 45 still prints as 1
            // followed by an inch mark.
            return string.Format("{0}\"", wholeNumber);
        }

        public static string ThirtySecondValueFractionToString(uint value)
        {
            return ThirtySecondValueFractionToString((int)value);
        }

        public static string ThirtySecondValueFractionToString(int value)
        {
            // Only the remainder is used. An exact multiple such as 64 therefore passes enum value
            // 0 to ToName, and what that prints depends on how the enum defines 0.
            int remainder = value % 32;
            return string.Format("{0}", ((E_FractionalsThirtySeconds)remainder).ToName(false, true));
        }

        /// <summary>
        /// Parses text back to a count of thirty-seconds. The branches are chosen by whether the
        /// input contains "/" and a space. In every branch the final character is cut off before
        /// parsing, so the input must end with one extra character, such as the inch mark the
        /// formatters write.
        /// </summary>
        public static int ThirtySecondStringToValue(string input)
        {
            if (input == null || input.Length == 0)
                return -1;

            if (input.Contains("/"))
            {
                int remainder;

                if (input.Contains(" "))
                {
                    string w = input.Substring(0, input.IndexOf(" "));
                    // Reads the numerator as the text between the first space and the first slash.
                    // For example, `1 3/8"` (length 6, space at 1, slash at 3) gives w = "1", n =
                    // Substring(2, 1) = "3" and d = Substring(4, 1) = "8". If the slash comes
                    // before the space, the length argument is negative and Substring throws
                    // ArgumentOutOfRangeException.
                    string n = input.Substring(input.IndexOf(" ") + 1, input.IndexOf("/")-input.IndexOf(" ") - 1);
                    string d = input.Substring(input.IndexOf("/") + 1, input.Length - input.IndexOf("/") - 2);

                    // IsNumeric accepts anything double.TryParse accepts, such as "1.5". The
                    // int.TryParse calls below still reject such text, and the method then returns
                    // -1.
                    bool bW = IsNumeric(w);
                    bool bN = IsNumeric(n);
                    bool bD = IsNumeric(d);

                    if (bW && bN && bD)
                    {
                        if (int.TryParse(w, out int wholenumber))
                        {
                            if (int.TryParse(n, out int numerator))
                            {
                                if (int.TryParse(d, out int deno))
                                {
                                    // Scales the numerator so that it counts thirty-seconds:
                                    // halves ×16, quarters ×8, eighths ×4, sixteenths ×2. Any
                                    // other denominator falls into default and is taken as
                                    // thirty-seconds, so "3/5" gives 3.
                                    switch (deno)
                                    {
                                        case 2:
                                            remainder = numerator * 16;
                                            break;
                                        case 4:
                                            remainder = numerator * 8;
                                            break;
                                        case 8:
                                            remainder = numerator * 4;
                                            break;
                                        case 16:
                                            remainder = numerator * 2;
                                            break;
                                        case 32:
                                        default:
                                            remainder = numerator;
                                            break;
                                    }

                                    // For `1 3/8"` this returns 1 × 32 + 3 × 4 = 44. The numerator
                                    // is not bounded by the denominator, so `1 40/32"` gives 72.
                                    return wholenumber * 32 + remainder;
                                }
                                else
                                    return -1;
                            }
                            else
                                return -1;
                        }
                        else
                            return -1;
                    }
                    else
                        return -1;
                }
                else
                {
                    // There is no whole part, so the numerator runs from the start of the text to
                    // the slash. For example, `3/4"` gives n = "3" and d = "4", and the result is
                    // 3 × 8 = 24.
                    string n = input.Substring(0, input.IndexOf("/"));
                    string d = input.Substring(input.IndexOf("/") + 1, input.Length - input.IndexOf("/") - 2);

                    bool bN = IsNumeric(n);
                    bool bD = IsNumeric(d);

                    if (bN && bD)
                    {
                        if (int.TryParse(n, out int numerator))
                        {
                            if (int.TryParse(d, out int deno))
                            {
                                switch (deno)
                                {
                                    case 2:
                                        remainder = numerator * 16;
                                        break;
                                    case 4:
                                        remainder = numerator * 8;
                                        break;
                                    case 8:
                                        remainder = numerator * 4;
                                        break;
                                    case 16:
                                        remainder = numerator * 2;
                                        break;
                                    case 32:
                                    default:
                                        remainder = numerator;
                                        break;
                                }

                                return remainder;
                            }
                            else
                                return -1;
                        }
                        else
                            return -1;
                    }
                    else
                        return -1;
                }
            }
            else
            {
                // With no slash, the input is treated as a whole number plus one trailing
                // character. `2"` gives 64. A bare "5" becomes "", which fails int.TryParse and
                // returns -1.
                string w = input.Substring(0, input.Length - 1);
                if (int.TryParse(w, out int wholenumber))
                {
                    return wholenumber * 32;
                }
                else
                    return -1;
            }

        }
        #endregion ThirtySecond

        #region Sixteenth

        public static string SixteenthValueToString(uint value)
        {
            return SixteenthValueToString((int)value);
        }

        /// <summary>
        /// Uses the same split as the thirty-seconds formatter but with base 16. For example, 21
        /// gives 1 and 5, so the result is "1 " followed by the name of E_FractionalsSixteenth
        /// value 5.
        /// </summary>
        public static string SixteenthValueToString(int value)
        {
            int wholeNumber = value / 16;
            int remainder = value % 16;

            if (remainder > 0)
            {
                if (wholeNumber > 0)
                {
                    return string.Format("{0} {1}", wholeNumber, ((E_FractionalsSixteenth)remainder).ToName(false, true));
                }
                else
                {
                    return string.Format("{0}", ((E_FractionalsSixteenth)remainder).ToName(false, true));
                }
            }
            else
            {
                return string.Format("{0}\"", wholeNumber);
            }
        }

        public static string SixteenthValueWholeNumberToString(uint value)
        {
            return SixteenthValueWholeNumberToString((int)value);
        }

        public static string SixteenthValueWholeNumberToString(int value)
        {
            int wholeNumber = value / 16;
            return string.Format("{0}\"", wholeNumber);
        }

        public static string SixteenthValueFractionToString(uint value)
        {
            return SixteenthValueFractionToString((int)value);
        }

        public static string SixteenthValueFractionToString(int value)
        {
            int remainder = value % 16;
            return string.Format("{0}", ((E_FractionalsSixteenth)remainder).ToName(false, true));
        }

        /// <summary>
        /// Uses the same three input shapes and trailing-character rule as
        /// ThirtySecondStringToValue, scaled to sixteenths. For example, `1 3/8"` gives 1 × 16 + 3
        /// × 2 = 22.
        /// </summary>
        public static int SixteenthStringToValue(string input)
        {
            if (input == null || input.Length == 0)
                return -1;

            if (input.Contains("/"))
            {
                int remainder;

                if (input.Contains(" "))
                {
                    string w = input.Substring(0, input.IndexOf(" "));
                    string n = input.Substring(input.IndexOf(" ") + 1, input.IndexOf("/") - input.IndexOf(" ") - 1);
                    string d = input.Substring(input.IndexOf("/") + 1, input.Length - input.IndexOf("/") - 2);

                    bool bW = IsNumeric(w);
                    bool bN = IsNumeric(n);
                    bool bD = IsNumeric(d);

                    if (bW && bN && bD)
                    {
                        if (int.TryParse(w, out int wholenumber))
                        {
                            if (int.TryParse(n, out int numerator))
                            {
                                if (int.TryParse(d, out int deno))
                                {
                                    // Scales the numerator by 8 for halves, 4 for quarters and 2
                                    // for eighths. A denominator of 32 or any other value falls
                                    // into default, so "5/32" is counted as 5 sixteenths.
                                    switch (deno)
                                    {
                                        case 2:
                                            remainder = numerator * 8;
                                            break;
                                        case 4:
                                            remainder = numerator * 4;
                                            break;
                                        case 8:
                                            remainder = numerator * 2;
                                            break;
                                        case 16:
                                        default:
                                            remainder = numerator;
                                            break;
                                    }

                                    return wholenumber * 16 + remainder;
                                }
                                else
                                    return -1;
                            }
                            else
                                return -1;
                        }
                        else
                            return -1;
                    }
                    else
                        return -1;
                }
                else
                {
                    string n = input.Substring(0, input.IndexOf("/"));
                    string d = input.Substring(input.IndexOf("/") + 1, input.Length - input.IndexOf("/") - 2);

                    bool bN = IsNumeric(n);
                    bool bD = IsNumeric(d);

                    if (bN && bD)
                    {
                        if (int.TryParse(n, out int numerator))
                        {
                            if (int.TryParse(d, out int deno))
                            {
                                switch (deno)
                                {
                                    case 2:
                                        remainder = numerator * 8;
                                        break;
                                    case 4:
                                        remainder = numerator * 4;
                                        break;
                                    case 8:
                                        remainder = numerator * 2;
                                        break;
                                    case 16:
                                    default:
                                        remainder = numerator;
                                        break;
                                }

                                return remainder;
                            }
                            else
                                return -1;
                        }
                        else
                            return -1;
                    }
                    else
                        return -1;
                }
            }
            else
            {
                // For example, `3"` becomes "3" and returns 48.
                string w = input.Substring(0, input.Length - 1);
                if (int.TryParse(w, out int wholenumber))
                {
                    return wholenumber * 16;
                }
                else
                    return -1;
            }

        }
        #endregion Sixteenth

        /// <summary>
        /// This is an extension method, so it can be called as text.IsNumeric(). It parses with the
        /// current culture and the default number style, so surrounding white space and thousands
        /// separators are accepted.
        /// </summary>
        public static bool IsNumeric(this string text)
        {
            return double.TryParse(text, out double _);
        }
    }
}
