namespace a
{
    /// <summary>A preset panel's table as a control (written for the build): 024's table.</summary>
    public interface ControlGroup : App.Controls.ITable
    {
        /// <summary>The table's control, as the panels read it.</summary>
        TFlex.Dialogs.BaseControl Control { get; }
    }

    /// <summary>The table's control under the names the panels read it by (written for the build).</summary>
    public static class ControlGroupExtensions
    {
        public static TFlex.Dialogs.BaseControl A(this ControlGroup group) => group.GetControl();

    }
}
