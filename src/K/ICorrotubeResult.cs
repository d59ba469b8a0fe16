namespace K
{
    /// <summary>
    /// What a corrugated tube builder made: its view and its display options.
    /// </summary>
    public interface ICorrotubeResult
    {
        ViewModel A();

        DisplayOptions a();
    }
}
