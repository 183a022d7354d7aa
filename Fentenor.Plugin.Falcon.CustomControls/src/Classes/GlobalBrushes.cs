/*
 * Central palette of WPF brushes: each named color property parses a fixed hex string into a
 * SolidColorBrush every time it is read, and role properties such as button backgrounds and text
 * colors just return one of those named colors. Two switch lookups turn an error state or an
 * E_GlobalBrush value into a brush, falling back to Transparent and White respectively. ColorList
 * and GetColorFromSelectionString map between E_GlobalBrush members and their ToName() strings,
 * and any string that matches no name comes back as SkyBlue.
 */
using Fentenor.Enums;
using Fentenor.Model;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace Fentenor.Plugin.Falcon.CustomControls.Classes
{
    /// <summary>
    /// Every member is static and nothing is cached, so each read computes its brush or list
    /// afresh.
    /// </summary>
    public class GlobalBrushes
    {
   



        /// <summary>
        /// Map an E_ErrorState value to a specific brush
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        public static System.Windows.Media.Brush ConvertErrorToGlobalBrush(E_ErrorState error)
        {
            // GPS_Error gives Orange and Link_Error gives Red; Off, and any other value including
            // an out-of-range cast, falls through to the framework's Transparent brush rather than
            // a palette color.
            switch (error)
            {
                case E_ErrorState.GPS_Error:
                    return GlobalBrushes.Orange;
                case E_ErrorState.Link_Error:
                    return GlobalBrushes.Red;
                case E_ErrorState.Off:
                default:
                    return System.Windows.Media.Brushes.Transparent;
            }
        }

        /// <summary>
        /// Parsed from its hex string each time the getter runs, so callers do not share one stored
        /// brush through this property.
        /// </summary>
        public static System.Windows.Media.Brush Blue
        {
            get
            {
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#0b96ff");
            }

        }

        /// <summary>
        /// Role aliases carry no color of their own: ButtonSelectedBrush and
        /// DropDownButtonBackground read Blue, so changing Blue's hex changes all three.
        /// </summary>
        public static System.Windows.Media.Brush ButtonSelectedBrush 
        {
            get
            {
                return Blue;
            }
        }

        public static System.Windows.Media.Brush DropDownButtonBackground
        {
            get
            {
                return Blue;
            }
        }

        /// <summary>
        /// Action, information and input backgrounds delegate to Orange, Gray and Mauve; Orange is
        /// also the GPS_Error brush, so those two stay tied together.
        /// </summary>
        public static System.Windows.Media.Brush ActionButtonBackground
        {
            get
            {
                return Orange;
            }
        }

        public static System.Windows.Media.Brush InformationButtonBackground
        {
            get
            {
                return Gray;
            }
        }

        public static System.Windows.Media.Brush InputButtonBackground
        {
            get
            {
                return Mauve;
            }
        }

        public static System.Windows.Media.Brush DarkText
        {
            get
            {
                // DarkText has its own literal and no E_GlobalBrush member, so ConvertFromEnum,
                // ColorList and GetColorFromSelectionString cannot reach it.
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#060C2F");
            }

        }

        /// <summary>
        /// Reuses White, so light text follows any change to that getter.
        /// </summary>
        public static System.Windows.Media.Brush LightText
        {
            get
            {
                return GlobalBrushes.White;
            }

        }


        /// <summary>
        /// Like DarkText, reachable only by property name, not through the enum lookups.
        /// </summary>
        public static System.Windows.Media.Brush ButtonDefaultBrush
        {
            get
            {
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#2b3099");
            }

        }



        /// <summary>
        /// Same color as Blue, because hex digits are read without regard to case; the enum still
        /// keeps AquaBackground and AerialBlue as separate entries.
        /// </summary>
        public static System.Windows.Media.Brush AquaBackground
        {
            get
            {
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#0B96FF");
            }

        }


        public static System.Windows.Media.Brush White
        {
            get
            {
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFF");
            }

        }


        public static System.Windows.Media.Brush LimeGreen
        {
            get
            {
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#32CD32");
            }

        }

        /// <summary>
        /// PaleGreen, and DarkYellow below, have no enum member, so the enum lookups and ColorList
        /// never produce them.
        /// </summary>
        public static System.Windows.Media.Brush PaleGreen
        {
            get
            {
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#98FB98");
            }

        }


        public static System.Windows.Media.Brush Yellow
        {
            get
            {
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFF00");
            }

        }


        public static System.Windows.Media.Brush DarkYellow
        {
            get
            {
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#CCCC00");
            }

        }


        /// <summary>
        /// Also returned by ConvertErrorToGlobalBrush for Link_Error.
        /// </summary>
        public static System.Windows.Media.Brush Red
        {
            get
            {
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#FF0000");
            }

        }


        public static System.Windows.Media.Brush Black
        {
            get
            {
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#000000");
            }

        }


        public static System.Windows.Media.Brush Green
        {
            get
            {
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#0aac4e");
            }

        }


        public static System.Windows.Media.Brush Gray
        {
            get
            {
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#A9A9A9");
            }

        }



        public static System.Windows.Media.Brush Orange
        {
            get
            {
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#e67800");
            }

        }


        public static System.Windows.Media.Brush DarkGray
        {
            get
            {
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#808080");
            }

        }


        public static System.Windows.Media.Brush DarkGreen
        {
            get
            {
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#006400");
            }

        }


        public static System.Windows.Media.Brush Purple
        {
            get
            {
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#7930d0");
            }

        }


        public static System.Windows.Media.Brush Mauve
        {
            get
            {
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#92138e");
            }

        }


        public static System.Windows.Media.Brush Gold
        {
            get
            {
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#ffb924");
            }

        }


        public static System.Windows.Media.Brush SkyBlue
        {
            get
            {
                return (SolidColorBrush)new BrushConverter().ConvertFrom("#87CEEB");
            }

        }


        /// <summary>
        /// Map an E_GlobalBrush value to a specific brush
        /// </summary>
        /// <param name="GB"></param>
        /// <returns></returns>
        public static System.Windows.Media.Brush ConvertFromEnum(E_GlobalBrush GB)
        {
            // Each case returns the property of the same color, except that the enum member
            // AerialBlue maps to the Blue property; the enum spells white in lower case.
            switch (GB)
            {
                case E_GlobalBrush.AerialBlue:
                    return GlobalBrushes.Blue;
                case E_GlobalBrush.AquaBackground:
                    return GlobalBrushes.AquaBackground;
                case E_GlobalBrush.white:
                    return GlobalBrushes.White;
                case E_GlobalBrush.LimeGreen:
                    return GlobalBrushes.LimeGreen;
                case E_GlobalBrush.Yellow:
                    return GlobalBrushes.Yellow;
                case E_GlobalBrush.Red:
                    return GlobalBrushes.Red;
                case E_GlobalBrush.Black:
                    return GlobalBrushes.Black;
                case E_GlobalBrush.Green:
                    return GlobalBrushes.Green;
                case E_GlobalBrush.Gray:
                    return GlobalBrushes.Gray;
                case E_GlobalBrush.Orange:
                    return GlobalBrushes.Orange;
                case E_GlobalBrush.DarkGray:
                    return GlobalBrushes.DarkGray;
                case E_GlobalBrush.DarkGreen:
                    return GlobalBrushes.DarkGreen;
                case E_GlobalBrush.Purple:
                    return GlobalBrushes.Purple;
                case E_GlobalBrush.Mauve:
                    return GlobalBrushes.Mauve;
                case E_GlobalBrush.Gold:
                    return GlobalBrushes.Gold;
                case E_GlobalBrush.SkyBlue:
                    return GlobalBrushes.SkyBlue;
                // A value with no case, such as an out-of-range cast, yields White instead of
                // throwing.
                default:
                    return GlobalBrushes.White;
            }
        }



        /// <summary>
        /// List of Color names
        /// </summary>
        public static List<string> ColorList
        {
            // Builds a new list on each read, in the same order as the cases in ConvertFromEnum,
            // so changes a caller makes to the returned list do not affect later reads.
            get => new List<string> { E_GlobalBrush.AerialBlue.ToName(), E_GlobalBrush.AquaBackground.ToName(),
                                        E_GlobalBrush.white.ToName(),E_GlobalBrush.LimeGreen.ToName(), E_GlobalBrush.Yellow.ToName(), E_GlobalBrush.Red.ToName(),
                                        E_GlobalBrush.Black.ToName(), E_GlobalBrush.Green.ToName(), E_GlobalBrush.Gray.ToName(),E_GlobalBrush.Orange.ToName(),
                                        E_GlobalBrush.DarkGray.ToName(), E_GlobalBrush.DarkGreen.ToName(), E_GlobalBrush.Purple.ToName(), E_GlobalBrush.Mauve.ToName(),
                                        E_GlobalBrush.Gold.ToName(), E_GlobalBrush.SkyBlue.ToName()  };
        }

        /// <summary>
        /// Reverse of ColorList: compares the text with each member's ToName() result using
        /// string.Equals, which is ordinal and case-sensitive, so a differently cased name matches
        /// nothing; a null selection throws NullReferenceException because Equals is called on it.
        /// </summary>
        public static E_GlobalBrush GetColorFromSelectionString(string selection)
        {
            if (selection.Equals(E_GlobalBrush.AerialBlue.ToName())) return E_GlobalBrush.AerialBlue;
            if (selection.Equals(E_GlobalBrush.AquaBackground.ToName())) return E_GlobalBrush.AquaBackground;
            if (selection.Equals(E_GlobalBrush.white.ToName())) return E_GlobalBrush.white;
            if (selection.Equals(E_GlobalBrush.LimeGreen.ToName())) return E_GlobalBrush.LimeGreen;
            if (selection.Equals(E_GlobalBrush.Red.ToName())) return E_GlobalBrush.Red;
            if (selection.Equals(E_GlobalBrush.Black.ToName())) return E_GlobalBrush.Black;
            if (selection.Equals(E_GlobalBrush.Green.ToName())) return E_GlobalBrush.Green;
            if (selection.Equals(E_GlobalBrush.Gray.ToName())) return E_GlobalBrush.Gray;
            if (selection.Equals(E_GlobalBrush.Orange.ToName())) return E_GlobalBrush.Orange;
            if (selection.Equals(E_GlobalBrush.DarkGray.ToName())) return E_GlobalBrush.DarkGray;
            if (selection.Equals(E_GlobalBrush.DarkGreen.ToName())) return E_GlobalBrush.DarkGreen;
            if (selection.Equals(E_GlobalBrush.Purple.ToName())) return E_GlobalBrush.Purple;
            if (selection.Equals(E_GlobalBrush.Mauve.ToName())) return E_GlobalBrush.Mauve;
            if (selection.Equals(E_GlobalBrush.Gold.ToName())) return E_GlobalBrush.Gold;
            // Yellow is checked last here although it is fifth in ColorList; the order only
            // matters if two members share a name, in which case the earlier check wins.
            if (selection.Equals(E_GlobalBrush.Yellow.ToName())) return E_GlobalBrush.Yellow;

            // Reached both by SkyBlue's own name and by any text matching no name, so the result
            // cannot tell those two cases apart.
            return E_GlobalBrush.SkyBlue;

        }
    }
}
