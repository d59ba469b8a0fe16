using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Fragments
{
    public static partial class BendLineBuilder
    {
        /// <summary>The connector builder's name of the path a selected object gives (GetCheckedPath).</summary>
        internal static Path3D a(ModelObject modelObject, Document document) => GetCheckedPath(modelObject, document);

        /// <summary>The path builder's name of the posts' edge flags (ApplyEdgeFlags: the one pass over the posts by
        /// itself that it runs after the direction is set back and before the neighbours are linked; nothing else calls it).</summary>
        internal static void A(System.Collections.Generic.List<ParameterDialogs.PostModel> models) => ApplyEdgeFlags(models);
    }
}
