/*
 * Offers a choice among the three ToolState values (Idle, Ready, Busy) as a horizontal radio panel
 * with localized captions. It re-raises the panel's Changed event through its own SelectionChanged
 * event. The constructor builds the panel, subscribes to it and keeps the panel's grid as the
 * control a dialog places through GetControl. Select passes a state back to the panel.
 */
using System;
using System.Collections.Generic;
using wpf = System.Windows.Controls;
using tflexDialogs = TFlex.Dialogs;

namespace RodConnections {
    public class AlignmentSelector {
        private readonly RadioPanel<ParameterDialogs.ToolState> radioPanel;
        private tflexDialogs.BaseControl control;
        /// <summary>
        /// Backing delegate for SelectionChanged. The public event and the Add/Remove methods all
        /// reach this one field.
        /// </summary>
        private event EventHandler<ParameterDialogs.ToolState> selectionChanged;


        /// <summary>
        /// Элемент управления выбора
        /// </summary>
        public tflexDialogs.BaseControl GetControl() {
            return control;
        }

        private void SetControl(tflexDialogs.BaseControl value) {
            control = value;
        }

        public event EventHandler<ParameterDialogs.ToolState> SelectionChanged {
            add { AddSelectionChanged(value); }
            remove { RemoveSelectionChanged(value); }
        }

        public void AddSelectionChanged(EventHandler<ParameterDialogs.ToolState> handler) {
            selectionChanged += handler;
        }

        public void RemoveSelectionChanged(EventHandler<ParameterDialogs.ToolState> handler) {
            selectionChanged -= handler;
        }

        public AlignmentSelector(tflexDialogs.HorizontalAlignment alignment) {
            List<m.ChoiceItem> source = new List<m.ChoiceItem>
            {
                new m.ChoiceItem(ParameterDialogs.ToolState.Idle, App.Strings.StringTable.GetString490(), null),
                new m.ChoiceItem(ParameterDialogs.ToolState.Ready, App.Strings.StringTable.GetString491(), null),
                new m.ChoiceItem(ParameterDialogs.ToolState.Busy, App.Strings.StringTable.GetString492(), null)
            };
            // The order of the source list sets the order of the buttons, left to right.
            radioPanel = new RadioPanel<ParameterDialogs.ToolState>(source, wpf.Orientation.Horizontal, alignment);
            // The panel is subscribed before the grid is exposed, so no choice made in the shown
            // control is missed.
            radioPanel.Changed += OnSelectionChanged;
            SetControl(radioPanel.Grid);
        }

        /// <summary>
        /// Заполняет состояния элементов управления переданными значениями
        /// </summary>
        public void Select(ParameterDialogs.ToolState state) {
            // The panel's HasValue receives the state. This selector raises nothing itself here.
            radioPanel.HasValue(state);
        }

        /// <summary>
        /// Обработчик изменения выбранного варианта
        /// </summary>
        private void OnSelectionChanged(object sender, ParameterDialogs.ToolState state) {
            // With no subscribers, nothing happens. The sender passed on is the panel's sender,
            // not this selector.
            selectionChanged?.Invoke(sender, state);
        }
    }
}
