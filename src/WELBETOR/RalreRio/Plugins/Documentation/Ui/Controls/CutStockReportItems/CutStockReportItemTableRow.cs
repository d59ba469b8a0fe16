/*
 * Builds one grid row per material and profile group, holding that group's Blank and the report
 * items that belong to it. Bindable values live in dependency properties. Adding or removing an
 * item dedupes by Identifier and then recomputes the count, representative item, position and
 * name. Editing BlankLength writes straight through to the row's Blank.
 */
using App.ReportEngine;
using App.Reports;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace WELBETOR.RalreRio.Plugins.Documentation.Ui.Controls.CutStockReportItems
{
    /// <summary>
    /// Строка таблицы раскроя: одна строка = одна группа Material+Profile (уникальный заготовок).
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CutStockReportItemTableRow : DependencyObject
    {
        /// <summary>
        /// Insertion order; no two entries share an Identifier.
        /// </summary>
        private readonly List<IProductItem> _reportItems = new List<IProductItem>();
        
        public CutStockReportItemTableRow(StringPair groupKey, Blank blank) 
        {
            GroupKey = groupKey;
            // Blank is assigned before BlankLength, because setting BlankLength can run
            // OnBlankLengthChanged, which writes to self.Blank.
            Blank = blank ?? throw new ArgumentNullException("blank");
            Material = groupKey.First();
            Profile = groupKey.Second();
            BlankLength = blank.Length;
        }

        internal StringPair GroupKey { get; }

        internal Blank Blank { get; }

        internal IReadOnlyList<IProductItem> ReportItems => _reportItems;

        [Obfuscation(Exclude = true)]
        public int Position
        {
            get
            {
                // An unset property yields the registered default. The type check falls back to 0.
                object value = GetValue(PositionProperty);
                return value is int ? (int)value : 0;
            }

            private set => SetValue(PositionProperty, value);
        }

        [Obfuscation(Exclude = true)]
        public string Name
        {
            get { return GetValue(NameProperty) as string; }
            private set { SetValue(NameProperty, value); }
        }

        [Obfuscation(Exclude = true)]
        public string Material
        {
            get { return GetValue(MaterialProperty) as string; }
            private set { SetValue(MaterialProperty, value); }
        }

        /// <summary>
        /// A plain property, unlike Material, so it is not backed by a dependency property.
        /// </summary>
        internal string Profile { get; }

        [Obfuscation(Exclude = true)]
        public int Count
        {
            get
            {
                object value = GetValue(CountProperty);
                return value is int ? (int)value : 0;
            }

            private set => SetValue(CountProperty, value);
        }

        [Obfuscation(Exclude = true)]
        public double BlankLength
        {
            get
            {
                object value = GetValue(BlankLengthProperty);
                return value is double ? (double)value : 0;
            }

            set => SetValue(BlankLengthProperty, value);
        }

        /// <summary>
        /// Pushes every new length into the Blank given to the constructor, so a length edited in
        /// the grid reaches that object.
        /// </summary>
        private static void OnBlankLengthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CutStockReportItemTableRow self = d as CutStockReportItemTableRow;
            if (self == null)
                return;

            object value = e.NewValue;
            { if (value is double) { double newLength = (double)value; self.Blank.Length = newLength; } }
        }

        public IProductItem RepresentativeReportItem { get; private set; }

        internal void AddReportItem(IProductItem reportItem)
        {
            // Null items and items whose Identifier is already present are ignored. Aggregates are
            // recomputed only when the list grows.
            if (reportItem == null || _reportItems.Any(item => item.Identifier == reportItem.Identifier))
                return;

            _reportItems.Add(reportItem);
            RefreshAggregates();
        }

        internal bool RemoveReportItem(IProductItem reportItem)
        {
            if (reportItem == null)
                return false;

            // Removes every entry with the same Identifier. It returns false, and leaves the
            // aggregates alone, when none matched.
            bool removed = _reportItems.RemoveAll(item => item.Identifier == reportItem.Identifier) > 0;
            if (removed)
                RefreshAggregates();
            return removed;
        }

        private void RefreshAggregates()
        {
            // Count is the sum of the items' Counts.
            Count = _reportItems.Sum(item => item.Count);
            // Titles that parse as integers sort by value, other titles sort last via
            // int.MaxValue, and ties sort by Label. For titles "3", "1" and "A", the "1" item is
            // chosen.
            IProductItem representativeReportItem = _reportItems
                .OrderBy(item => int.TryParse(item.Title, out int position) ? position : int.MaxValue)
                .ThenBy(item => item.Label)
                .FirstOrDefault();

            RepresentativeReportItem = representativeReportItem;
            // Position is 0 when the list is empty or the chosen title is not numeric. Name is
            // then empty if there is no representative.
            Position = representativeReportItem != null && int.TryParse(representativeReportItem.Title, out int repPosition) ? repPosition : 0;
            Name = representativeReportItem?.Label ?? string.Empty;
        }

        public static readonly DependencyProperty PositionProperty = DependencyProperty.Register("Position", typeof(int), typeof(CutStockReportItemTableRow));
        public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(string), typeof(CutStockReportItemTableRow));
        public static readonly DependencyProperty MaterialProperty = DependencyProperty.Register("Material", typeof(string), typeof(CutStockReportItemTableRow));
        public static readonly DependencyProperty CountProperty = DependencyProperty.Register("Count", typeof(int), typeof(CutStockReportItemTableRow));
        /// <summary>
        /// Only BlankLength registers a default (0.0) and a change callback. The callback does not
        /// run while the value stays at that default.
        /// </summary>
        public static readonly DependencyProperty BlankLengthProperty = DependencyProperty.Register("BlankLength", typeof(double), typeof(CutStockReportItemTableRow), new PropertyMetadata(0.0, OnBlankLengthChanged));
    }
}
