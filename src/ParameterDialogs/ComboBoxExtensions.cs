using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using WELBETOR.RalreRio.Presentation.Controls;
using WELBETOR.RalreRio.Presentation.Controls.Contracts;

namespace ParameterDialogs
{
    /// <summary>
    /// The bolt panels' one-letter calls of the shared combo box and its model:
    /// A() its model; A(value) selects the item of that value, a(index) the item at that index; on the model,
    /// A() is the selected item, A(handler) subscribes to selection changes, A(caption, items, ...) fills it, A(items)
    /// replaces its items (the selection kept where an item of the same value stays), a(item) selects.
    /// </summary>
    public static class ComboBoxExtensions
    {
        public static CustomComboBoxModel A(this CustomComboBox comboBox) => comboBox.Model;

        public static void A(this CustomComboBox comboBox, int value) => comboBox.Model.SelectedItem = comboBox.Model.Items.FirstOrDefault(item => ValueOf(item) == value);

        public static void a(this CustomComboBox comboBox, int index) => comboBox.Model.SelectedIndex = index;

        public static CustomComboBoxItemContract A(this CustomComboBoxModel model) => model.SelectedItem;

        public static void A(this CustomComboBoxModel model, EventHandler handler) => model.AddSelectionChangedHandler(handler);

        public static void A(this CustomComboBoxModel model, string caption, CustomComboBoxItemContract[] items, CustomComboBoxItemContract selected, GridLength captionWidth) => model.Initialize(caption, items, selected, captionWidth);

        public static void A(this CustomComboBoxModel model, IEnumerable<CustomComboBoxItemContract> items)
        {
            int? selected = model.SelectedItem == null ? (int?)null : ValueOf(model.SelectedItem);
            List<CustomComboBoxItemContract> list = items.ToList();
            model.SelectedItem = null;
            model.Items.Clear();
            foreach (CustomComboBoxItemContract item in list)
                model.Items.Add(item);
            if (selected != null)
                model.SelectedItem = model.Items.FirstOrDefault(item => ValueOf(item) == selected);
        }

        public static void a(this CustomComboBoxModel model, CustomComboBoxItemContract item) => model.SelectedItem = item;

        private static int ValueOf(CustomComboBoxItemContract item) => item.Value == null ? int.MinValue : Convert.ToInt32(item.Value);
    }
}
