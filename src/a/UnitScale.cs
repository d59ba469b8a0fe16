using TFlex.Model;

namespace a
{
    /// <summary>
    /// The length units of a document (as 045 and 056 read them).
    /// </summary>
    public static class UnitScale
    {
        /// <summary>The size of one length unit of the document in metres (0.001 for millimetres).</summary>
        public static double GetUnitToMeter(Document document) => new UnitConverter(document).Scale;

        /// <summary>The size of the document's working length unit in metres (045's spelling of GetUnitToMeter).</summary>
        public static double GetWorkingUnit(Document document) => GetUnitToMeter(document);

        /// <summary>The Guid that identifies the document while it is open (045's spelling of GetDocumentGuid).</summary>
        public static System.Guid a(Document document) => GetDocumentGuid(document);

        /// <summary>The Guid that identifies the document while it is open.</summary>
        public static System.Guid GetDocumentGuid(Document document) => document.Guid;

        /// <summary>The text of the document's variable of that name; null when there is none.</summary>
        public static string GetTextValue(Document document, string name) => document?.FindVariable(name)?.TextValue;

        /// <summary>The number of the document's variable of that name; 0 when there is none.</summary>
        public static double GetVariableValue(Document document, string name) => document?.FindVariable(name)?.RealValue ?? 0.0;

        /// <summary>The 3D object groups of the document whose names match the pattern (a regular expression).</summary>
        public static System.Collections.Generic.IEnumerable<TFlex.Model.Model3D.Model3DObjectGroup> FindGroups(Document document, string pattern) =>
            System.Linq.Enumerable.Where(TFlex.Model.Model3D.Document3D.GetModel3DObjectGroups(document), g => g.Name != null && System.Text.RegularExpressions.Regex.IsMatch(g.Name, pattern));

        /// <summary>The document's first 3D object group of the given name; null when it has none.</summary>
        public static TFlex.Model.Model3D.Model3DObjectGroup FindGroup(Document document, string name) =>
            System.Linq.Enumerable.FirstOrDefault(TFlex.Model.Model3D.Document3D.GetModel3DObjectGroups(document), g => g.Name == name);

        /// <summary>The point of the 3D node with the given id; null when the id names no node.</summary>
        public static TFlex.Model.Model3D.Geometry.ModelPoint3D GetPoint(Document document, ObjectId id) =>
            (document.GetObjectById(id) as TFlex.Model.Model3D.Node3D)?.Geometry.Point;

        /// <summary>A parameter holding the number of the document's variable of that name (0 when it has none).</summary>
        public static Parameter GetParameter(Document document, string name) => new Parameter(GetVariableValue(document, name));

        /// <summary>Whether the document has a variable of that name.</summary>
        public static bool HasVariable(Document document, string name) => document?.FindVariable(name) != null;

        /// <summary>Whether the document has a text variable of that name.</summary>
        public static bool HasTextVariable(Document document, string name) => document?.FindVariable(name)?.IsText == true;
    
        /// <summary>The document's main LCS: the first coordinate system created in it that is its own (not a reference to another document's); null when it has none.</summary>
        public static TFlex.Model.Model3D.LCS GetMainLcs(Document document) =>
            document == null ? null : System.Linq.Enumerable.FirstOrDefault(TFlex.Model.Model3D.Document3D.GetLCSs(document), l => !(l is TFlex.Model.Model3D.ReferenceLCS));

        /// <summary>The number of the document's variable of that name as a whole number (rounded, as AttributeChecker.GetInteger reads a fragment's); 0 when there is none.</summary>
        public static int GetInteger(Document document, string name) => (int)System.Math.Round(GetVariableValue(document, name));
}
}
