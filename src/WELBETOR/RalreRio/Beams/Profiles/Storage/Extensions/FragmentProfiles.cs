using TFlex.Model;
using TFlex.Model.Model3D;

namespace WELBETOR.RalreRio.Beams.Profiles.Storage.Extensions
{
    /// <summary>
    /// Whether a fragment holds a profile model: a profile fragment of a bend
    /// carries the id of the operation it came from.
    /// </summary>
    internal static class FragmentProfiles
    {
        public static bool HasProfileModels(ModelObject modelObject) =>
            modelObject is Fragment3D fragment && !string.IsNullOrEmpty(fragment.GetAttributes().GetTextAttributeIfExist(App.Extrusion.FragmentKeys.SourceIdKey));
    }
}
