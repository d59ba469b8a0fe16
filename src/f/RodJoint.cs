using TFlex.Model.Model3D.Geometry;

namespace f
{
    /// <summary>
    /// Where two rods meet: the point nearest both axes, the mitre plane that halves their angle (GetMitrePlane)
    /// and the other plane that halves the angle between their axes, the mitre mirrored (GetMirroredPlane).
    /// </summary>
    public class RodJoint
    {
        private readonly BasePlane mitre;
        private readonly BasePlane mirrored;
        private readonly BasePoint3D point;

        public RodJoint(BasePlane mitre, BasePlane mirrored, BasePoint3D point)
        {
            this.mitre = mitre;
            this.mirrored = mirrored;
            this.point = point;
        }

        private readonly Direction first;
        private readonly Direction second;

        /// <summary>The joint with the two rods' directions, from which the butt planes are made.</summary>
        public RodJoint(BasePlane mitre, BasePlane mirrored, BasePoint3D point, BaseDirection first, BaseDirection second) : this(mitre, mirrored, point)
        {
            this.first = new Direction(first).NormalizedVector();
            this.second = new Direction(second).NormalizedVector();
        }

        // The planes of 039's profile workpiece trim: the first rod butting against the second (GetFirstButtPlane: the plane through the
        // joint holding the second rod's axis, square to the first rod's side of it) with the second cut square across its
        // own axis (GetSecondSquarePlane); reversed, the second rod butting against the first (GetSecondButtPlane) with the first cut square across its own
        // axis (GetFirstSquarePlane). Null without the rods' directions.
        public BasePlane GetSecondSquarePlane() => Across(second);

        public BasePlane GetSecondButtPlane() => Butt(second, first);

        public BasePlane GetFirstSquarePlane() => Across(first);

        private BasePlane Across(Direction axis) => axis == null ? null : new BasePlane(point, axis, axis.MakeOrtho());

        private BasePlane Butt(Direction butting, Direction through)
        {
            if (butting == null || through == null)
                return null;
            Direction normal = butting - through * (butting * through);
            if (normal.Length < 1e-9)
                return null;
            normal = normal.NormalizedVector();
            return new BasePlane(point, normal, normal.MakeOrtho());
        }

        public BasePlane GetMitrePlane() => mitre;

        public BasePlane GetMirroredPlane() => mirrored;

        public BasePlane GetFirstButtPlane() => Butt(first, second);

        public BasePoint3D GetPoint() => point;
    }
}
