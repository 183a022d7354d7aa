/*
 * Names two log types, with Simple at 0 and Guided at 1 through implicit numbering.
 */
namespace Fentenor.Enums
{
    public enum E_LogType
    {
        Simple,
        Guided
    }
}
