using System;
using System.Collections.Generic;
using m;
using TFlex.Dialogs;
using WELBETOR.RalreRio.Plugins.RodsConnections.Controls;
using Orientation = System.Windows.Controls.Orientation;

namespace N
{
    /// <summary>
    /// A radio group of ChoiceItem options hosted in a dialog grid, reporting the chosen option's value.
    /// Used by 050's LayoutControl, RadioSelectionPage, the image choice panels and the
    /// properties windows; it sits on the same host control as RadioPanel.
    /// </summary>
    public class SelectionGroup<T>
    {
        private readonly RadioWrapPanelContainer container = new RadioWrapPanelContainer();

        private event EventHandler<object> changed;

        public SelectionGroup(bool vertical = false, double? itemWidth = null, double? itemHeight = null)
        {
            Vertical = vertical;
            ItemWidth = itemWidth;
            ItemHeight = itemHeight;
            container.SetOrientation(vertical ? Orientation.Vertical : Orientation.Horizontal);
            container.SelectionChanged += OnSelectionChanged;
            RootControl = new GridControl();
            RootControl.SetDimensions(1, 1);
            RootControl.SetControl(0, 0, new NativeControl(Guid.NewGuid().ToString(), new WPFWindow(container)));
        }

        public bool Vertical { get; }

        public double? ItemWidth { get; }

        public double? ItemHeight { get; }

        public GridControl RootControl { get; }

        public void InitializeRadioGroup(List<ChoiceItem> options)
        {
            container.SetOptions(options);
        }

        public void AddHandler(EventHandler<object> handler)
        {
            changed += handler;
        }

        /// <summary>Selects the option of the value (raising the change); false when no option has it.</summary>
        // The names other panels call it by.
        public void A(List<ChoiceItem> options) => InitializeRadioGroup(options);

        public void A(EventHandler<object> handler) => AddHandler(handler);

        public bool A(T value) => SetRadio(value);

        public GridControl B() => RootControl;

        public void AddValueChanged(EventHandler<object> handler) => AddHandler(handler);

        public void SetItems(List<ChoiceItem> options) => InitializeRadioGroup(options);

        public GridControl GetControl() => RootControl;

        public GridControl CreateControl() => RootControl;

        public bool SetValue(T value) => SetRadio(value);

        public bool SelectValue(T value) => SetRadio(value);

        public bool SetRadio(T value)
        {
            return container.SelectItem(value);
        }

        private void OnSelectionChanged(object sender, object obj)
        {
            if (obj is ChoiceItem radio && radio.Type is T type)
                changed?.Invoke(sender, type);
        }
    }
}
