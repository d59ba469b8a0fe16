// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    /// <summary>The transformations of a fragment, in groups.</summary>
    public class TransformationList
    {
        private readonly List<TransformationGroupBase> groups = new List<TransformationGroupBase>();

        public TransformationGroup AddBaseTransfGroup()
        {
            var group = new TransformationGroup();
            groups.Add(group);
            return group;
        }

        public TransformationGroupBase GetBaseTransfGroupAt(int index) => groups[index];

        /// <summary>What the transformations are given in.</summary>
        public TransformationLCSType SourceCSType { get; set; }

        public int GroupCount => groups.Count;

        public void DeleteAllBaseTransfGroups() => groups.Clear();
    }
}
