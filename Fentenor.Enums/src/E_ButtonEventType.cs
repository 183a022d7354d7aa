/*
 * Names button and input edge events by numeric code. Each source is paired Rise then Fall, so
 * every paired Rise is odd and its Fall is the next even number. Codes 15, 16 and 19 to 28 are
 * left unassigned, and no member is 0.
 */
namespace Fentenor.Enums
{
    public enum E_ButtonEventType
    {
        TopHat_Up_Rise = 1,
        TopHat_Up_Fall = 2,
        TopHat_Down_Rise = 3,
        TopHat_Down_Fall = 4,
        TopHat_Left_Rise = 5,
        TopHat_Left_Fall = 6,
        TopHat_Right_Rise = 7,
        TopHat_Right_Fall = 8,
        TopHat_Center_Rise = 9,
        TopHat_Center_Fall = 10,
        Increment_Rise = 11,
        Increment_Fall = 12,
        Decrement_Rise = 13,
        Decrement_Fall = 14,
        Encoder_Button_Rise = 17,
        Encoder_Button_Fall = 18,
        COMIO1_Input_Rise = 29,
        COMIO1_Input_Fall = 30,
        COMInput1_Rise = 31,
        COMInput1_Fall = 32,
        Flowmeter_Rise = 33,
        Flowmeter_Fall = 34,
        FalconO2_IO2_Input_IsTransmit = 35,
    }
}
