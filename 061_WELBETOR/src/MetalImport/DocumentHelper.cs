using TFlex.Model;
using TFlex.Model.Model3D;

namespace MetalImport
{
    internal static class DocumentHelper
    {
        /// <summary>
        /// Document length units per metre (1000 for a document in millimetres).
        /// </summary>
        public static double GetUnitFactor(Document document) => 1.0 / new UnitConverter(document).Scale;

        /// <summary>
        /// The model's own (global) coordinate system: at the origin, with the global axes.
        /// </summary>
        public static LCS GetModelLcs(Document document) => new LCS();
    }
}
