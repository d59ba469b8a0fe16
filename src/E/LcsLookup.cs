using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace E
{
    /// <summary>The coordinate systems of a fragment's source as the assembly sees them, by their name in the source.</summary>
    internal static class LcsLookup
    {
        public static IEnumerable<ModelObject> FindByName(Fragment3D fragment, string name)
        {
            return fragment.Reference.OfType<ReferenceLCS>().Where(lcs => lcs.OriginalName == name);
        }
    }
}
