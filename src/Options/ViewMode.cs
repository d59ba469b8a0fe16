/*
 * Two view modes, with Normal at 0 as the value of any unset ViewMode.
 */
namespace Options
{
    public enum ViewMode
    {
        Normal = 0,
        Compact = 1
    }
}
