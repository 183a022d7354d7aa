/*
 * Lists filter tolerance settings: Off at 0, then 5% steps up to 50% at values 1 to 10, each with
 * a displayed description. Further named members follow without descriptions.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    /// <summary>
    /// Each percent member's value times five gives its percentage; for example, Percent_25 is 5
    /// and shows 25%. Maximum follows at 11, and the last member, TenPercent, is 33.
    /// </summary>
    public enum E_IFLiquidFilterTolerance : int
	{
		[LocalizedDescription("Global_Text_Off")]         Off,
		[Description("5%")]         Percent_05,	// 5%
		[Description("10%")]        Percent_10,	// 10%
		[Description("15%")]        Percent_15,	// 15%
		[Description("20%")]        Percent_20,	// 20%
		[Description("25%")]        Percent_25,	// 25%
		[Description("30%")]        Percent_30,	// 30%
		[Description("35%")]        Percent_35,	// 35%
		[Description("40%")]        Percent_40,	// 40%
		[Description("45%")]        Percent_45,	// 45%
		[Description("50%")]        Percent_50,	// 50%
		Maximum,
		EpCalciumArsenate,
		U46Azinphosmethyl,
		U46LargeScreen,
		Y46QWPowderChalk,
		MOInline,
		Y8070ScreenMagnetic,
		Y804080Inline,
		MOBreakaway,
		Center3Way,
		FloodJet,
		U46OptionalScreen,
		Minimum,
		NineteenPercent,
		EighteenPercent,
		SeventeenPercent,
		SixteenPercent,
		FifteenPercent,
		FourteenPercent,
		ThirteenPercent,
		TwelvePercent,
		ElevenPercent,
		TenPercent,
	}
}
