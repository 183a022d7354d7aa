/*
 * Maps a numeric concern level to a WPF brush on a green, yellow and red scale. Both public
 * methods parse the same three hex colors on each call and use InterpolateColor to blend the red,
 * green and blue channels linearly between a pair of them. GetConcernBrush blends across the whole
 * 0 to 100 range, while GetConcernTempBrush stays solid green at 49 and below and solid red above
 * 65.
 */
using Unity;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using System.Windows;
using System.Windows.Media;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    public partial class FlightDisplayViewModel : Fentenor.Plugin.Falcon.CustomControls.ViewModels.CustomViewModelBase
    {
        // Compute color based on value (0 to 100)
        public static Brush GetConcernBrush(int value)
        {
            double v = value;
            Color green = (Color)ColorConverter.ConvertFromString("#0aac4e");
            Color yellow = (Color)ColorConverter.ConvertFromString("#CCCC00");
            Color red = (Color)ColorConverter.ConvertFromString("#FF0000");
            Color color;

            // Input 75 takes the else branch with fraction (75 - 50) / 50 = 0.5, halfway from
            // yellow to red.
            if (v <= 50)
                color = InterpolateColor(green, yellow, v / 50.0);
            else
                color = InterpolateColor(yellow, red, (v - 50) / 50.0);

            return new SolidColorBrush(color);
        }

        private static Color InterpolateColor(Color color1, Color color2, double fraction)
        {
            // The byte cast truncates, so blending 0 toward 255 at 0.5 gives 127.
            byte r = (byte)(color1.R + (color2.R - color1.R) * fraction);
            byte g = (byte)(color1.G + (color2.G - color1.G) * fraction);
            byte b = (byte)(color1.B + (color2.B - color1.B) * fraction);
            return Color.FromRgb(r, g, b);
        }

        public static Brush GetConcernTempBrush(double value)
        {
            Color green = (Color)ColorConverter.ConvertFromString("#0aac4e");
            Color yellow = (Color)ColorConverter.ConvertFromString("#CCCC00");
            Color red = (Color)ColorConverter.ConvertFromString("#FF0000");
            Color color;

            // Input 52 falls in the second band with fraction (52 - 49) / 6 = 0.5.
            if (value <= 49)
            {
                color = green;
            }
            else if (value <= 55)
            {
                // 49..55 fade green -> yellow
                color = InterpolateColor(green, yellow, (value - 49) / 6.0);
            }
            else if (value <= 65)
            {
                // 55..65 fade yellow -> red
                color = InterpolateColor(yellow, red, (value - 55) / 10.0);
            }
            else
            {
                color = red;
            }

            return new SolidColorBrush(color);
        }
    }
}
