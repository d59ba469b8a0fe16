/*
 * Offers a choice between the two Side values as a radio group with an image and caption for each.
 * The group sits directly in a 1×1 grid exposed through GetGrid. Selections arrive from the group
 * as objects, are cast to Side and re-raised through SelectionChanged, which the Add/Remove
 * methods also reach. Select sets the radio from code.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TFlex.Dialogs;

namespace RodConnections {
    /// <summary>
    /// Выбор одной из двух сторон по изображениям
    /// </summary>
    public class ImagePairSelector {

        private readonly N.SelectionGroup<ParameterDialogs.Side> choices;
        private GridControl grid;
        /// <summary>
        /// Backing delegate shared by the public SelectionChanged event and the Add/Remove methods.
        /// </summary>
        private event EventHandler<ParameterDialogs.Side> selectionChanged;


        /// <summary>
        /// Управления панели
        /// </summary>
        public GridControl GetGrid() {
            return grid;
        }

        private void SetGrid(GridControl value) {
            grid = value;
        }

        public event EventHandler<ParameterDialogs.Side> SelectionChanged {
            add { AddSelectionChanged(value); }
            remove { RemoveSelectionChanged(value); }
        }

        public void AddSelectionChanged(EventHandler<ParameterDialogs.Side> handler) {
            selectionChanged += handler;
        }

        public void RemoveSelectionChanged(EventHandler<ParameterDialogs.Side> handler) {
            selectionChanged -= handler;
        }

        public ImagePairSelector(Bitmap leftImage, Bitmap rightImage) {
            List<m.ChoiceItem> source = new List<m.ChoiceItem>
            {
                new m.ChoiceItem(ParameterDialogs.Side.Left, leftImage, UiStrings.StringResource52),
                new m.ChoiceItem(ParameterDialogs.Side.Right, rightImage, UiStrings.StringResource53)
            };
            choices = new N.SelectionGroup<ParameterDialogs.Side>();
            choices.InitializeRadioGroup(source);
            // The group's handler is typed as object; OnSelectionChanged restores the Side type.
            choices.AddHandler(new EventHandler<object>(OnSelectionChanged));
            SetGrid(new GridControl
            {
                RowCount = 1,
                ColumnCount = 1
            });
            // Unlike the on/off panel, there is no frame, so the group's root fills the grid cell.
            GetGrid().SetControl(0, 0, choices.RootControl);
        }

        /// <summary>
        /// Заполняет состояния элементов управления переданными значениями
        /// </summary>
        public void Select(ParameterDialogs.Side side) {
            // Sets the group's radio to the given side.
            choices.SetRadio(side);
        }

        /// <summary>
        /// Обработчик изменения выбранной стороны
        /// </summary>
        private void OnSelectionChanged(object sender, object value) {
            if (selectionChanged != null) {
                // The cast holds because the group was built only from Side values. With no
                // handlers registered, nothing is raised.
                selectionChanged(sender, (ParameterDialogs.Side)value);
            }
        }
    }
}
