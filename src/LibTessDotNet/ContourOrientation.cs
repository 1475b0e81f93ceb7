/*
 * Keeps contours' winding, or forces clockwise or counter-clockwise.
 */
namespace LibTessDotNet
{
    public enum ContourOrientation
    {
        Original,
        Clockwise,
        CounterClockwise
    }
}
