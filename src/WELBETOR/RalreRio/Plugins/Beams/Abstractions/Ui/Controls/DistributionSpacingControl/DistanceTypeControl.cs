/*
 * Re-raises its view model's SelectionChanged as its own event. SelectType sets the view model's
 * Selected, which fires that same event, so a selection made in code reaches subscribers just as a
 * click would.
 */
using System;
using System.Windows.Controls;

namespace WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls.DistributionSpacingControl
{
    /// <summary>
    /// Interaction logic for DistanceTypeControl.xaml
    /// </summary>
    public partial class DistanceTypeControl : UserControl
    {
        public event EventHandler<DistanceType> SelectionChanged;

        public DistanceTypeControl()
        {
            InitializeComponent();
            viewModel.SelectionChanged += OnDistanceTypeInternalChanged;
        }

        public void SelectType(DistanceType beamsDistanceType)
        {
            viewModel.Selected = beamsDistanceType;
        }

        /// <summary>
        /// The sender passed on is the view model, not this control.
        /// </summary>
        private void OnDistanceTypeInternalChanged(object sender, DistanceType e) =>
            SelectionChanged?.Invoke(sender, e);

    }
}
