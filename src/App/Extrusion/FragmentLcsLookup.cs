using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D;

namespace App.Extrusion
{
    /// <summary>A fragment's coordinate systems by name (049's hole pattern finds its hole positions and its parts' connectors by them).</summary>
    public static class FragmentLcsLookup
    {
        public static LCS Find(Fragment3D fragment, string name) => fragment?.Reference.FindByName(name) as LCS;

        public static List<LCS> FindAll(Fragment3D fragment, string name) => fragment == null ? new List<LCS>() : fragment.Reference.OfType<LCS>().Where(l => l.Name == name).ToList();
    }
}
