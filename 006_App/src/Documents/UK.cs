namespace Documents
{
    /// <summary>
    /// The key type of 006's IKeyProvider, which nothing implements; written from that interface,
    /// the only file that names it (it calls no member of it).
    /// </summary>
    public class UK
    {
    }
}
