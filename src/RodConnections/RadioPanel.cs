/*
 * Wraps the WPF RadioWrapPanelContainer for a dialog grid: it sets the container's options and
 * orientation, hosts it in a NativeControl and places that in a 1x1 Grid. The container's untyped
 * SelectionChanged is filtered and re-raised as a typed Changed event.
 */
using m;
using System;
using System.Collections.Generic;
using WELBETOR.RalreRio.Plugins.RodsConnections.Controls;
using TFlex.Dialogs;
using Orientation = System.Windows.Controls.Orientation;

namespace RodConnections
{
    public class RadioPanel<T>
    {
        public event EventHandler<T> Changed;

        private RadioWrapPanelContainer RadioWrapPanelContainer;

        private NativeControl RadioGroupWrapper;

        public RadioPanel(List<ChoiceItem> options, Orientation orientation, HorizontalAlignment alignment)
        {
            RadioWrapPanelContainer = new RadioWrapPanelContainer();
            RadioWrapPanelContainer.SetOptions(options);
            RadioWrapPanelContainer.SetOrientation(orientation);
            RadioWrapPanelContainer.SelectionChanged += OnRadioOptionChanged;

            Grid = new GridControl();
            Grid.HorizontalAlignment = alignment;

            // A fresh Guid string names each hosted control, so several panels get distinct names.
            RadioGroupWrapper = new NativeControl(Guid.NewGuid().ToString(), new WPFWindow(RadioWrapPanelContainer));
            Grid.SetDimensions(1, 1);
            Grid.SetControl(0, 0, RadioGroupWrapper);
        }

        public bool HasValue(T selectedRadio)
        {
            // This selects the option whose Type matches and returns whether one was found.
            return RadioWrapPanelContainer.SelectItem(selectedRadio);
        }

        private void OnRadioOptionChanged(object sender, object obj)
        {
            // Only a ChoiceItem whose Type is a T is forwarded; null or any other payload is
            // dropped silently.
            if (obj is ChoiceItem radio && radio.Type is T type)
                Changed?.Invoke(sender, type);
        }

        public GridControl Grid { get; private set; }
    }
}
