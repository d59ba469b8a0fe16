namespace a
{
    /// <summary>One cell of a preset panel's row: 024's control cell (ControlBase).</summary>
    public interface IControlItem : App.Commands.ControlBase
    {
    }
}
