using f;
using TFlex.Model.Model3D.Geometry;

namespace F
{
    /// <summary>
    /// How two rods stand to each other: the point where their axes meet (A(), G()) and the mitre
    /// plane halving their angle (GetMitrePlane()).
    /// </summary>
    public class AlignmentInfo
    {
        private readonly RodJoint joint;

        public AlignmentInfo(RodJoint joint)
        {
            this.joint = joint;
        }

        public AlignmentPoint A() => new AlignmentPoint(joint.GetPoint());

        public AlignmentPoint G() => new AlignmentPoint(joint.GetPoint());

        public AlignmentPlane GetMitrePlane() => new AlignmentPlane(joint.GetMitrePlane());
    }
}
