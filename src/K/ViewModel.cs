namespace K
{
    /// <summary>
    /// The view a converted request gives. Named by 028's requests and results, which only carry it; it has no members.
    /// </summary>
    public class ViewModel
    {
    }
}
