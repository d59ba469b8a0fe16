/*
 * Holds the top-level products tree nodes built from a model structure and tracks which product
 * items the user has checked. LoadDocument builds a grouped structure view, keeps its node results
 * as a lookup table and creates one node view model per group, subscribing Node_Checked to each.
 * Checking or unchecking a node looks its representative up in that table and, on a real change,
 * updates the checked list and raises the added or removed event; selecting a node raises the node
 * selected event.
 */
using App.ReportEngine;
using App.Reports;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace WELBETOR.RalreRio.Plugins.Documentation.Ui.Controls.ProductsTree
{
    public class ProductsTreeViewModel : DependencyObject
    {
        /// <summary>
        /// Lookup table of grouped node results from the last LoadDocument; a node can only be
        /// selected if its representative's Id matches an Identifier here.
        /// </summary>
        private IProductItem[] checkedNodes = Array.Empty<IProductItem>();
        public static readonly DependencyProperty NodesProperty =
            DependencyProperty.Register(
                nameof(Nodes),
                typeof(IEnumerable<ProductsTreeNodeViewModel>),
                typeof(ProductsTreeViewModel));
        [System.Reflection.Obfuscation(Exclude = true)]
        public IEnumerable<ProductsTreeNodeViewModel> Nodes 
        { 
            get =>  GetValue(NodesProperty) is IEnumerable<ProductsTreeNodeViewModel> nodes 
                        ? nodes 
                        : Array.Empty<ProductsTreeNodeViewModel>(); 
            private set => SetValue(NodesProperty, value); 
        }

        private EventHandler<ItemAddedEventArgs> RowChecked;
        private EventHandler<ItemRemovedEventArgs> RowUnchecked;
        private EventHandler<NodeEventArgs> BomNodeSelected;

        public void AddItemAdded(EventHandler<ItemAddedEventArgs> value)
        {
            this.RowChecked += value;
        }
        // The view models subscribe to all three events through AddItemAdded: each handler type to its event.
        public void AddItemAdded(EventHandler<ItemRemovedEventArgs> value) => AddItemRemoved(value);

        public void AddItemAdded(EventHandler<NodeEventArgs> value) => AddNodeSelected(value);

        public void RemoveItemAdded(EventHandler<ItemAddedEventArgs> value)
        {
            this.RowChecked -= value;
        }
        public void AddItemRemoved(EventHandler<ItemRemovedEventArgs> value)
        {
            this.RowUnchecked += value;
        }
        public void RemoveItemRemoved(EventHandler<ItemRemovedEventArgs> value)
        {
            this.RowUnchecked -= value;
        }
        public void AddNodeSelected(EventHandler<NodeEventArgs> value)
        {
            this.BomNodeSelected += value;
        }
        public void RemoveNodeSelected(EventHandler<NodeEventArgs> value)
        {
            this.BomNodeSelected -= value;
        }

        /// <summary>
        /// Each Check or Uncheck goes through Node_Checked, so subscribers get one added or removed
        /// event per node whose selection actually changes.
        /// </summary>
        public void SetAllChecked(bool value)
        {
            foreach (var node in Nodes)
            {
                if (value)
                    node.Check();
                else
                    node.Uncheck();
            }
        }

        internal void LoadDocument(ModelStructure tree)
        {
            // Before grouping, each row group's name is passed to Name on every element collected
            // under its nodes.
            foreach (var maker in tree.RowGroups())
            {
                foreach (var modelDoc in maker.Nodes())
                {
                    foreach (var specDoc in modelDoc.CollectAllElements())
                    {
                        specDoc.Name(maker.Name());
                    }
                }
            }

            var view = new StructureCollector(tree).Resolve(StructureCollector.DefaultPredicate, SelectionSettings.SelectionMode.Default, null);
            view.BuildGroups();
            view.SetMode(StructureView.NodeListKind.Grouped);
            this.checkedNodes = view.GetNodeResults(StructureView.NodeListKind.Grouped);
            // Earlier selections are dropped without raising removed events; the new node view
            // models all start unchecked, so the list and the tree agree again.
            this.checkedRows.Clear();
            this.UpdateBom(view);
        }

        /// <summary>
        /// Returns the live list, not a copy, so later checks show through in it.
        /// </summary>
        internal IEnumerable<IProductItem> GetSelectedItems()
        {
            return checkedRows;
        }

        private readonly List<IProductItem> checkedRows = new List<IProductItem>();
        private void UpdateBom(StructureView view)
        {
            // Nodes are sorted by Position; those whose parent name was not a number have position
            // 0 and come first.
            this.Nodes = view.SelectNodes<ProductsTreeNodeViewModel>(CreateNode)
                .OrderBy(x => x.Position)
                .ToList();
        }



        private void Node_Checked(object sender, EventArgs e)
        {
            if (sender is ProductsTreeNodeViewModel vm)
            {
                // Membership is tested by Identifier against the representative's Id, so repeated
                // Check calls on an already selected node add nothing.
                var isSelected = this.checkedRows.FirstOrDefault(x => x.Identifier() == vm.GetNode().Representative().Id) != null;
                var rowReference = this.checkedNodes.FirstOrDefault(x => x.Identifier() == vm.GetNode().Representative().Id);
                var rowReferenceExists = rowReference != null;
                // Example: checking a node whose Id is missing from the lookup table changes
                // nothing and raises no event; checking it again after it was added is skipped
                // because it is already selected.
                if (vm.IsChecked && !isSelected && rowReferenceExists)
                {
                    this.checkedRows.Add(rowReference);
                    this.RowChecked?.Invoke(this, new ItemAddedEventArgs(rowReference));
                } else if (!vm.IsChecked && isSelected && rowReferenceExists)
                {
                    this.checkedRows.Remove(rowReference);
                    this.RowUnchecked?.Invoke(this, new ItemRemovedEventArgs(rowReference));
                }
            }
        }
        private ProductsTreeNodeViewModel CreateNode(ElementGroup node)
        {
            var vm = new ProductsTreeNodeViewModel(node);
            // Subscribing here is what links each node's checkbox to the selection list and to the
            // added and removed events.
            vm.AddCheckedChanged(Node_Checked);
            return vm;
        }

        internal void RaiseNodeChanged(ElementGroup node)
        {
            this.BomNodeSelected?.Invoke(this, new NodeEventArgs(node));
        }
    }
}
