/*
 * Wires the separate-mode switch, the individual trim picker and the parameter table into one
 * panel. SetSelection passes a selection to the selector view model, whose SelectionChanged comes
 * back here to reload the table. Switching separate mode on clears the individual pick and shows
 * the table. Picking an individual mode switches separate mode off, hides the table and raises
 * TrimSelected. Picks made in table rows come out as TrimRequested.
 */
using BeamOnPathFavorites;
using System;
using System.Windows;
using System.Windows.Controls;

namespace WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.Trimming
{
    public partial class BeamsOnPathTrimSelectorControl : UserControl
    {
        public BeamsOnPathTrimSelectorControl()
        {
            InitializeComponent();
            // Handlers go on after InitializeComponent, which creates the named children these
            // lines reach.
            this.selectorViewModel.TrimModeChanged += TrimSelectorViewModel_TrimModeChanged;
            this.selectorViewModel.SelectionChanged += TrimSelectorViewModel_DefaultTrimSetupChanged;
            this.individualControl.viewModel.TrimChanged += IndividualTrimmingControl_TrimModeChanged;
        }
        private void TrimSelectorViewModel_DefaultTrimSetupChanged(object sender, ProfileHolder e)
        {
            this.tableControl.tableViewModel.LoadParameters(e.GetProfile());
            // Detaching first keeps one subscription across repeated selection updates, so each
            // row pick raises TrimRequested once.
            this.tableControl.tableViewModel.TrimChanged -= TableViewModel_TrimModeChanged;
            this.tableControl.tableViewModel.TrimChanged += TableViewModel_TrimModeChanged;
        }
        private void TrimSelectorViewModel_TrimModeChanged(object sender, bool e)
        {
            // Only the switch turning on is handled; the false raised when an individual pick
            // turns separate mode off is ignored.
            if (e)
            {
                this.individualControl.viewModel.ClearSelection();
                this.tableControl.Visibility = Visibility.Visible;
            }
        }
        private void IndividualTrimmingControl_TrimModeChanged(object sender, TrimModeEventArgs e)
        {
            // This raises TrimModeChanged with false, which the handler above ignores, so the
            // table is hidden only by the next line.
            selectorViewModel.IsSeparatlyModeChecked = false;
            this.tableControl.Visibility = Visibility.Collapsed;
            this.TrimSelected?.Invoke(sender, e);
        }
        private void TableViewModel_TrimModeChanged(object sender, TrimModeEventArgs e)
        {
            this.TrimRequested?.Invoke(sender, e);
        }
        #region Public members
        public event EventHandler<TrimModeEventArgs> TrimSelected;
        public event EventHandler<TrimModeEventArgs> TrimRequested;
        /// <summary>
        /// Передать в компонент набор параметров и их настроек для заполнения таблицы и режима позиции
        /// </summary>
        /// <param name="selection"></param>
        public void SetSelection(ObjectFilter selection)
        {
            this.selectorViewModel.UpdateSelection(selection);
        }
        /// <summary>
        /// Метод полностью очищает таблицу с параметрами
        /// </summary>
        public void ClearParameters()
        {
            this.tableControl.tableViewModel.Parameters.Clear();
        }

        /// <summary>
        /// Метод блокирует или разблокирует переключатель раздельного режима
        /// </summary>
        /// <param name="isEnabled"></param>
        public void SetToggleEnabled(bool isEnabled)
        {
            this.separatelyToggle.IsEnabled = isEnabled;
        }
        #endregion
    }
}
