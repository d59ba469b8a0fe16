namespace i
{
    /// <summary>
    /// The object a model request builds for. Named by 028's requests and results, which only carry it; it has no members.
    /// </summary>
    public class ModelTarget
    {
    }
}
