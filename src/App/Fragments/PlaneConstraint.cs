using TFlex.Model.Model3D.Geometry;

namespace App.Fragments
{
    /// <summary>The plane a span between two crossings lies in (its normal the cuts are made about).</summary>
    public class PlaneConstraint
    {
        private readonly Plane plane;

        public PlaneConstraint(Plane plane)
        {
            this.plane = plane;
        }

        public Direction GetNormal() => new Direction(plane.Normal);
    }
}
