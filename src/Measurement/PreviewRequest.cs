namespace Measurement
{
    /// <summary>
    /// A request to show a document in the preview: its file and the variables to set in it.
    /// </summary>
    public class PreviewRequest
    {
        public PreviewRequest(string filePath, params App.Commands.VariableEntry[] variables)
        {
            FilePath = filePath;
            Variables = variables ?? new App.Commands.VariableEntry[0];
        }

        public string FilePath { get; }

        public App.Commands.VariableEntry[] Variables { get; }
    }
}
