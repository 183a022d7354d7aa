/*
 * Smile colour profiles 0 to 5. Profile2 is 3 and Profile1 is 4, the reverse of their names.
 */
namespace Fentenor.Enums
{
    public enum E_LightbarSmileColorProfile : int
    {
        [LocalizedDescription("Global_Text_None")]  None = 0,
        [LocalizedDescription("Enum_Lightbar_Standard")]  Standard = 1,
        Two = 2,
        Profile2 = 3,
        Profile1 = 4,
        InputBased = 5,
    }
}
