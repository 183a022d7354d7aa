/*
 * Smile transitions from 0x00 to 0x07, with no gaps or attributes.
 */
namespace Fentenor.Enums
{
    public enum E_LightbarSmileTransition : int
    {
        Enter = 0x00,
        Exit = 0x01,
        Crossing = 0x02,
        NoChange = 0x03,
        Sad = 0x04,
        SmileToFrown = 0x05,
        Smile = 0x06,
        Stop = 0x07,
    }
}
