/*
 * Lists swath directions; NotSet is -1, so default 0 is A_To_B.
 */
namespace Fentenor.Enums
{
    public enum E_SwathDirection
    {
        A_To_B = 0,
        B_To_A = 1,
        NotSet = -1,
        InToOut = 2,
        OutToIn = 3,
    }
}
