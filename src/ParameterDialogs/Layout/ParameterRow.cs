namespace ParameterDialogs.Layout
{
    /// <summary>A row of a parameter group: caption, second text and the parameter field.</summary>
    public class ParameterRow : ControlSet
    {
        public ParameterRow(ControlItem[] cells) : base(cells)
        {
        }
    }
}
