using System;
using System.Collections.Generic;
using System.ComponentModel;
using ParameterDialogs.Localization;
using TFlex.Dialogs;

namespace ParameterDialogs
{
    /// <summary>
    /// The first tab of the bolt properties window: the sizes of the
    /// slotted-hole drawing the user can point at (the names the layout panel highlights) and whether the drawing
    /// shows its dimensions. Choosing a size reports it to be highlighted (AddSelectedHandler(handler)) and then as the one the drawing
    /// switches to (AddChangedHandler(handler)); the toggle reports its state (AddToggledHandler(handler)) and a property change; ClearSelection() shows
    /// the tab afresh (no size chosen).
    /// </summary>
    public class DisplayState : INotifyPropertyChanged
    {
        private readonly GridControl grid;
        private readonly SelectControl sizes;
        private readonly ToggleControl dimensions;
        private EventHandler<string> selected;
        private EventHandler<string> changed;
        private EventHandler<bool> toggled;
        private PropertyChangedEventHandler propertyChanged;
        private bool refreshing;

        public DisplayState()
        {
            this.sizes = new SelectControl(nameof(DisplayState));
            foreach (string name in Names())
                this.sizes.Items.Add(new SelectControlItem(name, name));
            this.sizes.SelectedItemChanged += (sender, e) => this.OnSizeChosen();
            this.dimensions = new ToggleControl(nameof(this.dimensions)) { Type = ToggleControlType.CheckBox, CheckState = CheckState.Checked };
            this.dimensions.CheckedChanged += (sender, e) => this.OnToggled();
            this.grid = new GridControl(nameof(DisplayState), 2, 1);
            this.grid.SetControl(0, 0, this.sizes);
            this.grid.SetControl(1, 0, this.dimensions);
        }

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add => this.propertyChanged += value;
            remove => this.propertyChanged -= value;
        }

        /// <summary>The size chosen, or null.</summary>
        public string Size => this.sizes.SelectedItem?.Text;

        public bool ShowsDimensions => this.dimensions.CheckState == CheckState.Checked;

        public GridControl GetGrid() => this.grid;

        public void ClearSelection()
        {
            this.refreshing = true;
            this.sizes.SelectedIndex = -1;
            this.refreshing = false;
        }

        public void AddPropertyChangedHandler(PropertyChangedEventHandler handler) => this.propertyChanged += handler;

        public void AddSelectedHandler(EventHandler<string> handler) => this.selected += handler;

        public void AddChangedHandler(EventHandler<string> handler) => this.changed += handler;

        public void AddToggledHandler(EventHandler<bool> handler) => this.toggled += handler;

        /// <summary>The sizes: the layout panel's highlight names.</summary>
        private static IEnumerable<string> Names() => new[]
        {
            StringTable.GetString3(), StringTable.GetString4(), StringTable.GetString5(), StringTable.GetString6(), StringTable.GetString7(), StringTable.GetString8(),
            StringTable.GetString9(), StringTable.GetString10(), StringTable.GetString11(), StringTable.GetString12(), StringTable.GetString13(), StringTable.GetString14(),
            StringTable.GetString15(), StringTable.GetString16(), StringTable.GetString17(), StringTable.GetString18(), StringTable.GetString19(), StringTable.GetString20(),
            StringTable.GetString21(), StringTable.GetString22(), StringTable.GetString23(), StringTable.GetString24()
        };

        private void OnSizeChosen()
        {
            string size = this.Size;
            if (this.refreshing || size == null)
                return;
            this.selected?.Invoke(this, size);
            this.changed?.Invoke(this, size);
        }

        private void OnToggled()
        {
            this.toggled?.Invoke(this, this.ShowsDimensions);
            this.propertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.ShowsDimensions)));
        }
    }
}
