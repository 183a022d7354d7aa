/*
 * Lists lightbar warning kinds numbered 0 to 4, and NO_FLASH is an alias of None (0).
 */
namespace Fentenor.Enums
{
    public enum E_LightbarWarningType
    {
        None,
        Blink,
        Blank,
        FLASH_LIMITED,
        FLASH_UNLIMITED,
        NO_FLASH = None
    }
}
