/*
 * Declares one grid row: its cell controls, its selection and expansion state with commands to
 * change them, and a Changed event.
 */
namespace App.Commands
{
    using global::System.Collections.Generic;

    public interface IGridRow
    {
        IEnumerable<ControlBase> Cells { get; }
        bool IsSelected { get; }
        bool IsExpanded { get; }
        void Expand();
        void Collapse();
        void Select();
        void Reset();
        event global::System.EventHandler Changed;
    }
}
