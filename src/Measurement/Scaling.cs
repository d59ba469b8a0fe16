/*
 * Exposes one public constant, a full-scale value of 100.0, as a double.
 */
namespace Measurement
{
    public static class Scaling
    {
        public const double FullScale = 100.0;
    }
}
