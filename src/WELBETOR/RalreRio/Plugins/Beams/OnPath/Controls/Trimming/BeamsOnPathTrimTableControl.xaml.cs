using BeamOnPathFavorites;
using System.Windows;
using System.Windows.Controls;

namespace WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.Trimming
{
    /// <summary>
    /// Логика взаимодействия для BeamsOnPathTrimTableControl.xaml
    /// </summary>
    public partial class BeamsOnPathTrimTableControl : UserControl
    {
        public BeamsOnPathTrimTableControl()
        {
            InitializeComponent();
            (dataGrid.Columns[0] as DataGridTextColumn).Header = StringResources.ResourceText01();
            (dataGrid.Columns[1] as DataGridTemplateColumn).Header = StringResources.ResourceText16();
        }

        /// <summary>The table's view model under the name the trim panel reads it by.</summary>
        internal BeamsOnPathTrimTableViewModel viewModel => tableViewModel;
    }
}
