using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D;

namespace App.Modeling
{
    /// <summary>The groups a 3D object group holds (the stair's group's part groups).</summary>
    internal static class GroupHelper
    {
        public static IEnumerable<Model3DObjectGroup> GetChildGroups(Model3DObjectGroup group) =>
            group == null ? Enumerable.Empty<Model3DObjectGroup>() : group.Objects.OfType<Model3DObjectGroup>().ToList();
    }
}
