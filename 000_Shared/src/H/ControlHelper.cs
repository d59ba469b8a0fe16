using TFlex.Dialogs;

namespace H
{
    /// <summary>
    /// Dialog control helpers (written for the build from their callers).
    /// </summary>
    public static class ControlHelper
    {
        /// <summary>
        /// Selects the list's item of that name; the selection stays when no item has it.
        /// </summary>
        public static void a(SelectControl select, string name)
        {
            for (int index = 0; index < select.Items.Count; index++)
            {
                if (select.Items[index].Name == name)
                {
                    select.SelectedIndex = index;
                    return;
                }
            }
        }
    }
}
