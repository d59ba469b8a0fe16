using App.Utilities;

namespace L
{
    /// <summary>
    /// When the options panel's two switches (a flight's top and bottom edge binding) may be changed
    /// (its caller passes the platform at that end, the number of flights and the selected
    /// flight, -1 for all): the edge is bound to a straight platform, and the flight is the one at that end (the
    /// last for the top, the first for the bottom) or all of them are selected.
    /// </summary>
    internal static class ToggleRules
    {
        public static bool CanEnableFirst(ProfileShape kind, int count, int selectedIndex) =>
            kind == ProfileShape.Straight && count > 0 && (selectedIndex < 0 || selectedIndex == count - 1);

        public static bool CanEnableSecond(ProfileShape kind, int count, int selectedIndex) =>
            kind == ProfileShape.Straight && count > 0 && (selectedIndex < 0 || selectedIndex == 0);
    }
}
