using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Fragments
{
    public static partial class BendLineBuilder
    {
        /// <summary>The connector builder's name (its other version) of the path a selected object gives (GetCheckedPath).</summary>
        internal static Path3D a(ModelObject modelObject, Document document) => GetCheckedPath(modelObject, document);
    }
}
