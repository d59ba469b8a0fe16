using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace D
{
    /// <summary>
    /// Inserts the fragment of a profile into a document (the builder an IProfileSource hands out through C() and
    /// GetBuilder(); ProfileElement and FragmentBase call it): unplaced, fixed to an LCS, or
    /// between two nodes; it also keeps the mode and the position of the profile.
    /// </summary>
    public interface IProfileBuilder
    {
        Fragment3D Insert(Document document);

        Fragment3D Insert(Document document, LCS lcs, string connectorName);

        Fragment3D Insert(Document document, LCS lcs, string connectorName, string name);

        Fragment3D Insert(Document document, Node3D startNode, Node3D endNode, ModelDirection direction, bool useVariable);

        Fragment3D Insert(Document document, Node3D startNode, Node3D endNode, bool useVariable);

        Fragment3D InsertAtConnector(Document document, LCS lcs, string name);

        Fragment3D InsertAtEnd(Document document, LCS lcs, string connectorName);

        /// <summary>Writes the profile's values into a fragment already in the document.</summary>
        void WriteValues(Fragment3D fragment, Document document);

        DocumentEventArgs GetMode();

        void SetMode(DocumentEventArgs mode);

        TFlex.Drawing.Point GetPosition();
    }
}
