using System.Collections.Generic;
using b;

namespace Geometry
{
    /// <summary>
    /// One closed loop of a flat contour: its segments in the
    /// order they follow each other, and the loops lying directly inside it (holes, and islands inside those).
    /// </summary>
    public class ContourItem
    {
        private readonly ProfileItemList profile;

        private readonly List<ContourItem> children = new List<ContourItem>();

        public ContourItem(ProfileItemList profile)
        {
            this.profile = profile;
        }

        /// <summary>The segments of the loop.</summary>
        public ProfileItemList GetProfile()
        {
            return profile;
        }

        /// <summary>The loops lying directly inside this one.</summary>
        public IEnumerable<ContourItem> GetChildren()
        {
            return children;
        }

        internal void AddChild(ContourItem child)
        {
            children.Add(child);
        }

        public ProfileItemList C() => GetProfile();

        public IEnumerable<ContourItem> D() => GetChildren();
    }
}
