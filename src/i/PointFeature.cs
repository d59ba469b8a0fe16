using Fragments;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace i
{
    /// <summary>
    /// A rod feature placed at points of a coordinate system: it keeps the profile, the picked
    /// points, the label's position and alignment, and the parameters the point feature factory
    /// gives it.
    /// </summary>
    public class PointFeature
    {
        /// <summary>
        /// Only the document and coordinate system are fixed here. Every other property stays null
        /// or false until its setter is called.
        /// </summary>
        public PointFeature(Document document, PointsLCS lcs)
        {
            Document = document;
            Lcs = lcs;
        }

        public Document Document { get; }

        public PointsLCS Lcs { get; }

        public IFragmentParameters Profile { get; private set; }

        public f.RulerPosition Position { get; private set; }

        public f.RulerAlignment Alignment { get; private set; }

        public Parameter Diameter { get; private set; }

        public Parameter Length { get; private set; }

        public Parameter Additional { get; private set; }

        public bool ForceUpdate { get; private set; }

        public ModelPoint3D StartPoint { get; private set; }

        public ModelPoint3D EndPoint { get; private set; }

        public ModelPoint3D CenterPoint { get; private set; }

        public BaseDirection Direction { get; private set; }

        public BasePoint3D Center { get; private set; }

        public bool LcsRelative { get; private set; }

        public bool IsComplete { get; private set; }

        /// <summary>
        /// Starts without picked points.
        /// </summary>
        public void ClearPoints()
        {
            // The direction, centre, LCS-relative flag and completeness flag are kept.
            StartPoint = null;
            EndPoint = null;
            CenterPoint = null;
        }

        /// <summary>
        /// Starts without parameters.
        /// </summary>
        public void ClearParameters()
        {
            // The profile, label position, alignment and force-update flag are kept.
            Diameter = null;
            Length = null;
            Additional = null;
        }

        /// <summary>
        /// The A overloads choose the property by argument type. A(bool) sets IsComplete, while
        /// E(bool) sets LcsRelative and E(Parameter) sets Length.
        /// </summary>
        public void A(IFragmentParameters profile) => Profile = profile;

        public void A(f.RulerPosition position) => Position = position;

        public void A(f.RulerAlignment alignment) => Alignment = alignment;

        public void d(Parameter diameter) => Diameter = diameter;

        public void E(Parameter length) => Length = length;

        public void e(Parameter additional) => Additional = additional;

        public void F(bool forceUpdate) => ForceUpdate = forceUpdate;

        public void b(ModelPoint3D point) => StartPoint = point;

        public void C(ModelPoint3D point) => EndPoint = point;

        public void c(ModelPoint3D point) => CenterPoint = point;

        public void A(BaseDirection direction) => Direction = direction;

        public void A(BasePoint3D center) => Center = center;

        public void E(bool lcsRelative) => LcsRelative = lcsRelative;

        public void A(bool complete) => IsComplete = complete;
    }
}
