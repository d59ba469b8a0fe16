using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D;

namespace App.Fragments
{
    /// <summary>
    /// The connector builder's name for a new railing group among the document's groups of a name (EnsureGroups hands
    /// the groups 042's DocumentHelper finds, a sequence): 050's a.NameHelper on them.
    /// </summary>
    internal static class GroupNames
    {
        public static string A(IEnumerable<Model3DObjectGroup> groups) => global::a.NameHelper.A(groups?.ToArray());
    }
}
