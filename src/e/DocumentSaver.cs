using TFlex.Model;

namespace e
{
    /// <summary>
    /// Saves a document (its one caller, ProfileUpdater, saves the document after the
    /// rebuilt profiles and bounds are written).
    /// </summary>
    internal static class DocumentSaver
    {
        public static void Save(Document document)
        {
            document.Save();
        }
    }
}
