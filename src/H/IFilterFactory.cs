namespace H
{
    /// <summary>
    /// Gives the selection filters the shared services (ProviderAdapter implements it).
    /// </summary>
    public interface IFilterFactory
    {
        ISelectionService Settings { get; set; }
        ConfigProviderBase Options { get; set; }
        IRecognizerService Profile { get; set; }
    }
}
