using TFlex.Dialogs;

namespace a
{
    /// <summary>
    /// A text shown in a preset panel (its one subclass sets the text and reads the
    /// control): a static text control, made with the panel's services.
    /// </summary>
    public abstract class ObservableControlBase
    {
        protected ObservableControlBase(c.ServiceLocator services)
        {
            BaseDialogControl = new StaticTextControl();
        }

        protected StaticTextControl BaseDialogControl { get; }

        public BaseControl GetControl() => BaseDialogControl;
    }
}
