using System.Linq;
using TFlex.Model.Model3D;

namespace a
{
    /// <summary>The groups held in a group (MetalRodBuilder looks its subgroups up by name).</summary>
    public static class GroupHierarchy
    {
        public static Model3DObjectGroup[] GetSubGroups(Model3DObjectGroup group) => group?.Objects.OfType<Model3DObjectGroup>().ToArray();
    }
}
