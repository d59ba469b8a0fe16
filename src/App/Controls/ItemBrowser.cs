/*
 * Pairs an object picker with an info panel so that choosing a fragment shows its details and is
 * announced to listeners. A selection arrives either from code through SetCurrentItem or from the
 * picker's ObjectChanged event. Both paths record it as the current and last item, push it to the
 * panel and to FragmentBase.SetCurrent, and raise ItemChanged. OnLoad replays the last item so
 * that an item set before loading reaches the panel. BeginBusy and EndBusy release and restore the
 * panel's selector around long work.
 */
using System;
using System.Windows.Forms;
using App.Fragments;
using Localization2;

namespace App.Controls
{
    public partial class ItemBrowser : UserControl
    {
        private FragmentBase currentItem;
        private FragmentBase lastItem;
        private bool isBusy;
        private bool isLocked;
        private bool isActive = true;
        /// <summary>
        /// OnObjectChanged replaces this with the selected item's GUID text, or with the empty GUID
        /// text when the selection is null.
        /// </summary>
        private string itemId = Localization2.ResourceStrings.DefaultItemId();
        private string title = Localization2.ResourceStrings.DefaultDisplayName();

        public event ObjectPicker.ObjectChangedHandler ItemChanged;

        public event ObjectInfoPanel.ParameterChangedHandler DetailChanged;

        public event EventHandler SelectionChanged;

        public event ObjectInfoPanel.NameSelectedHandler TitleChanged;

        public ItemBrowser()
        {
            this.InitializeComponent();
        }

        public bool IsActive
        {
            get { return this.isActive; }
            set { this.isActive = value; }
        }

        public bool IsLocked
        {
            get { return this.isLocked; }
            set { this.isLocked = value; }
        }

        public bool IsBusy
        {
            get { return this.isBusy; }
        }

        public ObjectPicker GetItemList()
        {
            return this.lstControl;
        }

        public void SetControlsEnabled(bool enabled)
        {
            this.pltControl.Active = enabled;
            this.lstControl.PickEnabled = enabled;
        }

        public void SetTitle(string value)
        {
            this.title = value;
            this.pltControl.SetKindByName(value);
        }

        public FragmentBase GetCurrentItem()
        {
            return this.currentItem;
        }

        /// <summary>
        /// Unlike OnObjectChanged, this also sets the picker's SelectedObject but leaves itemId
        /// unchanged.
        /// </summary>
        public void SetCurrentItem(FragmentBase item)
        {
            this.currentItem = item;
            this.lastItem = item;
            this.pltControl.SetParameter(item);
            this.lstControl.SelectedObject = item;
            FragmentBase.SetCurrent(item);
            this.ItemChanged?.Invoke(this, item);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The picker and panel handlers are hooked only at run time, so the designer never
            // runs selection logic.
            if (!this.DesignMode)
            {
                this.pltControl.EnsureSelector();
                this.lstControl.ObjectChanged += new ObjectPicker.ObjectChangedHandler(this.OnObjectChanged);
                this.pltControl.NameSelected += new ObjectInfoPanel.NameSelectedHandler(this.OnNameSelected);
            }
            // This runs even in design mode. If nothing has been set yet, lastItem is null, so the
            // panel gets null and itemId becomes the empty GUID text.
            this.OnObjectChanged(this, this.lastItem);
        }

        private void OnNameSelected(string name)
        {
            this.title = name;
            this.TitleChanged?.Invoke(name);
        }

        private void OnObjectChanged(object sender, FragmentBase item)
        {
            this.currentItem = item;
            FragmentBase.SetCurrent(this.currentItem);
            this.lastItem = this.currentItem;
            if (item != null)
            {
                this.itemId = item.GetGuid().ToString();
            }
            else
            {
                this.itemId = Guid.Empty.ToString();
            }
            this.pltControl.SetParameter(this.currentItem);
            this.ItemChanged?.Invoke(this, item);
        }

        /// <summary>
        /// Pair this with EndBusy. IsBusy stays true until EndBusy runs outside design mode.
        /// </summary>
        public void BeginBusy()
        {
            this.pltControl.ReleaseSelector();
            this.isBusy = true;
        }

        public void EndBusy()
        {
            if (!this.DesignMode)
            {
                this.pltControl.EnsureSelector();
                this.isBusy = false;
                this.Refresh();
                this.Update();
                // This re-applies the current item once the panel's selector has been restored. A
                // null item leaves the panel as it was.
                if (this.currentItem != null && !this.DesignMode)
                {
                    this.pltControl.SetParameter(this.currentItem);
                }
            }
        }

        /// <summary>
        /// The designer wires this to the picker's IconClicked event. Listeners receive this
        /// control as sender, not the picker.
        /// </summary>
        private void ParameterSetSelectedIndexChanged(object sender, EventArgs e)
        {
            this.SelectionChanged?.Invoke(this, e);
        }

        private void ParameterSetControl_Load(object sender, EventArgs e)
        {
        }
    }
}
