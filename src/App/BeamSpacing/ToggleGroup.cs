/*
 * Wraps a ToggleWrapPanelContainer in a two-row grid: row 0 hosts the toggle container through a
 * WPF window, and row 1 holds whatever control SetExtraControl last placed. Adding to Items pushes
 * each option into the container's view model, and toggling an option raises ItemSelected with its
 * value when that value is a TItem, otherwise with null.
 */
namespace App.BeamSpacing
{
    using WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls.TogglePanel;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Drawing;
    using TFlex.Dialogs;

    public class ToggleGroup<TItem>
    {
        private event EventHandler<object> ItemSelected;

        public void AddSelectionHandler(EventHandler<object> handler)
            => this.ItemSelected += handler;

        public void RemoveSelectionHandler(EventHandler<object> handler)
            => this.ItemSelected -= handler;

        public ObservableCollection<Measurement.RibbonItemInfo> Items { get; private set; } = new ObservableCollection<Measurement.RibbonItemInfo>();

        public ToggleWrapPanelContainer Container { get; private set; }

        public GridControl Grid { get; private set; }

        /// <summary>
        /// Sets both the grid's row count and the rows SetColumnsEnabled walks, so changing it
        /// changes both.
        /// </summary>
        int rowCount = 2;

        public ToggleGroup(bool toggleOption, double? firstSize = null, double? secondSize = null)
        {
            this.Grid = new GridControl();
            this.Grid.SetDimensions(this.rowCount, 1);

            this.Container = new ToggleWrapPanelContainer(toggleOption, firstSize, secondSize);
            this.Items.CollectionChanged += this.OnItemsChanged;
            this.Container.SelectionChanged += this.OnItemToggled;

            this.Grid.SetControl(0, 0, new NativeControl(Guid.NewGuid().ToString(), new WPFWindow(this.Container)));
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                // Only additions are forwarded, and only the first of NewItems; removals and
                // resets leave the view model unchanged.
                case NotifyCollectionChangedAction.Add:
                    this.Container.viewModel.AddOption((Measurement.RibbonItemInfo)e.NewItems[0]);
                    break;
            }
        }

        private void OnItemToggled(object sender, object item)
        {
            if (item is ToggleItem toggle && toggle.ValueTag is TItem value)
                this.ItemSelected?.Invoke(sender, value);
            else
                this.ItemSelected?.Invoke(sender, null);
        }

        public void AddItems(List<Measurement.RibbonItemInfo> items)
        {
            // Items are added one at a time so each raises its own Add notification, which matters
            // because the handler reads only the first new item.
            foreach (var item in items)
                this.Items.Add(item);
        }

        public void SetExtraControl(BaseControl control) =>
            this.Grid.SetControl(1, 0, control);

        public void SelectItem(TItem item) =>
            this.Container.viewModel.SelectByValue(item);

        public void SetItemImage(object item, Bitmap image) =>
            this.Container.viewModel.SetImage(item, image);

        public void SetColumnsEnabled(bool enabled)
        {
            // Enables or disables every row, so the toggle container and the extra control change
            // together.
            for (int row = 0; row < this.rowCount; row++)
                H.ControlHelper.SetRowEnabled(this.Grid, row, enabled);
        }
    }
}
