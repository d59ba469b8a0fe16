/*
 * Code-behind for a WPF user control that edits a profile description. After the XAML is loaded,
 * it takes the captions of the name, abbreviation and standard labels from DialogResources. It
 * then sets each label's Target to its text box, so the label's access key moves focus to that
 * box.
 */
using System.Windows;
using System.Windows.Controls;
using ProfileViewModels;

namespace WELBETOR.RalreRio.MetalRod.Profiles.Custom.Ui.Controls.CustomProfileDescription
{
    /// <summary>
    /// Логика взаимодействия для CustomProfileDescriptionControl.xaml
    /// </summary>
    public partial class CustomProfileDescriptionControl : UserControl
    {
        public CustomProfileDescriptionControl()
        {
            // The named label and text box fields exist only after InitializeComponent, so it must
            // run before they are used.
            this.InitializeComponent();

            this.NameLabel.Content = DialogResources.ResourceText01;
            this.NameLabel.Target = this.NameTextBox;
            this.AbbreviationLabel.Content = DialogResources.ResourceText12;
            this.AbbreviationLabel.Target = this.AbbreviationTextBox;
            this.StandardLabel.Content = DialogResources.ResourceText16;
            this.StandardLabel.Target = this.StandardTextBox;
        }
    }
}
