namespace Storage
{
    /// <summary>
    /// Marks a class that holds a resource to release (StoreWrapper disposes its store); no member of it is called.
    /// </summary>
    public interface IResource
    {
    }
}
