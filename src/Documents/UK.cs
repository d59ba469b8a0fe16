namespace Documents
{
    /// <summary>
    /// The key type of 006's IKeyProvider, which nothing implements (the interface calls no member of it).
    /// </summary>
    public class UK
    {
    }
}
