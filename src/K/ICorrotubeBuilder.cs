namespace K
{
    /// <summary>
    /// The corrugated tube builder: by an LCS or by a named size.
    /// </summary>
    public interface ICorrotubeBuilder
    {
        ICorrotubeResult A(LcsCorrotubeParameters parameters);

        ICorrotubeResult A(NamedCorrotubeParameters parameters);
    }
}
