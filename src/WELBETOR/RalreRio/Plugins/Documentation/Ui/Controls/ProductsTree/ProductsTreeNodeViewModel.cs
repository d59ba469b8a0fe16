/*
 * Represents one top-level entry of the products tree: it derives a count, position, icon and
 * formatted label from an element group once in the constructor, and decides whether to list the
 * group's sub-groups as children. Its checked state changes through Check and Uncheck, which both
 * raise the Checked event so the owning tree view model can update its selection list. The tree
 * view model attaches itself through AddCheckedChanged when it creates each node.
 */
using App.ReportEngine;
using App.Reports;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace WELBETOR.RalreRio.Plugins.Documentation.Ui.Controls.ProductsTree
{
    public class ProductsTreeNodeViewModel : NodeViewModelBase
    {
        /// <summary>
        /// Raised on every Check and Uncheck call, even when the state does not change; handlers
        /// read IsChecked to see the new state.
        /// </summary>
        private EventHandler Checked;



        public static readonly DependencyProperty DisplayTextProperty =
            DependencyProperty.Register(
                nameof(DisplayText),
                typeof(string),
                typeof(ProductsTreeNodeViewModel));
        public static readonly DependencyProperty CountProperty =
            DependencyProperty.Register(
                nameof(Count),
                typeof(int),
                typeof(ProductsTreeNodeViewModel));
        public static readonly DependencyProperty PositionProperty =
            DependencyProperty.Register(
                nameof(Position),
                typeof(int),
                typeof(ProductsTreeNodeViewModel));
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register(
                nameof(Icon),
                typeof(ImageSource),
                typeof(ProductsTreeNodeViewModel));
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register(
                nameof(IsChecked),
                typeof(bool),
                typeof(ProductsTreeNodeViewModel));
        public static readonly DependencyProperty ChildrenProperty =
            DependencyProperty.Register(
                nameof(Children),
                typeof(IEnumerable<ProductsTreeNodeChildViewModel>),
                typeof(ProductsTreeNodeViewModel));



        [System.Reflection.Obfuscation(Exclude = true)]
        public string DisplayText { get => GetValue(DisplayTextProperty).ToString(); private set => SetValue(DisplayTextProperty, value); }
        [System.Reflection.Obfuscation(Exclude = true)]
        public int Count { get => GetValue(CountProperty) is int count ? count : 0; private set => SetValue(CountProperty, value); }
        [System.Reflection.Obfuscation(Exclude = true)]
        public int Position { get => GetValue(PositionProperty) is int position ? position : 0; private set => SetValue(PositionProperty, value); }
        [System.Reflection.Obfuscation(Exclude = true)]
        public ImageSource Icon { get => GetValue(IconProperty) as ImageSource; private set => SetValue(IconProperty, value); }
        [System.Reflection.Obfuscation(Exclude = true)]
        public bool IsChecked { get => GetValue(IsCheckedProperty) is bool value && value; private set => SetValue(IsCheckedProperty, value); }
        /// <summary>
        /// A null stored value reads as an empty array, so bindings never see null.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public IEnumerable<ProductsTreeNodeChildViewModel> Children { get => GetValue(ChildrenProperty) as IEnumerable<ProductsTreeNodeChildViewModel> ?? Array.Empty<ProductsTreeNodeChildViewModel>(); private set => SetValue(ChildrenProperty, value); }

        public void AddCheckedChanged(EventHandler value)
        {
            this.Checked += value;
        }
        public void RemoveCheckedChanged(EventHandler value)
        {
            this.Checked -= value;
        }
        private ElementGroup bomNode;

        internal ElementGroup GetNode() => bomNode;

        private void SetBomNode(ElementGroup value)
        {
            bomNode = value;
        }
        public ProductsTreeNodeViewModel(ElementGroup node)
        {
            this.SetBomNode(node);
            // Count is the number of items in the group, or 0 when the node or its items are null.
            this.Count = node?.Items?.Length ?? 0;
            this.Icon = ResolveIcon(node);
            this.IsChecked = false;
            
            // The position comes from the representative's parent name: "7" gives 7, a non-numeric
            // or missing name gives 0, and the tree later sorts by this value.
            this.Position = int.TryParse(node?.Representative()?.ParentName(), out var position) ? position : 0;
            // The format string receives position, representative name and count as its three
            // arguments.
            this.DisplayText = string.Format(Localization.Strings.BomNodeText, this.Position, node?.Representative()?.Name(), this.Count);

            // Error and Warning groups always list their sub-groups; Pending and Unknown ones only
            // when they have more than one, so a Pending group with a single sub-group shows none;
            // any other category shows none.
            var needChildren = false;
            if (node != null && (node.Category == StatusCode.Error || node.Category == StatusCode.Warning))
            {
                needChildren = true;
            }
            else if (node != null && (node.Category == StatusCode.Pending || node.Category == StatusCode.Unknown))
            {
                if (node.Groups.Length > 1)
                    needChildren = true;
            }
            // If the node's group array is null the stored value is null, which the Children
            // getter turns into an empty array.
            Children =
                !needChildren 
                ? Array.Empty<ProductsTreeNodeChildViewModel>() 
                : node?.Groups?.Select(CreateChild).ToArray();
        }





        /// <summary>
        /// Called from the node control's checkbox handler and from SetAllChecked on the tree view
        /// model.
        /// </summary>
        internal void Check()
        {
            this.IsChecked = true;
            this.Checked?.Invoke(this, EventArgs.Empty);
        }

        internal void Uncheck()
        {
            this.IsChecked = false;
            this.Checked?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each child keeps a reference to this node as its parent.
        /// </summary>
        private ProductsTreeNodeChildViewModel CreateChild(ElementGroup child)
        {
            return new ProductsTreeNodeChildViewModel(this, child);
        }
    }
}
