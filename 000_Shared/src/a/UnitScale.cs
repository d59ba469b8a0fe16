using TFlex.Model;

namespace a
{
    /// <summary>
    /// The length units of a document (written from its callers in 045 and 056).
    /// </summary>
    public static class UnitScale
    {
        /// <summary>The size of one length unit of the document in metres (0.001 for millimetres).</summary>
        public static double GetUnitToMeter(Document document) => new UnitConverter(document).Scale;

        /// <summary>The Guid that identifies the document while it is open.</summary>
        public static System.Guid GetDocumentGuid(Document document) => document.Guid;

        /// <summary>The text of the document's variable of that name; null when there is none.</summary>
        public static string GetTextValue(Document document, string name) => document?.FindVariable(name)?.TextValue;

        /// <summary>The number of the document's variable of that name; 0 when there is none.</summary>
        public static double GetVariableValue(Document document, string name) => document?.FindVariable(name)?.RealValue ?? 0.0;

        /// <summary>The document's 3D object group of that name; null when there is none.</summary>
        public static TFlex.Model.Model3D.Model3DObjectGroup FindGroup(Document document, string name) =>
            System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<TFlex.Model.Model3D.Model3DObjectGroup>(document.GetObjects()), group => group.Name == name);
    }
}
