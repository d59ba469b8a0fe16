/*
 * Code-behind for a WPF user control that sets the headers of its two-column details grid from
 * localized resource strings.
 */
namespace WELBETOR.RalreRio.Beams.Profiles.UI.Controls
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for MetalRodProfileDetailsTableControl.xaml
    /// </summary>
    public partial class MetalRodProfileDetailsTableControl : UserControl
    {
        public MetalRodProfileDetailsTableControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent has created detailsGrid, and assumes the XAML defines
            // at least two columns.
            detailsGrid.Columns[0].Header = ProfileDialogs.ProfileResources.ResourceText18();
            detailsGrid.Columns[1].Header = ProfileDialogs.ProfileResources.ResourceText19();
        }
    }
}
