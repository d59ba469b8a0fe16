using System.Collections.Generic;
using TFlex.Model.Model3D;

namespace a
{
    /// <summary>
    /// A free name for a new group beside the given ones (it is
    /// 000_Shared's a.GroupNameGenerator.NextName).
    /// </summary>
    public static class GroupNameHelper
    {
        public static string GetFreeName(IEnumerable<Model3DObjectGroup> siblings, string title = null) => GroupNameGenerator.NextName(siblings, title);
    }
}
