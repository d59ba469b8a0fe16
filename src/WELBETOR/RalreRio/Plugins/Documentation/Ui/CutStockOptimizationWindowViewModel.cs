/*
 * Holds the state of the cut stock dialog and decides whether it can be accepted. Tree events keep
 * the report item table in step: added items become rows and removed items drop theirs. Clicking a
 * tree node or a table row highlights that group's 3D objects through a MarkManager, one group at
 * a time. TryAccept checks that at least one report item is chosen and that the parameter view
 * model accepts its input. Only then does it publish the parameters and the de-duplicated items.
 */
namespace WELBETOR.RalreRio.Plugins.Documentation.Ui {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using App.ReportEngine;
    using App.Reports;
    using g;
    using WELBETOR.RalreRio.Plugins.Documentation.Ui.Controls;
    using WELBETOR.RalreRio.Plugins.Documentation.Ui.Controls.CutStockReportItems;
    using WELBETOR.RalreRio.Plugins.Documentation.Ui.Controls.ProductsTree;
    using TFlex.Model;
    using TFlex.Model.Model3D.Visual;

    [SuppressMessage("Performance", "CA1852:Seal internal types", Justification = "Used via WPF reflection or binding")]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CutStockOptimizationWindowViewModel : DependencyObject, IDisposable {
        public static readonly DependencyProperty SelectAllTextProperty
            = DependencyProperty.Register(nameof(SelectAllText), typeof(string), typeof(CutStockOptimizationWindowViewModel));

        private readonly CutParameterParser _parameterModel;
        private readonly Document _document;
        /// <summary>
        /// Null until the first highlight; each highlight disposes the previous manager, and
        /// Dispose clears the last one.
        /// </summary>
        private MarkManager? _markManager;

        public CutStockOptimizationWindowViewModel(
            Document document,
            ModelStructure? data,
            CutParameters initialParams,
            ProductsTreeViewModel productsTree,
            CutStockReportItemsTableViewModel reportItemTable,
            CutParameterParser? parameterModel = null) {
            _document = document;
            // A null initialParams falls back to default CutParameters, while a missing tree or
            // table throws; a null document only turns highlighting off.
            _parameterModel = parameterModel ?? new CutParameterParser();
            InitialParams = initialParams ?? new CutParameters();
            ProductsTree = productsTree ?? throw new ArgumentNullException(nameof(productsTree));
            ReportItemTable = reportItemTable ?? throw new ArgumentNullException(nameof(reportItemTable));
            SelectAllText = StringResources.LocalizedTextW;
            // The blanks are passed as a lambda, so the parameter view model gets whatever
            // GetUiBlanks returns at each call rather than a value taken here.
            Parameters = new CutStockOptimizationParameterViewModel(InitialParams, () => ReportItemTable.GetUiBlanks(), _parameterModel);

            // Without model structure, the tree is used as it was passed in.
            if (data != null)
                ProductsTree.LoadDocument(data);

            ProductsTree.AddItemAdded(new EventHandler<ItemAddedEventArgs>(ProductsTreeOnReportItemSelected));
            ProductsTree.AddItemAdded(new EventHandler<ItemRemovedEventArgs>(ProductsTreeOnReportItemUnselected));
            ProductsTree.AddItemAdded(new EventHandler<NodeEventArgs>(ProductsTreeOnItemSelected));
            ReportItemTable.ReportItemSelected += ReportItemTableOnReportItemSelected;
        }

        [Obfuscation(Exclude = true)]
        public string SelectAllText {
            get {
                return GetValue(SelectAllTextProperty)?.ToString();
            }
            private set {
                SetValue(SelectAllTextProperty, value);
            }
        }

        public ProductsTreeViewModel ProductsTree { get; }
        public CutStockReportItemsTableViewModel ReportItemTable { get; }
        public CutStockOptimizationParameterViewModel Parameters { get; }

        public CutParameters InitialParams { get; }

        public CutParameters? AcceptedCutStockParams { get; private set; }
        /// <summary>
        /// Null until TryAccept first runs; after that it is empty unless the last attempt
        /// succeeded.
        /// </summary>
        public IReadOnlyList<IProductItem> SelectedReportItems { get; private set; }

        /// <summary>
        /// Kept from the last attempt that reached parameter validation; an attempt stopped by an
        /// empty selection leaves it unchanged.
        /// </summary>
        public ModeKind LastParameterValidationResult { get; private set; }

        public bool IsAccepted { get; private set; }

        public SurfaceMode TryAccept() {
            // Results are cleared first, so a failed attempt never leaves an earlier success
            // visible.
            IsAccepted = false;
            AcceptedCutStockParams = null;
            SelectedReportItems = Array.Empty<IProductItem>();

            IReadOnlyList<IProductItem> selected = GetSelectedReportItems();
            // The selection is checked before the parameters, so with nothing chosen Alternate is
            // returned even when the parameters are invalid.
            if (selected.Count == 0)
                return SurfaceMode.Alternate;

            LastParameterValidationResult = Parameters.TryAccept();
            if (LastParameterValidationResult != ModeKind.Success)
                return SurfaceMode.Reversed;

            AcceptedCutStockParams = Parameters.CsParams;
            SelectedReportItems = selected;

            IsAccepted = true;
            return SurfaceMode.Default;
        }

        public void Dispose() {
            DisposeMarkManager();
        }

        /// <summary>
        /// Flattens every row's items and keeps the first item for each Identifier, in row order:
        /// rows [a, b] and [b2, c], where b2 shares b's Identifier, give [a, b, c].
        /// </summary>
        private IReadOnlyList<IProductItem> GetSelectedReportItems() {
            return ReportItemTable
                .Rows
                .SelectMany(row => row.ReportItems)
                .GroupBy(item => item.Identifier())
                .Select(group => group.First()).ToList();
        }

        private void ProductsTreeOnReportItemSelected(object sender, ItemAddedEventArgs e) {
            ReportItemTable.AddRow(e.GetItem());
        }

        private void ProductsTreeOnReportItemUnselected(object? sender, ItemRemovedEventArgs e) {
            ReportItemTable.RemoveRow(e.GetItem());
        }

        private void ReportItemTableOnReportItemSelected(object? sender, ItemSelectedEventArgs e) {
            // Matches on the group representative's Id; the first match wins, and no match leaves
            // the highlight unchanged.
            ElementGroup? selectedNode = ProductsTree.Nodes.Select(node => node.GetNode()).FirstOrDefault(item => item.Representative().Id == e.GetItem().Identifier());
            if (selectedNode != null)
                SelectObject(selectedNode);
        }

        private void ProductsTreeOnItemSelected(object? sender, NodeEventArgs e) {
            SelectObject(e.GetNode());
        }

        /// <summary>
        /// Without a document or a node nothing changes, not even the old highlight. Otherwise the
        /// representative's ObjectId comes first, then each item's. Null ids and ids that do not
        /// resolve to an Object3D are skipped, and every mark uses Style.Select.
        /// </summary>
        private void SelectObject(ElementGroup? item)
        {
            if (_document is null || item is null)
                return;

            DisposeMarkManager();
            _markManager = new MarkManager();

            var objectIds = new ObjectId[] { item.Representative().Model.ObjectId }
                .Concat(item.Items.Select(i => i.Model.ObjectId))
                .ToArray();
            List<KeyValuePair<TFlex.Model.Model3D.Object3D, MarkManager.Style>> list = new(objectIds.Length);

            foreach (ObjectId id in objectIds) {
                if (id == null)
                    continue;

                if (_document.GetObjectById(id) is TFlex.Model.Model3D.Object3D obj)
                    list.Add(new KeyValuePair<TFlex.Model.Model3D.Object3D, MarkManager.Style>(obj, MarkManager.Style.Select));
            }

            _markManager.Add(list);
        }

        private void DisposeMarkManager() {
            if (_markManager == null)
                return;

            // Marks are removed before disposal; nulling the field makes repeat calls do nothing.
            _markManager.Remove();
            _markManager.Dispose();
            _markManager = null;
        }
    }
}
