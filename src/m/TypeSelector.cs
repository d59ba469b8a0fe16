using System;
using m.Connections;
using System.Linq;
using TFlex.Dialogs;

namespace m
{
    /// <summary>
    /// The type choice of a rod-connection panel's name row: the connection's short record (its Caption). It offers
    /// the models' default record and every record it has been shown, keeps the one shown selected, and tells the
    /// text chosen (m.Connections.ChangeEventArgs).
    /// </summary>
    public class TypeSelector
    {
        private readonly SelectControl select = new SelectControl { Mode = SelectControlMode.Pop, AllowComboBoxMode = true };
        private bool showing;
        private event EventHandler<ChangeEventArgs> changed;

        public TypeSelector(c.ServiceContainer services)
        {
            Add(App.Strings.StringTable.GetString87());
            select.SelectedItemChanged += OnSelectedItemChanged;
        }

        public BaseControl GetControl() => select;

        public void AddChanged(EventHandler<ChangeEventArgs> handler) => changed += handler;

        /// <summary>Shows the record (added to the choice when it is not in it yet), without telling it as chosen.</summary>
        public void Show(string value)
        {
            if (value == null)
                return;
            showing = true;
            try
            {
                select.SelectedItem = Add(value);
            }
            finally
            {
                showing = false;
            }
        }

        private SelectControlItem Add(string value)
        {
            SelectControlItem item = select.Items.FirstOrDefault(i => i.Text == value);
            if (item == null)
            {
                item = new SelectControlItem { Text = value, Tag = value };
                select.Items.Add(item);
            }
            return item;
        }

        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (!showing && select.SelectedItem != null)
                changed?.Invoke(this, new ChangeEventArgs(select.SelectedItem.Text));
        }
    }
}
