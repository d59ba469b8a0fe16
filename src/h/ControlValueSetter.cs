using System.Linq;
using TFlex.Dialogs;

namespace h
{
    /// <summary>A list control's item of the text (its text or its tag) selected; the selection is left as it is when none is.</summary>
    public static class ControlValueSetter
    {
        public static void A(SelectControl control, string value)
        {
            SelectControlItem item = control?.Items.FirstOrDefault(i => i.Text == value || Equals(i.Tag, value));
            if (item != null)
                control.SelectedItem = item;
        }

        public static void Select(SelectControl control, string value) => A(control, value);

        public static void SetValue(SelectControl control, string value) => A(control, value);
    }
}
