using TFlex.Model;
using TFlex.Model.Model3D;

namespace MetalImport
{
    internal static class DocumentHelper
    {
        /// <summary>
        /// Document length units per metre. The model documents are in millimetres, so this is 1000.
        /// </summary>
        public static double GetUnitFactor(Document document) => 1000.0;

        /// <summary>
        /// The model's own (global) coordinate system: at the origin, with the global axes.
        /// </summary>
        public static LCS GetModelLcs(Document document) => new LCS();
    }
}
