/*
 * Lightbar actions numbered 0 to 9 with no gaps or attributes. Each value is explicit, so
 * reordering lines changes no numbers.
 */
namespace Fentenor.Enums
{
    public enum E_LightbarAction : int
    {
        MatrixDisplayDecimal = 0,
        MatrixDisplayText = 1,
        RGBDiscrete = 2,
        MatrixDisplayHalfText = 3,
        MatrixScroll = 4,
        FillSection = 5,
        StandardCircleWarningData = 6,
        StandardCircleEnteringData = 7,
        MatrixDisplayTime = 8,
        MatrixEdgeTimeDistance = 9,
    }
}
