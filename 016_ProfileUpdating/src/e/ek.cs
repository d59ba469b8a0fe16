using TFlex.Model;

namespace e
{
    /// <summary>
    /// Saves a document (written for the build from its one caller, ProfileUpdater, which saves the document after the
    /// rebuilt profiles and bounds are written).
    /// </summary>
    internal static class ek
    {
        public static void A(Document document)
        {
            document.Save();
        }
    }
}
