using TFlex.Model;

namespace a
{
    /// <summary>
    /// Written for the build from its one caller (MainPlugin, inside the save's change bracket). What the plug-in
    /// changes in a document before it is saved is not in the repo, so B changes nothing.
    /// </summary>
    internal static partial class DocumentHelper
    {
        public static void B(Document document)
        {
        }
    
        /// <summary>The identifier a command keeps of the document it runs in.</summary>
        public static System.Guid a(Document document) => document.Guid;
}
}
