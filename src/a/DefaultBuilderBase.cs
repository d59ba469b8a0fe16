namespace a
{
    /// <summary>The builder a table of 013's tabs is made with (GroupBuilder); no member of it is called.</summary>
    public class DefaultBuilderBase
    {
    }
}
