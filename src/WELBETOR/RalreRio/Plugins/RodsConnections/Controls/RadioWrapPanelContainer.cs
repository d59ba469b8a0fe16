/*
 * WPF user control that lets callers set the options, orientation and selected item on its view
 * model, and passes the view model's SelectionChanged on as its own event with the same sender and
 * payload.
 */
using m;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace WELBETOR.RalreRio.Plugins.RodsConnections.Controls
{
    public partial class RadioWrapPanelContainer : UserControl
    {
        public event EventHandler<object> SelectionChanged;

        public RadioWrapPanelContainer()
        {
            InitializeComponent();
            viewModel.SelectionChanged += OnRadioGroupOptionChanged;
        }
        
        public void SetOptions(List<ChoiceItem> options)
        {
            viewModel.ReplaceOptions(options);
        }

        public void SetOrientation(Orientation orientation)
        {
            viewModel.SetOrientation(orientation);
        }
        
        public bool SelectItem(object option)
        {
            // Compares option keys as int, so both r.Type and option must unbox to int, as
            // int-based enum values do; the first match wins.
            var radio = viewModel.Options.FirstOrDefault(r => (int)r.Type == (int)option);
            
            if (radio != null) 
            {
                viewModel.SelectCommand.Execute(radio);
                return true;
            }
            
            // With no match the selection stays unchanged.
            return false;
        }

        private void OnRadioGroupOptionChanged(object sender, object e)
        {
            SelectionChanged?.Invoke(sender, e);
        }
    }
}
