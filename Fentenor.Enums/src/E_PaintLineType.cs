namespace Fentenor.Enums
{
    /// <summary>
    /// Which set of paint lines of the flight display is updated.
    /// </summary>
    public enum E_PaintLineType
    {
        RealTime = 0
    }
}
