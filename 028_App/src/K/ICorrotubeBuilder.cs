namespace K
{
    /// <summary>
    /// The corrugated tube builder: by an LCS or by a named size.
    /// </summary>
    public interface ICorrotubeBuilder
    {
        KW A(Ky parameters);

        KW A(KY parameters);
    }
}
