using System.Linq;
using TFlex.Dialogs;

namespace k
{
    /// <summary>Choices of a list by their text: C(list, text) whether it has one, A(list, text) selects it.</summary>
    public static class ListBoxHelper
    {
        public static bool C(SelectControl list, string text) => list.Items.Any(item => item.Text == text);

        public static void A(SelectControl list, string text) => list.SelectedIndex = list.Items.FindIndex(item => item.Text == text);
    }
}
