namespace H
{
    /// <summary>
    /// Gives the selection filters the shared services (written for the build from ProviderAdapter, which implements it).
    /// </summary>
    public interface IFilterFactory
    {
        ISelectionService Settings { get; set; }
        ConfigProviderBase Options { get; set; }
        IRecognizerService Profile { get; set; }
    }
}
