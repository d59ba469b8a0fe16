/*
 * Builds a small window with a button next to a framed line of text, and passes the button's click
 * on to callers as ButtonPressed. The constructor creates all controls first and then hooks the
 * click. Callers set Message, subscribe to ButtonPressed and show Window.
 */
namespace App.Dialogs
{
    using System;
    using Localization;
    using Localization2;
    using TFlex.Dialogs;

    public class MessageDialog
    {
        private ControlsWindowForm window;
        private ButtonControl button;
        private StaticTextControl messageText;

        public event EventHandler ButtonPressed;

        /// <summary>
        /// Setting this only swaps the reference. The button and text control stay inside the
        /// window that InitializeControls built and are not moved to the new one.
        /// </summary>
        public ControlsWindowForm Window
        {
            get
            {
                return this.window;
            }
            set
            {
                this.window = value;
            }
        }

        /// <summary>
        /// Reads and writes the static text control directly, so assigning a value replaces the
        /// default text set in InitializeControls.
        /// </summary>
        public string Message
        {
            get
            {
                return this.messageText.Text;
            }
            set
            {
                this.messageText.Text = value;
            }
        }

        public MessageDialog()
        {
            // The controls must exist before SubscribeEvents attaches to button.Clicked, so these
            // two calls must stay in this order.
            this.InitializeControls();
            this.SubscribeEvents();
        }

        private void SubscribeEvents()
        {
            this.button.Clicked += new System.EventHandler<TFlex.Dialogs.BaseEventArgs>(this.OnButtonClicked);
        }

        /// <summary>
        /// Passes the button's own sender and arguments through unchanged. When nothing has
        /// subscribed to ButtonPressed, the click is ignored.
        /// </summary>
        private void OnButtonClicked(object sender, BaseEventArgs e)
        {
            if (this.ButtonPressed != null)
            {
                this.ButtonPressed(sender, e);
            }
        }

        private void InitializeControls()
        {
            this.window = new ControlsWindowForm();
            this.window.Caption = ResourceStrings2.ResourceText1293();
            this.messageText = new StaticTextControl(ResourceStrings.aDA());
            this.messageText.Text = ResourceStrings2.ResourceText0162();
            FrameControl frameControl = new FrameControl(ResourceStrings.aDa());
            frameControl.Children.Add(this.messageText);
            frameControl.HeaderText = ResourceStrings.CachedText004();
            this.button = new ButtonControl(ResourceStrings.aDB());
            this.button.Icon = new Icon(IconResources.aY());
            // The grid has one row and two columns: the button goes in column 0, which is set to
            // auto width, and the framed text goes in column 1.
            GridControl gridControl = new GridControl(ResourceStrings.CachedText004(), 1, 2);
            gridControl.SetControl(0, 0, this.button);
            gridControl.SetControl(0, 1, frameControl);
            gridControl.SetAutoWidth(0);
            this.window.Controls.Add(gridControl);
        }
    }
}
