/*
 * Hidden is 0, so an unset DisplayMode reads as Hidden.
 */
namespace Dimensioning
{
    public enum DisplayMode
    {
        Hidden = 0,
        Shown = 1,
    }
}
