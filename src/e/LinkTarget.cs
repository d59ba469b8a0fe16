using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace e
{
    /// <summary>
    /// What an association link is made on: the rod (a(), GetRod()) and its axis (A()), from the rod
    /// fragment's start LCS to its end LCS.
    /// </summary>
    public class LinkTarget
    {
        private readonly LinkRod rod;

        public LinkTarget(Fragment3D fragment)
        {
            rod = new LinkRod(fragment);
        }

        public LinkRod a() => rod;

        public LinkRod GetRod() => rod;

        /// <summary>The rod's axis; null when the fragment has not its start and end LCSs.</summary>
        public Axis A()
        {
            LCS start = FragmentOps.A(rod.Fragment, LcsNames.rw);
            LCS end = FragmentOps.A(rod.Fragment, LcsNames.rX);
            if (start == null || end == null)
                return null;
            return new Axis(start.Geometry.Origin, (end.Geometry.Origin - start.Geometry.Origin).NormalizedVector());
        }
    }
}
