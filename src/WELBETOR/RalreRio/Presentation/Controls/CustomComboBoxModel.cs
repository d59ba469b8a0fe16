using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using WELBETOR.RalreRio.Presentation.Controls.Contracts;

namespace WELBETOR.RalreRio.Presentation.Controls
{
    /// <summary>
    /// State of a CustomComboBox: caption, items and the selected item. Selecting raises SelectionChanged.
    /// </summary>
    public class CustomComboBoxModel : INotifyPropertyChanged
    {
        private CustomComboBoxItemContract selectedItem;
        private string title;
        private GridLength labelWidth = GridLength.Auto;

        public event PropertyChangedEventHandler PropertyChanged;

        private event EventHandler SelectionChanged;

        public ObservableCollection<CustomComboBoxItemContract> Items { get; } = new ObservableCollection<CustomComboBoxItemContract>();

        public string Title
        {
            get => title;
            private set { title = value; OnPropertyChanged(nameof(Title)); }
        }

        public GridLength LabelWidth
        {
            get => labelWidth;
            private set { labelWidth = value; OnPropertyChanged(nameof(LabelWidth)); }
        }

        public CustomComboBoxItemContract SelectedItem
        {
            get => selectedItem;
            set
            {
                if (selectedItem == value) return;
                selectedItem = value;
                OnPropertyChanged(nameof(SelectedItem));
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The selected item's place in the list (-1 when none); setting an index outside the list clears the selection.
        /// </summary>
        public int SelectedIndex
        {
            get => selectedItem == null ? -1 : Items.IndexOf(selectedItem);
            set => SelectedItem = value >= 0 && value < Items.Count ? Items[value] : null;
        }

        /// <summary>
        /// Fills the items; with no item named, the selection stays empty.
        /// </summary>
        public void Initialize(string caption, CustomComboBoxItemContract[] items, CustomComboBoxItemContract selected = null, GridLength? captionWidth = null)
        {
            Title = caption;
            LabelWidth = captionWidth ?? GridLength.Auto;
            Items.Clear();
            foreach (var item in items)
                Items.Add(item);
            SelectedItem = selected;
        }

        public void AddSelectionChangedHandler(EventHandler handler) => SelectionChanged += handler;

        // 044's report settings call the same members by these names.
        public void FillItems(string caption, CustomComboBoxItemContract[] items, CustomComboBoxItemContract selected, GridLength captionWidth) => Initialize(caption, items, selected, captionWidth);

        public void AddSelectionChangedEventHandler(EventHandler handler) => AddSelectionChangedHandler(handler);

        public CustomComboBoxItemContract GetSelectedItem() => SelectedItem;

        /// <summary>The caption, under the name 009's panels read it by.</summary>
        public string LabelText => Title;

        private void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
