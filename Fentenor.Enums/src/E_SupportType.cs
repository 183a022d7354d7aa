/*
 * Lists support kinds valued 0 to 2, with NonExpire as default.
 */
namespace Fentenor.Enums
{
    public enum E_SupportType
    {
        NonExpire = 0,
        Expire,
        Maintenance,
    }
}
