/*
 * Seven display LEDs with explicit indexes 0 to 6, each with a Description equal to its name.
 */
using System.ComponentModel;
namespace Fentenor.Enums
{
	public enum E_DisplayLEDID
	{
		[Description("Software")]
		Software = 0,
		[Description("Power")]
		Power = 1,
		[Description("CPU")]
		CPU = 2,
		[Description("GPS")]
		GPS = 3,
		[Description("ADSB")]
		ADSB = 4,
		[Description("Communication")]
		Communication = 5,
		[Description("Cloud")]
		Cloud = 6
	}
}
