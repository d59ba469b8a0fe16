/*
 * Offers an on/off choice between the two Switch values as a radio group of captioned images
 * inside a titled frame. The frame sits in a 1×1 grid exposed through GetGrid. The group reports
 * its selection as an object, which is cast back to Switch and re-raised to handlers registered
 * through AddSelectionChanged. Select sets the radio from code.
 */
using System;
using System.Collections.Generic;
using TFlex.Dialogs;

namespace RodConnections {
    /// <summary>
    /// Панель выбора варианта с изображениями
    /// </summary>
    public class ImageChoicePanel {

        private readonly N.SelectionGroup<ParameterDialogs.Switch> choices;
        private readonly FrameControl frame;
        private GridControl grid;
        /// <summary>
        /// Reached only through AddSelectionChanged and RemoveSelectionChanged; there is no public
        /// event wrapper.
        /// </summary>
        private event EventHandler<ParameterDialogs.Switch> selectionChanged;


        /// <summary>
        /// Управления панели
        /// </summary>
        public GridControl GetGrid() {
            return grid;
        }

        private void SetGrid(GridControl value) {
            grid = value;
        }

        public void AddSelectionChanged(EventHandler<ParameterDialogs.Switch> handler) {
            selectionChanged += handler;
        }

        public void RemoveSelectionChanged(EventHandler<ParameterDialogs.Switch> handler) {
            selectionChanged -= handler;
        }

        public ImageChoicePanel(System.Drawing.Bitmap disabledImage, System.Drawing.Bitmap enabledImage) {
            List<m.ChoiceItem> source = new List<m.ChoiceItem>
            {
                new m.ChoiceItem(ParameterDialogs.Switch.Disabled, disabledImage, UiStrings.StringResource30),
                new m.ChoiceItem(ParameterDialogs.Switch.Enabled, enabledImage, UiStrings.StringResource29)
            };
            choices = new N.SelectionGroup<ParameterDialogs.Switch>();
            choices.InitializeRadioGroup(source);
            // The group's event is typed as object, so the handler below casts the value back to
            // Switch.
            choices.AddHandler(new EventHandler<object>(OnSelectionChanged));
            frame = new FrameControl
            {
                HeaderText = UiStrings.StringResource06
            };
            // The frame holds only the group's root control, giving the options a header.
            frame.Children.Add(choices.RootControl);
            SetGrid(new GridControl
            {
                RowCount = 1,
                ColumnCount = 1
            });
            GetGrid().SetControl(0, 0, frame);
        }

        /// <summary>
        /// Заполняет состояния элементов управления переданными значениями
        /// </summary>
        public void Select(ParameterDialogs.Switch value) {
            // Sets the group's radio to the given value.
            choices.SetRadio(value);
        }

        /// <summary>
        /// Обработчик изменения выбранного варианта
        /// </summary>
        private void OnSelectionChanged(object sender, object value) {
            if (selectionChanged != null) {
                // The unboxing cast holds because the group was built only from Switch values.
                selectionChanged(sender, (ParameterDialogs.Switch)value);
            }
        }
    }
}
