using TFlex.Model;
using TFlex.Model.Model3D;

namespace FaceDecoration
{
    /// <summary>
    /// The document's data as 039's ribbon handler reads it: the id a command
    /// keeps of the document, and the coordinate system a selected operation's profile stands in (a fragment's own,
    /// else the one given).
    /// </summary>
    internal static class DocumentExtensions
    {
        public static System.Guid GetDocumentData(this Document document) => global::a.DocumentHelper.a(document);

        public static ProfileCoordinateSystem GetCoordinateSystemForProfile(Operation operation, LCS lcs) =>
            new ProfileCoordinateSystem((operation as Fragment3D)?.TargetLCS ?? lcs);
    }
}
