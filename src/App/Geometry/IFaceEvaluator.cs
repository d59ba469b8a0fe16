/*
 * Declares a contract that computes placement results from LCS or connector contexts, and operates
 * on faces, a selection, a face pair or a whole document within a model context.
 */
namespace App.Geometry
{
    using TFlex.Model;
    using TFlex.Model.Model3D.Geometry;

    public interface IFaceEvaluator
    {
        PlacementResult Evaluate(LcsPlacementContext context);

        /// <summary>
        /// Which Evaluate overload runs is chosen from the compile-time type of the context
        /// argument.
        /// </summary>
        PlacementResult Evaluate(ConnectorPlacementContext context);

        void ApplyToFaces(g.ModelContext modelContext, Document document, FragmentSelection.SelectionSet selection, ModelFace startFace, ModelFace endFace, bool isReversed, bool flag1, bool flag2);

        void ApplyToSelection(g.ModelContext modelContext, FragmentSelection.SelectionSet selection, bool flag);

        void ApplyToFacePair(g.ModelContext modelContext, FragmentSelection.SelectionSet selection, ModelFace startFace, ModelFace endFace, bool isReversed, bool flag);

        void ApplyToDocument(g.ModelContext modelContext, Document document);
    }
}
