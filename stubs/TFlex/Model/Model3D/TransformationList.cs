// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    /// <summary>The transformations of a fragment, in groups.</summary>
    public class TransformationList
    {
        private readonly List<TransformationGroupBase> groups = new List<TransformationGroupBase>();

        public TransformationGroupBase AddBaseTransfGroup()
        {
            var group = new TransformationGroupBase();
            groups.Add(group);
            return group;
        }

        public TransformationGroupBase GetBaseTransfGroupAt(int index) => groups[index];
    }
}
