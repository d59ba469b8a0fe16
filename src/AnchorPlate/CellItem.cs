using TFlex.Dialogs;

namespace AnchorPlate
{
    /// <summary>
    /// One cell of a row of the anchor-plate panels' tables (ControlRow): it holds the host control shown in its
    /// column: a LabelItem or a NumericField.
    /// </summary>
    public abstract class CellItem
    {
        public abstract BaseControl GetControl();
    }
}
