/*
 * Signed values make Reverse and Forward numeric opposites around Neutral at zero.
 */
namespace Dialogs
{
    public enum SideKind
    {
        Reverse = -1,
        Neutral = 0,
        Forward = 1,
    }
}
