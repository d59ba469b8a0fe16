using TFlex.Model.Model3D.Geometry;

namespace f
{
    /// <summary>
    /// Where two rods meet: the point nearest both axes, the mitre plane that halves their angle (A)
    /// and the plane across the second rod's axis (c).
    /// </summary>
    public class fW
    {
        private readonly BasePlane mitre;
        private readonly BasePlane across;
        private readonly BasePoint3D point;

        public fW(BasePlane mitre, BasePlane across, BasePoint3D point)
        {
            this.mitre = mitre;
            this.across = across;
            this.point = point;
        }

        public BasePlane A() => mitre;

        public BasePlane c() => across;

        /// <summary>The plane across the second rod at the joint (c()): the first rod of a tee is cut against it.</summary>
        public BasePlane a() => across;

        public BasePoint3D E() => point;
    }
}
