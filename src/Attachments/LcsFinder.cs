using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace Attachments
{
    /// <summary>
    /// Finds an LCS of a fragment's reference objects by its name (null when it has none of that name).
    /// </summary>
    public static class LcsFinder
    {
        public static LCS A(Fragment3D fragment, string name)
        {
            return fragment?.Reference.OfType<LCS>().FirstOrDefault(lcs => ((ModelObject)lcs).Name == name || ((ModelObject)lcs).DisplayName == name);
        }
    }
}
