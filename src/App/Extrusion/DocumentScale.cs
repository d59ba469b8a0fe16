using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Extrusion
{
    /// <summary>
    /// The document's units and named objects the operations look up (049's
    /// operations keep lengths as properties in document units and the model in the geometry's).
    /// </summary>
    public static class DocumentScale
    {
        /// <summary>Geometry units a document unit.</summary>
        public static double GetScale(Document document) => new UnitConverter(document).Scale;

        public static double GetLengthUnitRatio(Document document) => GetScale(document);

        /// <summary>The document's base coordinate system: its first one; null when it has none.</summary>
        public static LCS GetBaseLcs(Document document) => document?.Objects.OfType<LCS>().FirstOrDefault();

        /// <summary>The document's object group of that name; null when there is none.</summary>
        public static Model3DObjectGroup FindGroup(Document document, string name) => document?.Objects.OfType<Model3DObjectGroup>().FirstOrDefault(g => g.Name == name);
    }
}
