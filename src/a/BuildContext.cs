namespace a
{
    /// <summary>The owner a panel's grid of rows is built for (040's twin: Layout.GroupOwner); it holds nothing.</summary>
    public class BuildContext
    {
    }
}
