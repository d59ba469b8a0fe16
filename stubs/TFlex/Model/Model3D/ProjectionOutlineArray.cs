// Stand-in of the CAD host's API (see README).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Model.Model3D
{
    /// <summary>The outlines of one projection.</summary>
    public class ProjectionOutlineArray : IEnumerable<ProjectionOutline>
    {
        private readonly List<ProjectionOutline> outlines;

        public ProjectionOutlineArray(Projection projection)
        {
            outlines = projection == null ? new List<ProjectionOutline>() : projection.GetOutlines().ToList();
        }

        public IEnumerator<ProjectionOutline> GetEnumerator() => outlines.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>Lets go of the outlines read.</summary>
        public void Reset() => outlines.Clear();
    }
}
