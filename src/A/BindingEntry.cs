namespace A
{
    /// <summary>A cell of a railing dialog row (a label or an input): 024's ControlBase.</summary>
    public interface BindingEntry : App.Commands.ControlBase
    {
    }
}
