/*
 * Side display choices. GDI, at 2, has no description key, unlike the other two.
 */
namespace Fentenor.Enums
{
    public enum E_LightbarSideDisplay : int
    {
        [LocalizedDescription("Enum_Info_Blank")]  None = 0,
        [LocalizedDescription("Enum_Info_AgLaserHeight")]  AgLaserHeight = 1,
        GDI = 2,
    }
}
