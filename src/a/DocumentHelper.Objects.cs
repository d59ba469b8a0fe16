using TFlex.Model;

namespace a
{
    /// <summary>
    /// B (MainPlugin calls it inside the save's change bracket) changes nothing.
    /// </summary>
    internal static partial class DocumentHelper
    {
        public static void B(Document document)
        {
        }
    
        /// <summary>The identifier a command keeps of the document it runs in.</summary>
        public static System.Guid a(Document document) => document.Guid;

        /// <summary>
        /// The document's global coordinate system: its coordinate system at the origin on the world axes (020's
        /// tools read its axes); made, hidden, when the document has none.
        /// </summary>
        public static TFlex.Model.Model3D.LCS GetGlobalLcs(Document document)
        {
            foreach (TFlex.Model.Model3D.LCS lcs in System.Linq.Enumerable.OfType<TFlex.Model.Model3D.LCS>(document.GetObjects()))
                if (lcs.Geometry.Origin.X == 0 && lcs.Geometry.Origin.Y == 0 && lcs.Geometry.Origin.Z == 0 && lcs.Geometry.DirectionX.X == 1 && lcs.Geometry.DirectionZ.Z == 1)
                    return lcs;
            var global = new TFlex.Model.Model3D.PointsLCS(document) { VisibleInScene = false };
            global.Regenerate(false);
            return global;
        }

        /// <summary>The document's 3D object groups whose names begin with the text.</summary>
        public static System.Collections.Generic.IEnumerable<TFlex.Model.Model3D.Model3DObjectGroup> A(Document document, string prefix)
        {
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(System.Linq.Enumerable.OfType<TFlex.Model.Model3D.Model3DObjectGroup>(document.GetObjects()), group => group.Name != null && group.Name.StartsWith(prefix ?? string.Empty)));
        }

        /// <summary>The document's 3D object group of that name; null when it has none.</summary>
        public static TFlex.Model.Model3D.Model3DObjectGroup FindGroup(Document document, string name)
        {
            return System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<TFlex.Model.Model3D.Model3DObjectGroup>(document.GetObjects()), group => group.Name == name);
        }

        /// <summary>The identifier a command keeps of the document it runs in, under the name 013's stair command calls it by.</summary>
        public static System.Guid GetContext(Document document) => a(document);

        /// <summary>The document's main LCS (000_Shared's UnitScale.GetMainLcs), as 013's stair command aligns its LCS by it.</summary>
        public static TFlex.Model.Model3D.LCS GetMainLcs(Document document) => UnitScale.GetMainLcs(document);

        /// <summary>The document's 3D object groups whose names begin with the text (A), as 013's stair command numbers its groups by them.</summary>
        public static System.Collections.Generic.IEnumerable<TFlex.Model.Model3D.Model3DObjectGroup> FindGroups(Document document, string prefix) => A(document, prefix);
    }
}
