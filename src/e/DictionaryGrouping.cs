using System.Collections.Generic;
using TFlex.Model.Model3D;

namespace e
{
    /// <summary>
    /// A fragment's reference nodes grouped by the group and order numbers their names carry (056's
    /// SurfaceHelpers.IndexNodesByName: [group, [order, node]]), and the order the groups are sorted by (its IntComparer).
    /// </summary>
    public static class DictionaryGrouping
    {
        public static Dictionary<int, Dictionary<int, Node3D>> A(List<Node3D> nodes) => App.Config.SurfaceHelpers.IndexNodesByName(nodes);

        public static Dictionary<int, Dictionary<int, Node3D>> GroupByIndex(List<Node3D> nodes) => App.Config.SurfaceHelpers.IndexNodesByName(nodes);

        public class NodeKeyComparer : App.Config.SurfaceHelpers.IntComparer
        {
        }
    }
}
