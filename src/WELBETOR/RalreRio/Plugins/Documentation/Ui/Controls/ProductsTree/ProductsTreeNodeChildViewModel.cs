/*
 * Wraps one child element group under a tree node for display, with a text and icon taken from the
 * group's representative at construction.
 */
using App.ReportEngine;
using App.Reports;
using System.Windows;
using System.Windows.Media;

namespace WELBETOR.RalreRio.Plugins.Documentation.Ui.Controls.ProductsTree
{
    public class ProductsTreeNodeChildViewModel : NodeViewModelBase
    {
        public static readonly DependencyProperty DisplayTextProperty =
            DependencyProperty.Register(
                nameof(DisplayText),
                typeof(string),
                typeof(ProductsTreeNodeChildViewModel));

        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register(
                nameof(Icon),
                typeof(ImageSource),
                typeof(ProductsTreeNodeChildViewModel));
        private ElementGroup child;

        /// <summary>
        /// Set once from the constructor; lets a child entry be traced back to the node that
        /// created it.
        /// </summary>
        private readonly ProductsTreeNodeViewModel parent;

        [System.Reflection.Obfuscation(Exclude = true)]
        public string DisplayText { get => GetValue(DisplayTextProperty).ToString(); private set => SetValue(DisplayTextProperty, value); }

        [System.Reflection.Obfuscation(Exclude = true)]
        public ImageSource Icon { get => GetValue(IconProperty) as ImageSource; private set => SetValue(IconProperty, value); }

        /// <summary>
        /// Used by the tree view to report the selected child's group.
        /// </summary>
        internal ElementGroup GetNode() => this.child;

        private void SetChild(ElementGroup child)
        {
            this.child = child;
        }

        public ProductsTreeNodeViewModel GetParent() => this.parent;


        /// <summary>
        /// A null child gives a null DisplayText and, through ResolveIcon, a null Icon.
        /// </summary>
        public ProductsTreeNodeChildViewModel(ProductsTreeNodeViewModel parent, ElementGroup child)
        {
            this.parent = parent;
            this.SetChild(child);
            this.DisplayText = child?.Representative()?.Name();
            this.Icon = ResolveIcon(child);

        }

    }
}
