namespace ProfilePlugin
{
    /// <summary>
    /// The context the profile manager is made with (the manager keeps it and
    /// reads nothing of it): the document active when the manager was made.
    /// </summary>
    internal class DocumentContext
    {
        public DocumentContext()
        {
            Document = TFlex.Application.ActiveDocument;
        }

        public TFlex.Model.Document Document { get; }
    }
}
