/*
 * Holds a list of product items with no repeated Identifier and mirrors it into an observable
 * collection of display rows for binding, with localized column headers and a selection event.
 * AddItem and RemoveItem change the private item list and then rebuild Rows from it, so Rows
 * follows the list's insertion order. Each ItemRow copies position, name and count from its item
 * once, at construction, and keeps the item. When RaiseSelectionChanged fires, that stored item is
 * what the handlers receive.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace App.ReportEngine
{
    public class ItemTable : DependencyObject
    {
        public static readonly DependencyProperty PositionHeaderTextProperty =
            DependencyProperty.Register(
                nameof(PositionHeaderText),
                typeof(string),
                typeof(ItemTable));

        public static readonly DependencyProperty NameHeaderTextProperty =
            DependencyProperty.Register(
                nameof(NameHeaderText),
                typeof(string),
                typeof(ItemTable));

        public static readonly DependencyProperty CountHeaderTextProperty =
            DependencyProperty.Register(
                nameof(CountHeaderText),
                typeof(string),
                typeof(ItemTable));

        /// <summary>
        /// Bound view of the rows; within this class it is only cleared and refilled by UpdateUi.
        /// </summary>
        private readonly ObservableCollection<ItemRow> rows;

        [System.Reflection.Obfuscation(Exclude = true)]
        public ObservableCollection<ItemRow> Rows => rows;
        [System.Reflection.Obfuscation(Exclude = true)]
        public string PositionHeaderText
        {
            get => GetValue(PositionHeaderTextProperty) as string;
            private set => SetValue(PositionHeaderTextProperty, value);
        }
        [System.Reflection.Obfuscation(Exclude = true)]
        public string NameHeaderText
        {
            get => GetValue(NameHeaderTextProperty) as string;
            protected set => SetValue(NameHeaderTextProperty, value);
        }
        [System.Reflection.Obfuscation(Exclude = true)]
        public string CountHeaderText
        {
            get => GetValue(CountHeaderTextProperty) as string;
            private set => SetValue(CountHeaderTextProperty, value);
        }


        /// <summary>
        /// Header texts are set once here from the string resources; afterwards only NameHeaderText
        /// can be changed, and only by a subclass.
        /// </summary>
        public ItemTable()
        {
            this.rows = new ObservableCollection<ItemRow>();
            PositionHeaderText = StringResources.LocalizedTextT;
            NameHeaderText = StringResources.LocalizedTextQLower;
            CountHeaderText = StringResources.LocalizedTextDLower;
        }
        /// <summary>
        /// Source list behind Rows; items are matched by Identifier, not by reference.
        /// </summary>
        private readonly List<IProductItem> specificationRows = new List<IProductItem>();
        /// <summary>
        /// Adding an item whose Identifier is already present does nothing and triggers no rebuild.
        /// </summary>
        public void AddItem(IProductItem row)
        {
            if (this.specificationRows.Any(x => x.Identifier() == row.Identifier())) //Если строка уже есть
                return;
            this.specificationRows.Add(row);
            UpdateUi();
        }
        public void RemoveItem(IProductItem row)
        {
            // Looks up the stored item with the same Identifier, so a different instance with
            // equal identity still removes the stored one; an unknown identifier leaves the table
            // untouched.
            var rowItem = this.specificationRows.FirstOrDefault(x => x.Identifier() == row.Identifier());
            if (rowItem == null)
                return;
            this.specificationRows.Remove(rowItem);
            UpdateUi();
        }
        private void UpdateUi()
        {
            // Rows is rebuilt from scratch rather than patched, so every change resets bound views
            // and creates fresh ItemRow objects for all items.
            this.Rows.Clear();
            foreach (var row in this.specificationRows)
            {
                this.Rows.Add(new ItemRow(row));
            }
        }

        /// <summary>
        /// Delegate reachable only through AddSelectionChanged and RemoveSelectionChanged.
        /// </summary>
        private EventHandler<ItemSelectedEventArgs> SpecificationRowSelected;

        public void AddSelectionChanged(EventHandler<ItemSelectedEventArgs> value)
        {
            this.SpecificationRowSelected += value;
        }

        public void RemoveSelectionChanged(EventHandler<ItemSelectedEventArgs> value)
        {
            this.SpecificationRowSelected -= value;
        }

        /// <summary>
        /// Handlers receive the product item stored in the row, not the ItemRow itself; nothing is
        /// raised when no handler is attached.
        /// </summary>
        public void RaiseSelectionChanged(ItemRow row) => this.SpecificationRowSelected?.Invoke(this, new ItemSelectedEventArgs(row.GetItem()));

    }
    /// <summary>
    /// Display row whose values are copied from its product item at construction and not refreshed
    /// afterwards.
    /// </summary>
    public class ItemRow : DependencyObject
    {
        public static readonly DependencyProperty PositionProperty =
            DependencyProperty.Register(
                nameof(Position),
                typeof(int),
                typeof(ItemRow));

        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register(
                nameof(Name),
                typeof(string),
                typeof(ItemRow));

        public static readonly DependencyProperty CountProperty =
            DependencyProperty.Register(
                nameof(Count),
                typeof(int),
                typeof(ItemRow));

        private readonly IProductItem row;
        [System.Reflection.Obfuscation(Exclude = true)]
        public int Position
        {
            get => GetValue(PositionProperty) is int position ? position : 0;
            private set => SetValue(PositionProperty, value);
        }
        [System.Reflection.Obfuscation(Exclude = true)]
        public string Name
        {
            get => GetValue(NameProperty) as string;
            private set => SetValue(NameProperty, value);
        }
        [System.Reflection.Obfuscation(Exclude = true)]
        public int Count
        {
            get => GetValue(CountProperty) is int count ? count : 0;
            private set => SetValue(CountProperty, value);
        }
        /// <summary>
        /// Lets the table map a selected row back to its product item.
        /// </summary>
        internal IProductItem GetItem() => this.row;
        public ItemRow(IProductItem row)
        {
            this.row = row;
            // Title is parsed as the position number: a title of "12" gives 12, while a null or
            // non-numeric title such as "A1" gives 0.
            if (int.TryParse(row.Title(), out var position))
                this.Position = position;
            else
                this.Position = 0;
            this.Name = row.Label();
            this.Count = row.Count();
        }

    }
}
