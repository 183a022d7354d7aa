/*
 * Only two values exist, InnerRing 0 and OuterRing 1; every other member aliases one of them, so
 * Left, PRIMARY and FOCUSED_CONTROL all equal InnerRing.
 */
namespace Fentenor.Enums {
	public enum E_DashEncoderKnob {
		InnerRing = 0,
		OuterRing,
		RightOrSecondaryOrBottomOrOuter = OuterRing,
		Left = InnerRing,
		PRIMARY = InnerRing,
		Knob1 = InnerRing,
		SmallLeftEncoder = InnerRing,
		Right = OuterRing,
		BigRightEncoder = OuterRing,
		eofs_DashEncoderKnob_FSettingsF = InnerRing,
		FOCUSED_CONTROL = InnerRing,
		eGeneralConfig = InnerRing,
	}
}
