/*
 * Hosts a WPF grid of notches whose view model reports selection changes. The control forwards
 * item lists to the view model and re-raises each selection through AusklinkungSelected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Markup;
using RodConnections;

namespace WELBETOR.RalreRio.Plugins.RodsConnections.Commands.IK
{
    /// <summary>
    /// Логика взаимодействия для AusklinkungTable.xaml
    /// </summary>
    public partial class AusklinkungTable : UserControl, IComponentConnector
    {
        public EventHandler<Ausklinkung> AusklinkungSelected;

        public AusklinkungTable()
        {
            this.InitializeComponent();
            // The headers are set after InitializeComponent, because the named columns don't exist
            // before it runs.
            nameColumn.Header = UiStrings.StringResource11;
            codeColumn.Header = UiStrings.StringResource20;
            numberColumn.Header = UiStrings.StringResource24;
            this.viewModel.SelectionChanged += new EventHandler<Ausklinkung>(this.OnSelectionChanged);
        }

        public void SetItems(IEnumerable<Ausklinkung> aTabels)
        {
            this.viewModel.SetItems(aTabels);
        }

        private void OnSelectionChanged(object sender, Ausklinkung e)
        {
            this.AusklinkungSelected?.Invoke(sender, e);
        }
    }
}
