namespace C
{
    /// <summary>
    /// Named by the model item contract of the sketch builder (IModelItem), which nothing in the
    /// plug-in implements or calls; it has no members.
    /// </summary>
    public class Edge
    {
    }
}
