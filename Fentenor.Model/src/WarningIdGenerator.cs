/*
 * Hands out warning IDs cycling 1 to 255: starting at 255, the first call wraps to 1, and 0 is
 * never returned.
 */
namespace Fentenor.Model
{
    public static class WarningIdGenerator
    {
        private static byte LastInternalWarningID = 255;
        public static byte GetNextWarningID()
        {
            LastInternalWarningID++;
            if (LastInternalWarningID == 0)
                LastInternalWarningID = 1;
            return LastInternalWarningID;
        }
    }
}
