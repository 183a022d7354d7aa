
/*
 * Names brush colours. The first sixteen members have localized colour names, the next colours and
 * the Default_Foreground entries have none, and three aliases at the end reuse earlier values.
 */
namespace Fentenor.Enums
{
	/// <summary>
	/// Values are implicit from 0, so inserting a member shifts every later value; currently
	/// SkyBlue is 15, Default_Foreground is 27 and HotPink is 39.
	/// </summary>
	public enum E_GlobalBrush : int
	{
		[LocalizedDescription("Global_Text_Blue")]          Blue,
		[LocalizedDescription("Global_Text_Aqua")]          Aqua,      //Lt. blue
		[LocalizedDescription("Global_Text_White")]         White,
		[LocalizedDescription("Global_Text_Lime")]          LimeGreen,
		[LocalizedDescription("Global_Text_Yellow")]        Yellow,
		[LocalizedDescription("Global_Text_Red")]           Red,
		[LocalizedDescription("Global_Text_Black")]         Black,
		[LocalizedDescription("Global_Text_Green")]         Green,
		[LocalizedDescription("Global_Text_Gray")]          Gray,
		[LocalizedDescription("Global_Text_Orange")]        Orange,
		[LocalizedDescription("Global_Text_DarkGray")]      DarkGray,
		[LocalizedDescription("Global_Text_DarkGreen")]     DarkGreen,
		[LocalizedDescription("Global_Text_Purple")]        Purple,    //Like Indigo / Dark Magenta
		[LocalizedDescription("Global_Text_Mauve")]         Mauve,     //Like light purple
		[LocalizedDescription("Global_Text_Gold")]          Gold,
		[LocalizedDescription("Global_Text_LightBlue")]     SkyBlue,
		eRedAzaleaD,
		DarkBlue,
		eForest,
		eVioletDark,
		DarkMaroon,
		DarkSlateBlue,
		DarkRed,
		DarkOrange,
		MediumGray,
		LightGray,
		VeryLightGray,
		Default_Foreground,
		Default_Foreground_Error,
		Default_Foreground_Warning,
		RedText,
		BlueViolet,
		Chocolate,
		DarkGoldenRod,
		DodgerBlue,
		Firebrick,
		MidnightBlue,
		Navy,
		DarkKhaki,
		HotPink,
		/// <summary>
		/// AerialBlue, AquaBackground and white equal Blue (0), Aqua (1) and White (2), so they add
		/// no new values. The member white differs from White only by letter case.
		/// </summary>
		[LocalizedDescription("Global_Text_Blue")] AerialBlue = Blue,
		[LocalizedDescription("Global_Text_Aqua")] AquaBackground = Aqua,
		[LocalizedDescription("Global_Text_White")] white = White,
	}
}
