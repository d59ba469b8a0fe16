namespace H
{
    /// <summary>
    /// The recognizer service slot of the filter factory (written for the build: nothing calls members of it).
    /// </summary>
    public interface IRecognizerService
    {
    }
}
