namespace H
{
    /// <summary>
    /// The recognizer service slot of the filter factory (nothing calls members of it).
    /// </summary>
    public interface IRecognizerService
    {
    }
}
