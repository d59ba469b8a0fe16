using BeamProfileCatalogUi;
using System.Windows.Controls;

namespace WELBETOR.RalreRio.Beams.Profiles.UI.Controls
{
	using global::WELBETOR.RalreRio.Beams.Profiles.UI.Controls.MetalRodProfileDetailsTable;

	/// <summary>
	/// Логика взаимодействия для MetalRodProfileDetailsTableControl.xaml
	/// </summary>
	public partial class MetalRodProfileDetailsTableControl : UserControl
	{
		public MetalRodProfileDetailsTableControl()
		{
			// Headers are set by index below, so the two XAML columns must keep this order, and
			// they exist only after this call.
			InitializeComponent();

			((DataGridTextColumn)DetailsGrid.Columns[0]).Header = ProfileResources.ResourceText17();
			((DataGridTextColumn)DetailsGrid.Columns[1]).Header = ProfileResources.ResourceText18();
		}

		/// <summary>The table's view model (the name 001's grid host reads it by).</summary>
		internal MetalRodProfileDetailsTableViewModel BhK => DetailsViewModel;
	}
}
