/*
 * Declares a wrapper around a TFlex.Dialogs BaseControl, with queries and commands for whether it
 * is enabled and visible.
 */
namespace App.Commands
{
    using global::TFlex.Dialogs;

    public interface ControlBase
    {
        BaseControl GetControl();
        bool IsEnabled();
        bool IsVisible();
        void Show();
        void Hide();
        void Enable();
        void Disable();
    }
}
