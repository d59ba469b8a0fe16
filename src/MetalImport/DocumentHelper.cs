using TFlex.Model;
using TFlex.Model.Model3D;

namespace MetalImport
{
    internal static class DocumentHelper
    {
        /// <summary>
        /// The size of the document's length unit in metres (0.001 for a document in millimetres): a model length divided
        /// by it is in document units.
        /// </summary>
        public static double GetUnitFactor(Document document) => new UnitConverter(document).Scale;

        /// <summary>
        /// The model's own (global) coordinate system: the document's main LCS.
        /// </summary>
        public static LCS GetModelLcs(Document document) => a.UnitScale.GetMainLcs(document);
    }
}
