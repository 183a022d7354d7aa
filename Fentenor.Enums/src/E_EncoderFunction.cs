namespace Fentenor.Enums {

    /// <summary>
    ///   These must stay in line with the function available on the tablet, in the same order
    /// </summary>
    public enum E_EncoderFunction
    {
        /// <summary>
        /// Numbers must match the tablet's function order, so none may be renumbered.
        /// </summary>
        Outer     = 0,
        ButtonOuter = 1,
        Inner     = 2,
        ButtonInner  = 3,
        Button      = 4,              
        OuterKnob = Outer,
        InnerKnob = Inner,
	}
}
