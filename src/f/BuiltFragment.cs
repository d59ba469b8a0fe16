namespace f
{
    /// <summary>
    /// The function (fragment) a request made. Named by 028's requests and results, which only carry it; it has no members.
    /// </summary>
    public class BuiltFragment
    {
    }
}
