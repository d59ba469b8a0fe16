using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace a
{
    /// <summary>
    /// A document's unit scale, its nodes' points, its groups and its main coordinate system, under the names the stairs'
    /// builders call (each is the member of 000_Shared's a.UnitScale of the same
    /// arguments).
    /// </summary>
    public static class DocumentUnits
    {
        public static double A(Document document) => UnitScale.GetUnitToMeter(document);

        public static ModelPoint3D GetPoint(Document document, ObjectId id) => UnitScale.GetPoint(document, id);

        public static IEnumerable<Model3DObjectGroup> FindGroups(Document document, string pattern) => UnitScale.FindGroups(document, pattern);

        public static LCS GetGlobalLcs(Document document) => UnitScale.GetMainLcs(document);
    }
}
