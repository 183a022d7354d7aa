/*
 * Lists physical inputs numbered 0 to 10, from the Increment and Decrement buttons through the top
 * hat, encoder and COM inputs.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_MomentaryInputButton
    {
        Increment,
        Decrement,
        TopHatUp,
        TopHatRight,
        TopHatDown,
        TopHatLeft,
        TopHatCenter,
        EncoderCenter,
        COMIO1Input,
        COMInput1,
        FlowmeterInput,
    }

}
