/*
 * Groups report items into table rows, keyed by the material and profile that the NameResolver
 * delegate gives for each item. The view model also keeps the Blank list. That list is seeded from
 * optional initial parameters through CutParameterParser and grows with each new row's Blank.
 * AddRow and RemoveRow keep the group dictionary, the Rows collection and the blank list in step.
 * SelectRow raises ReportItemSelected with the row's representative item.
 */
using App.ReportEngine;
using App.Reports;
using g;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace WELBETOR.RalreRio.Plugins.Documentation.Ui.Controls.CutStockReportItems
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CutStockReportItemsTableViewModel : DependencyObject
    {
        /// <summary>
        /// Lookup by material and profile, matching the rows held in Rows.
        /// </summary>
        private readonly Dictionary<StringPair, CutStockReportItemTableRow> _rowsByGroup = new Dictionary<StringPair, CutStockReportItemTableRow>();
        /// <summary>
        /// The same Blank instances the rows hold, so grid length edits show up here too.
        /// </summary>
        private readonly List<Blank> _blanks = new List<Blank>();
        private readonly CutParameterParser _model;
        private readonly NameResolver _groupKeyResolver;

        public CutStockReportItemsTableViewModel(NameResolver groupKeyResolver) : this(groupKeyResolver, null, new CutParameterParser()) { }

        public CutStockReportItemsTableViewModel(NameResolver groupKeyResolver, CutParameters initialParams) : this(groupKeyResolver, initialParams, new CutParameterParser()) { }

        public CutStockReportItemsTableViewModel(NameResolver groupKeyResolver, CutParameters initialParams, CutParameterParser model)
        {
            // A null resolver or a null parser throws. A null initialParams starts with no blanks.
            _groupKeyResolver = groupKeyResolver ?? throw new ArgumentNullException("groupKeyResolver");
            _model = model ?? throw new ArgumentNullException("model");
            Rows = new ObservableCollection<CutStockReportItemTableRow>();
            if (initialParams != null)
                _blanks.AddRange(_model.CreateBlanks(initialParams));
            PositionHeaderText = StringResources.LocalizedTextT;
            NameHeaderText = StringResources.LocalizedTextQLower;
            MaterialHeaderText = StringResources.LocalizedTextOLower;
            CountHeaderText = StringResources.LocalizedTextDLower;
            BlankLengthHeaderText = StringResources.LocalizedTextNLower;
        }

        [Obfuscation(Exclude = true)]
        public ObservableCollection<CutStockReportItemTableRow> Rows { get; }

        [Obfuscation(Exclude = true)]
        public string PositionHeaderText { get { return GetValue(PositionHeaderTextProperty) as string; } private set { SetValue(PositionHeaderTextProperty, value); } }

        [Obfuscation(Exclude = true)]
        public string NameHeaderText { get { return GetValue(NameHeaderTextProperty) as string; } private set { SetValue(NameHeaderTextProperty, value); } }

        [Obfuscation(Exclude = true)]
        public string MaterialHeaderText { get { return GetValue(MaterialHeaderTextProperty) as string; } private set { SetValue(MaterialHeaderTextProperty, value); } }

        [Obfuscation(Exclude = true)]
        public string CountHeaderText { get { return GetValue(CountHeaderTextProperty) as string; } private set { SetValue(CountHeaderTextProperty, value); } }

        [Obfuscation(Exclude = true)]
        public string BlankLengthHeaderText { get { return GetValue(BlankLengthHeaderTextProperty) as string; } private set { SetValue(BlankLengthHeaderTextProperty, value); } }

        public event EventHandler<ItemSelectedEventArgs> ReportItemSelected;

        /// <summary>
        /// Returns a copy of the list, so callers can't add or remove entries. The Blank objects
        /// themselves are shared.
        /// </summary>
        public IReadOnlyList<Blank> GetUiBlanks() => _blanks.ToList();

        public void AddRow(IProductItem item)
        {
            // Items for which the resolver finds no key are dropped without notice.
            if (item == null || !_groupKeyResolver(item, out string material, out string profile))
                return;

            StringPair groupKey = new StringPair(material, profile);
            if (!_rowsByGroup.TryGetValue(groupKey, out CutStockReportItemTableRow row))
            {
                // A new group reuses a blank with the same material and profile if one exists, for
                // example from the initial parameters, and keeps its length. Only otherwise does
                // it create one. The Contains check stops the same instance from being listed
                // twice.
                Blank blank = _model.FindBlank(_blanks, material, profile) ?? _model.CreateBlank(material, profile);
                if (!_blanks.Contains(blank))
                    _blanks.Add(blank);
                row = new CutStockReportItemTableRow(groupKey, blank);
                _rowsByGroup[groupKey] = row;
                Rows.Add(row);
            }

            // Runs for both new and existing rows. The row itself ignores items it already holds.
            row.AddReportItem(item);
        }

        public void RemoveRow(IProductItem item)
        {
            if (item == null || !_groupKeyResolver(item, out string material, out string profile))
                return;

            StringPair groupKey = new StringPair(material, profile);
            if (!_rowsByGroup.TryGetValue(groupKey, out CutStockReportItemTableRow row))
                return;

            // Stops when the item was not in the row, so nothing else changes.
            if (!row.RemoveReportItem(item))
                return;

            // When the last item leaves, the row, its dictionary entry and its Blank all go. This
            // includes a blank that came from the initial parameters.
            if (row.ReportItems.Count == 0)
            {
                _rowsByGroup.Remove(groupKey);
                Rows.Remove(row);
                _blanks.Remove(row.Blank);
            }
        }

        public void SelectRow(CutStockReportItemTableRow row)
        {
            // Rows without a representative item raise no event.
            if (row?.RepresentativeReportItem != null)
                ReportItemSelected?.Invoke(this, new ItemSelectedEventArgs(row.RepresentativeReportItem));
        }

        public static readonly DependencyProperty PositionHeaderTextProperty = DependencyProperty.Register("PositionHeaderText", typeof(string), typeof(CutStockReportItemsTableViewModel));
        public static readonly DependencyProperty NameHeaderTextProperty = DependencyProperty.Register("NameHeaderText", typeof(string), typeof(CutStockReportItemsTableViewModel));
        public static readonly DependencyProperty MaterialHeaderTextProperty = DependencyProperty.Register("MaterialHeaderText", typeof(string), typeof(CutStockReportItemsTableViewModel));
        public static readonly DependencyProperty CountHeaderTextProperty = DependencyProperty.Register("CountHeaderText", typeof(string), typeof(CutStockReportItemsTableViewModel));
        public static readonly DependencyProperty BlankLengthHeaderTextProperty = DependencyProperty.Register("BlankLengthHeaderText", typeof(string), typeof(CutStockReportItemsTableViewModel));
    }
}
