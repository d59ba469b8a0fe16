/*
 * Code-behind that only loads the control's XAML content and adds no logic of its own.
 */
using System.Windows.Controls;
using System.Windows;

namespace WELBETOR.RalreRio.MetalRod.Profiles.Custom.Ui.Controls.CustomProfileDimensions
{
    /// <summary>
    /// Interaction logic for CustomProfileDimensionsControl.xaml
    /// </summary>
    public partial class CustomProfileDimensionsControl : UserControl
    {
        public CustomProfileDimensionsControl()
        {
            this.InitializeComponent();
        }
    }
}
