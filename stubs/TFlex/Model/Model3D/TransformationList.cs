// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using System.Linq;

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
            group.Container = this;
            return group;
        }

        public TransformationGroupBase GetBaseTransfGroupAt(int index) => groups[index];

        /// <summary>What the transformations are given in.</summary>
        public TransformationLCSType SourceCSType { get; set; }

        public int GroupCount => groups.Count;

        public void DeleteAllBaseTransfGroups() => groups.Clear();

        public int GetBaseTransfCount() => groups.Count;

        /// <summary>The groups of the list that are transformation groups, in order.</summary>
        public List<TransformationGroup> GetBaseTransfGroups() => groups.OfType<TransformationGroup>().ToList();

        public void DeleteBaseTransfGroup(int index) => groups.RemoveAt(index);

        /// <summary>Moves the group one place towards the start; the group stays the same object.</summary>
        public TransformationGroup MoveBaseTransfGroupUp(TransformationGroup group)
        {
            int index = groups.IndexOf(group);
            if (index > 0)
            {
                groups.RemoveAt(index);
                groups.Insert(index - 1, group);
            }
            return group;
        }

        internal int IndexOf(TransformationGroupBase group) => groups.IndexOf(group);
    }
}
