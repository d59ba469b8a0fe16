/*
 * Code-behind for the mode selector control; construction only loads its XAML content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace WELBETOR.RalreRio.Plugins.Beams.Trim.Ui.Controls.ModeSelector
{
	public partial class ModeSelectorControl : UserControl
	{
		public ModeSelectorControl()
		{
			this.InitializeComponent();
		}
	}
}
