/*
 * Loads the table's XAML content and then fills three column labels and the header check box with
 * texts from DialogResources.
 */
using ProfileViewModels;
using System.Windows;
using System.Windows.Controls;

namespace WELBETOR.RalreRio.MetalRod.Profiles.Custom.Ui.Controls.CustomProfileDimensions
{
    /// <summary>
    /// Interaction logic for CustomProfileDimensionsTableControl.xaml
    /// </summary>
    public partial class CustomProfileDimensionsTableControl : UserControl
    {
        public CustomProfileDimensionsTableControl()
        {
            // Must run first, since the named labels and check box exist only after the markup is
            // loaded.
            this.InitializeComponent();
            this.FirstLabel.Text = DialogResources.ResourceText06;
            this.SecondLabel.Text = DialogResources.ResourceText07;
            this.ThirdLabel.Text = DialogResources.ResourceText08;
            this.HeaderCheckBox.Content = DialogResources.ResourceText02;
        }
    }
}
