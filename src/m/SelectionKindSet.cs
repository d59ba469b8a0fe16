using TFlex.Dialogs;

namespace m
{
    /// <summary>The execution modes the fill command offers, as a choice: A() its control, A(mode) the mode chosen.</summary>
    public class SelectionKindSet
    {
        private readonly SelectControl control = new SelectControl();

        public SelectionKindSet(D.ExecutionMode[] modes)
        {
            foreach (var mode in modes)
                control.Items.Add(new SelectControlItem(mode.ToString(), mode.ToString()) { Tag = mode });
        }

        public BaseControl A() => control;

        public void A(D.ExecutionMode mode)
        {
            for (int index = 0; index < control.Items.Count; index++)
            {
                if (Equals(control.Items[index].Tag, mode))
                    control.SelectedIndex = index;
            }
        }
    }
}
