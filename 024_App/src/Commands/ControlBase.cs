namespace App.Commands
{
    using global::TFlex.Dialogs;

    /// <summary>
    /// A grid cell wrapping an editor from T-FLEX dialog controls.
    /// </summary>
    public interface ControlBase
    {
        BaseControl Editor { get; }
        bool IsEditable { get; }
        bool IsVisible { get; }
        void Focus();
        void Commit();
        void Validate();
        void Revert();
    }
}
