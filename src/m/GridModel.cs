using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;

namespace m
{
    /// <summary>
    /// A toggle grid of values (the profile selector's): 035's ToggleGroup under the selector's names (SetItems = AddItems,
    /// ValueChanged = its selection handler, Control = Grid, SetValue = SelectItem).
    /// </summary>
    public class GridModel<T> : App.BeamSpacing.ToggleGroup<T>
    {
        public GridModel(bool toggleOption, double? firstSize, double? secondSize) : base(toggleOption, firstSize, secondSize)
        {
        }

        public event EventHandler<object> ValueChanged
        {
            add => AddSelectionHandler(value);
            remove => RemoveSelectionHandler(value);
        }

        public GridControl Control => Grid;

        public void SetItems(List<N.SelectionItem> items) => AddItems(items.Cast<Measurement.RibbonItemInfo>().ToList());

        public void SetValue(T value) => SelectItem(value);
    }
}
