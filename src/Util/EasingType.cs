/*
 * Easing curve kinds with explicit values from 0 to 6.
 */
namespace Util
{
    public enum EasingType
    {
        Step = 0,
        Linear = 1,
        Sine = 2,
        Quadratic = 3,
        Cubic = 4,
        Quartic = 5,
        Quintic = 6
    }
}
