/*
 * Two-state switch; Off is 0, so it is the default value.
 */
namespace Dialogs
{
    public enum ToggleState
    {
        Off = 0,
        On = 1,
    }
}
