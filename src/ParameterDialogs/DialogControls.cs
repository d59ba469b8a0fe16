/*
 * Helpers for railing dialogs: one wraps a WinForms control, docked to fill and given a single
 * border, in a dialog element with the given id; the other returns the first list item whose tag
 * text matches, or null.
 */
using TFlex.Dialogs;
using KICORE = App.Text.Railings.StringTable;

namespace ParameterDialogs
{
    public static class DialogControls
    {
        /// <summary>
        /// Обёртка пользовательского элемента в элемент диалога
        /// </summary>
        public static NativeControl CreateNativeControl(I.FilePathResolver control, int id)
        {
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            control.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            return new NativeControl(KICORE.GetString313(), new WinFormsWindow(control), id);
        }

        /// <summary>
        /// Поиск элемента списка по тегу
        /// </summary>
        public static SelectControlItem FindItemByTag(Collection<SelectControlItem> items, string tag)
        {
            foreach (SelectControlItem item in items)
            {
                // The comparison is an ordinal match on the tag's ToString text, so with duplicate
                // tags only the earliest item is ever returned.
                if (item.Tag.ToString() == tag)
                    return item;
            }
            return null;
        }
    }
}
