using TFlex.Dialogs;

namespace m
{
    /// <summary>The execution modes the fill command offers, as a choice: GetControl() its control, SelectMode(mode) the mode chosen.</summary>
    public class SelectionKindSet
    {
        private readonly SelectControl control = new SelectControl();

        public SelectionKindSet(D.ExecutionMode[] modes)
        {
            foreach (var mode in modes)
                control.Items.Add(new SelectControlItem(mode.ToString(), mode.ToString()) { Tag = mode });
        }

        public BaseControl GetControl() => control;

        public void SelectMode(D.ExecutionMode mode)
        {
            for (int index = 0; index < control.Items.Count; index++)
            {
                if (Equals(control.Items[index].Tag, mode))
                    control.SelectedIndex = index;
            }
        }
    }
}
