namespace ParameterDialogs.Layout
{
    /// <summary>The owner of a parameter group: the panel's grid takes it in; it holds nothing.</summary>
    public class GroupOwner
    {
    }
}
