/*
 * Code-behind for the bore-hole type picker that only forwards calls to its ViewModel. Choosing a
 * type selects the matching button, and the two flags pick which image set the buttons show.
 */
using System.Windows.Controls;

namespace WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.BoreHoleTypeSelector
{
    /// <summary>
    /// Interaction logic for SelectBoreHoleTypeControl.xaml
    /// </summary>
    public partial class SelectBoreHoleTypeControl : UserControl
    {
        public SelectBoreHoleTypeControl()
        {
            InitializeComponent();
        }

        public void SelectConeType(BoreHoleType type)
        {
            ViewModel.SelectButtonByType(type);
        }

        public void SelectBoreHoleType(
            bool isBoreHoleTypeType, bool isNoMarkVisible)
        {
            // The first flag becomes the view model's mirror flag and the second its direction
            // flag.
            ViewModel.UpdateImagesForState(isBoreHoleTypeType, isNoMarkVisible);
        }

        /// <summary>The hole panel's names of SelectBoreHoleType and SelectConeType.</summary>
        public void SetSelectedItem(bool isBoreHoleTypeType, bool isNoMarkVisible) => SelectBoreHoleType(isBoreHoleTypeType, isNoMarkVisible);

        public void SelectButtonByType(BoreHoleType type) => SelectConeType(type);
    }
}
