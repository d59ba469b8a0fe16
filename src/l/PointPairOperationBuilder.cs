using App.Geometry;
using D;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace l
{
    /// <summary>A profile operation between a boundary point and a cylinder's centre: the profile runs the distance between them.</summary>
    internal class PointPairOperationBuilder : ProfileOperationBuilder
    {
        public PointPairOperationBuilder(Document document, IObjectDescriptorSource descriptor, LCS lcs, ModelPoint3D boundaryPoint, ModelPoint3D cylinderCenter, BaseDirection direction, ConnectorMode mode, Parameter boundaryOffset)
            : base(document, descriptor, lcs, direction, mode, boundaryOffset)
        {
            // Either point may be null; Length then gives null instead of throwing.
            BoundaryPoint = boundaryPoint;
            CylinderCenter = cylinderCenter;
        }

        public ModelPoint3D BoundaryPoint { get; }

        public ModelPoint3D CylinderCenter { get; }

        /// <summary>
        /// Length is null until both points are set, and otherwise is whatever Distance gives
        /// between them.
        /// </summary>
        public override double? Length => BoundaryPoint != null && CylinderCenter != null ? BoundaryPoint.Distance(CylinderCenter) : (double?)null;
    }
}
