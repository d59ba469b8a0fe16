/*
 * Code-behind for a tree node that forwards its checkbox's checked and unchecked events to the
 * ProductsTreeNodeViewModel set as its DataContext, which updates its state and notifies
 * subscribers.
 */
namespace WELBETOR.RalreRio.Plugins.Documentation.Ui.Controls.ProductsTree
{
    using System.Windows.Controls;

    public partial class ProductsTreeNode : UserControl
    {
        public ProductsTreeNode()
        {
            this.InitializeComponent();
        }

        public ProductsTreeNodeViewModel GetViewModel() => this.DataContext as ProductsTreeNodeViewModel;

        private void CheckBoxChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            this.GetViewModel().Check();
        }

        private void CheckBoxUnchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            this.GetViewModel().Uncheck();
        }
    }
}
