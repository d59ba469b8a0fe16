using System;
using System.Linq;
using a;
using TFlex.Dialogs;

namespace j
{
    /// <summary>
    /// The catalogue part picker of a rod-connection panel (001's ProfileSelectorControl is its twin):
    /// a choice of the catalogue's parts the filter accepts (D.DecorationService), labelled with the document's name;
    /// it shows the part given, and tells the part picked (K.ValueChangedArgs) and that it changed.
    /// </summary>
    public class CatalogPartPicker
    {
        private readonly SelectControl select = new SelectControl { Mode = SelectControlMode.Pop, AllowComboBoxMode = true };
        private bool showing;
        private event EventHandler<K.ValueChangedArgs> picked;
        private event EventHandler changed;

        public CatalogPartPicker(D.ConnectionValue parameter, string documentName, string designation, c.ServiceContainer services, Func<CatalogItem, bool> filter)
        {
            select.Label = documentName;
            D.DecorationService catalogue = services?.A<D.DecorationService>();
            if (catalogue != null)
                foreach (CatalogItem item in catalogue.A(filter ?? (i => true)))
                    select.Items.Add(new SelectControlItem { Text = item.Description?.Abbreviation ?? item.FilePath, Tag = item });
            if (parameter != null)
                A(parameter, designation);
            select.SelectedItemChanged += OnSelectedItemChanged;
        }

        public object A() => select;

        public void A(EventHandler<K.ValueChangedArgs> handler) => picked += handler;

        public void A(EventHandler handler) => changed += handler;

        /// <summary>Shows the part (its catalogue item), without telling it as picked.</summary>
        public void A(D.ConnectionValue parameter, string value)
        {
            SelectControlItem item = select.Items.FirstOrDefault(i => (i.Tag as CatalogItem)?.Guid == parameter?.Item?.Guid);
            if (item == null)
                return;
            showing = true;
            try
            {
                select.SelectedItem = item;
            }
            finally
            {
                showing = false;
            }
        }

        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (showing || !(select.SelectedItem?.Tag is CatalogItem item))
                return;
            picked?.Invoke(this, new K.ValueChangedArgs(item));
            changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
