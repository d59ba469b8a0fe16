/*
 * Builds a one-row, two-column dialog grid with a left-aligned label on the left and a button on
 * the right. The given click handler is attached to the button's Clicked event, and the getters
 * expose the grid, the label and the button.
 */
using System;
using TFlex.Dialogs;

namespace BeamProfileCatalogUi
{
    /// <summary>
    ///     Предоставляет контрол с надписью и кнопкой.
    /// </summary>
    public class ConfirmationPanel
    {
        #region Свойства

        private GridControl mLayout;
        public GridControl GetLayout()
        {
            return mLayout;
        }

        private void SetLayout(GridControl value) {
            mLayout = value;
        }

        private StaticTextControl mLabel;
        public StaticTextControl GetLabel() {
            return mLabel;
        }

        private void SetLabel(StaticTextControl b) {
            mLabel = b;
        }

        private ButtonControl mButton;
        public ButtonControl GetButton() {
            return mButton;
        }

        private void SetButton(ButtonControl b) {
            mButton = b;
        }
        #endregion Свойства

        #region Создание объекта

        public ConfirmationPanel(string text, string buttonText, EventHandler<BaseEventArgs> clickHandler) {
            var label = new StaticTextControl {Text = text};
            label.HorizontalAlignment = HorizontalAlignment.Left;

            SetLabel(label);

            SetButton(new ButtonControl {Text = buttonText});

            GetButton().Clicked += clickHandler;

            SetLayout(new GridControl());

            GetLayout().SetDimensions(1, 2);

            // The two ratios split the row 60/40 between the label and the button, and they add up
            // to the whole width.
            GetLayout().WidthRatios[0] = 0.6;
            GetLayout().WidthRatios[1] = 0.4;

            GetLayout().SetControl(0, 0, GetLabel());
            GetLayout().SetControl(0, 1, GetButton());
        }
        #endregion Создание объекта
    }
}
