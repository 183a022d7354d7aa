/*
 * Lists serial baud rate choices whose values run 0 to 8 by position, so B28800 (7) and B14400 (8)
 * come after BR115200 (6); the rate itself is only in the description text.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_SerialBaudRates
    {
        [DescriptionAttribute("1,200")]
        BR1200 = 0,
        [DescriptionAttribute("4,800")]
        BR4800,
        [DescriptionAttribute("9,600")]
        BR9600,
        [DescriptionAttribute("19,200")]
        BR19200,
        [DescriptionAttribute("38,400")]
        BR38400,
        [DescriptionAttribute("57,600")]
        BR57600,
        [DescriptionAttribute("115,200")]
        BR115200,
        [DescriptionAttribute("28,800")]
        B28800,
        [DescriptionAttribute("14,400")]
        B14400,
    }

    public enum E_SerialFlowControl
    {
        None,
    }
}
