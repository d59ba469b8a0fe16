namespace D
{
    /// <summary>
    /// The service the split command takes from the container and gives to each fragment item (its
    /// callers call none of its members).
    /// </summary>
    public class MaterialFormatGetter
    {
    }
}
