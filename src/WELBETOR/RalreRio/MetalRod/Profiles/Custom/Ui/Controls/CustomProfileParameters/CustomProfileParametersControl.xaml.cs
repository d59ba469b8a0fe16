/*
 * Connects the kind selector to a ProfileSelectionViewModel. The control keeps the data context as
 * that view model whenever it changes, and it turns each selection change into a
 * RaiseProfileTypeChanged call that carries the selected item's tagged kind.
 */
using SelectionChangedEventArgs = System.Windows.Controls.SelectionChangedEventArgs;
using WELBETOR.RalreRio.Beams.Profiles.Domain;
using System.Windows;
using System.Windows.Controls;
using a;
using ProfileViewModels;

namespace WELBETOR.RalreRio.MetalRod.Profiles.Custom.Ui.Controls.CustomProfileParameters
{
    /// <summary>
    /// Interaction logic for CustomProfileParametersControl.xaml
    /// </summary>
    public partial class CustomProfileParametersControl : UserControl
    {
        private ProfileSelectionViewModel _viewModel;
        public CustomProfileParametersControl()
        {
            InitializeComponent();
            captionLabel.Content = DialogResources.ResourceText14;
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(OnDataContextChanged);
        }
        /// <summary>
        /// Holds null when the data context is anything other than a ProfileSelectionViewModel, and
        /// selection changes are then dropped.
        /// </summary>
        private void OnDataContextChanged(object obj, DependencyPropertyChangedEventArgs args) => this._viewModel = this.DataContext as ProfileSelectionViewModel;
        private void OnProfileSelectionChanged(object obj, SelectionChangedEventArgs args)
        {
            if (args.AddedItems.Count <= 0)
                return;
            ComboBoxItem addedItem = args.AddedItems[0] as ComboBoxItem;
            // Only the first added item counts, and a change that only removes items sends
            // nothing. An item without a ProfileKind tag sends default(ProfileKind), the enum's
            // zero value.
            this._viewModel?.RaiseProfileTypeChanged(addedItem?.Tag is ProfileKind key ? key : default(ProfileKind));
        }
    }
}
