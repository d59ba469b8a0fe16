/*
 * Builds a one-row, two-column dialog layout from TFlex.Dialogs controls: a left-aligned message
 * text on the left and a button on the right that runs the caller's click handler. The constructor
 * creates all three controls once, and callers place the grid returned by GetLayoutGrid in their
 * own dialog.
 */
using System;
using TFlex.Dialogs;

namespace ProfileDialogs
{
    public class MessageWithButton
    {
        private GridControl gridControl;
        private StaticTextControl messageBlock;
        private ButtonControl gotoButton;

        public GridControl GetLayoutGrid() { return gridControl; }

        private void SetLayoutGrid(GridControl value) { gridControl = value; }

        public StaticTextControl GetMessageText() { return messageBlock; }

        private void SetMessageText(StaticTextControl value) { messageBlock = value; }

        public ButtonControl GetActionButton() { return gotoButton; }

        private void SetActionButton(ButtonControl value) { gotoButton = value; }

        public MessageWithButton(string text, string buttonText, EventHandler<BaseEventArgs> onClick)
        {
            // Текст сообщения
            SetMessageText(new StaticTextControl() { Text = text });
            this.GetMessageText().HorizontalAlignment = HorizontalAlignment.Left;

            SetActionButton(new ButtonControl() { Text = buttonText });
            GetActionButton().Clicked += onClick;

            // Разметка команд в диалоговом окне: число строк и столбцов, соотношения ширины колонок
            SetLayoutGrid(new GridControl());
            // SetDimensions must run before WidthRatios is indexed and before SetControl is
            // called, so that columns 0 and 1 exist.
            this.GetLayoutGrid().SetDimensions(1, 2);
            // The ratios add up to 1.0, which gives the message 60% of the row width and the
            // button 40%.
            this.GetLayoutGrid().WidthRatios[0] = 0.6;
            this.GetLayoutGrid().WidthRatios[1] = 0.4;
            this.GetLayoutGrid().SetControl(0, 0, this.GetMessageText());
            this.GetLayoutGrid().SetControl(0, 1, GetActionButton());
        }
    }
}
