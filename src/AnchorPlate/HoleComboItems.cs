using System.Linq;
using WELBETOR.RalreRio.Presentation.Controls.Contracts;

namespace AnchorPlate
{
    /// <summary>
    /// The item lists of the hole panel's combos: the hole layouts (Layouts(bool):
    /// all six, or without the custom layout when the dialog is not in its normal mode) and the hole counts along the
    /// first, second and third axis (FirstAxisCounts(), SecondAxisCounts(), ThirdAxisCounts()): one to eight holes, seven distances between them at most. Each
    /// item's value is the number itself; the layouts' captions are hidden strings, their own names.
    /// </summary>
    internal static class HoleComboItems
    {
        private const int MaxHoles = 8;

        public static CustomComboBoxItemContract[] Layouts(bool withCustom)
        {
            return Enumerable.Range(1, 6)
                .Where(layout => withCustom || layout != (int)PrimaryModeKind.Custom)
                .Select(layout => new CustomComboBoxItemContract(LayoutCaption(layout), layout))
                .ToArray();
        }

        public static CustomComboBoxItemContract[] FirstAxisCounts() => Counts(1);

        public static CustomComboBoxItemContract[] SecondAxisCounts() => Counts(1);

        public static CustomComboBoxItemContract[] ThirdAxisCounts() => Counts(1);

        private static CustomComboBoxItemContract[] Counts(int first)
        {
            return Enumerable.Range(first, MaxHoles - first + 1)
                .Select(count => new CustomComboBoxItemContract(count.ToString(System.Globalization.CultureInfo.CurrentCulture), count))
                .ToArray();
        }

        private static string LayoutCaption(int layout) => nameof(LayoutCaption) + layout.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
