/*
 * Code-behind for a table of rod connection items. Column headers come from resource strings, and
 * UpdateColumnVisibility shows a column set chosen by alignment mode. LoadRods hands items to the
 * view model, whose SelectedChanged is forwarded through RodSelected. The three public events all
 * add to and remove from that one delegate, so each subscriber hears every selection whichever
 * name it used.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ParameterDialogs;
using RodConnections;
using Visibility = System.Windows.Visibility;

namespace WELBETOR.RalreRio.Plugins.RodsConnections.Controls.TableDSTV
{
    /// <summary>
    /// Логика взаимодействия для TableDstv.xaml
    /// </summary>
    public partial class TableDstv : UserControl
    {
        /// <summary>
        /// A public field rather than an event; the three events below are alternate names that
        /// read and write it.
        /// </summary>
        public EventHandler<RodConnectionItem> RodSelected;

        /// <summary>The row chosen, under the name the details window subscribes by.</summary>
        public event EventHandler<RodConnectionItem> RowSelected
        {
            add => RodSelected += value;
            remove => RodSelected -= value;
        }

        public event EventHandler<RodConnectionItem> SelectedItemChanged
        {
            add => RodSelected += value;
            remove => RodSelected -= value;
        }

        public event EventHandler<RodConnectionItem> CJU
        {
            add => RodSelected += value;
            remove => RodSelected -= value;
        }

        public TableDstv()
        {
            InitializeComponent();

            TypeColumn.Header = UiStrings.StringResource45;
            DiameterColumn.Header = UiStrings.StringResource11;
            CodeColumn.Header = UiStrings.StringResource10;
            StrengthColumn.Header = UiStrings.StringResource37;
            DescriptionColumn.Header = UiStrings.StringResource39;

            // Forwards view model selections from construction onward.
            ViewModel.SelectedChanged += ViewModel_SelectedChanged;
        }

        /// <summary>
        /// Collapses every column first so only the chosen set shows. Left, Center and Right show
        /// type, code and strength; Custom shows code only; any other mode shows diameter, code,
        /// strength and description. Code is visible in every mode.
        /// </summary>
        public void UpdateColumnVisibility(Kernel.AlignMode mode)
        {
            TypeColumn.Visibility = Visibility.Collapsed;
            DiameterColumn.Visibility = Visibility.Collapsed;
            CodeColumn.Visibility = Visibility.Collapsed;
            StrengthColumn.Visibility = Visibility.Collapsed;
            DescriptionColumn.Visibility = Visibility.Collapsed;

            switch (mode)
            {
                case Kernel.AlignMode.Left:
                case Kernel.AlignMode.Center:
                case Kernel.AlignMode.Right:
                    TypeColumn.Visibility = Visibility.Visible;
                    CodeColumn.Visibility = Visibility.Visible;
                    StrengthColumn.Visibility = Visibility.Visible;
                    break;
                case Kernel.AlignMode.Custom:
                    CodeColumn.Visibility = Visibility.Visible;
                    break;
                default:
                    DiameterColumn.Visibility = Visibility.Visible;
                    CodeColumn.Visibility = Visibility.Visible;
                    StrengthColumn.Visibility = Visibility.Visible;
                    DescriptionColumn.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// Replaces the whole list; the view model reselects the earlier row if its entity Id is
        /// still present.
        /// </summary>
        public void LoadRods(IEnumerable<RodConnectionItem> profiles)
        {
            ViewModel.ReplaceRods(profiles);
        }

        /// <summary>
        /// Returns null when nothing is selected.
        /// </summary>
        public D.ConnectionEntity GetSelectedObject()
        {
            return ViewModel.Selected?.InnerObject;
        }

        private void ViewModel_SelectedChanged(object sender, RodConnectionItem e)
        {
            // The sender becomes this control rather than the view model.
            RodSelected?.Invoke(this, e);
        }
    }
}
