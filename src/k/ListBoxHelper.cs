using System.Linq;
using TFlex.Dialogs;

namespace k
{
    /// <summary>Choices of a list by their text: Contains(list, text) whether it has one, Select(list, text) selects it.</summary>
    public static class ListBoxHelper
    {
        public static bool Contains(SelectControl list, string text) => list.Items.Any(item => item.Text == text);

        public static void Select(SelectControl list, string text) => list.SelectedIndex = list.Items.FindIndex(item => item.Text == text);
    }
}
