namespace Fentenor.Enums {
	/// <summary>
	/// InnerRing is 0 and OuterRing is 1.
	/// </summary>
	public enum E_DashEncoderKnob {
		InnerRing = 0,
		OuterRing
	}
}
