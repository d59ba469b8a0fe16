namespace a
{
    /// <summary>What a railing dialog's control group is made by (040's GroupOwner): the host's dialog controls.</summary>
    public class ControlFactory
    {
    }
}
