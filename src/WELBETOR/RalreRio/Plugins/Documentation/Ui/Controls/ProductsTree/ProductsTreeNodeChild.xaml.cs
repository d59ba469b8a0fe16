/*
 * Builds the visual for a child entry of a products tree node; it adds no behaviour beyond loading
 * its markup.
 */
namespace WELBETOR.RalreRio.Plugins.Documentation.Ui.Controls.ProductsTree
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ProductsTreeNodeChild.xaml
    /// </summary>
    public partial class ProductsTreeNodeChild : UserControl
    {
        public ProductsTreeNodeChild()
        {
            this.InitializeComponent();
        }
    }
}
