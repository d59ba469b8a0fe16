using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D;

namespace a
{
    /// <summary>
    /// The railing path builder names its new model and component folders among the document's groups it finds (a
    /// sequence of groups): 050's a.NameHelper over those groups.
    /// </summary>
    public static class NameHelperNames
    {
        extension(NameHelper)
        {
            public static string A(IEnumerable<Model3DObjectGroup> groups) => NameHelper.A(groups?.ToArray());

            public static string A(IEnumerable<Model3DObjectGroup> groups, string key) => NameHelper.A(groups?.ToArray(), key);
        }
    }
}
