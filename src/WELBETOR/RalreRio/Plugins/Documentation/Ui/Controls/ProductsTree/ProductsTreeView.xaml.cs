/*
 * Code-behind for the products tree: when the selected item changes it passes the element group of
 * the newly selected node or child view model to the tree view model's RaiseNodeChanged. A cleared
 * selection or an item of any other type raises nothing.
 */
using System.Windows.Controls;

namespace WELBETOR.RalreRio.Plugins.Documentation.Ui.Controls.ProductsTree
{
    public partial class ProductsTreeView : UserControl
    {
        public ProductsTreeView()
        {
            this.InitializeComponent();
        }
        public ProductsTreeViewModel GetViewModel() => this.DataContext as ProductsTreeViewModel;
        private void OnSelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            if (e.NewValue != null)
            {
                if (e.NewValue is ProductsTreeNodeViewModel vm)
                {
                    this.GetViewModel().RaiseNodeChanged(vm?.GetNode());
                    return;
                }
                if (e.NewValue is ProductsTreeNodeChildViewModel vm2)
                {
                    this.GetViewModel().RaiseNodeChanged(vm2.GetNode());
                }
            }

        }
    }
}
