using App.Geometry;
using D;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace l
{
    /// <summary>A profile operation from a boundary point past a cylinder's centre to a second boundary point: the profile runs the length of both legs.</summary>
    internal class PathOperationBuilder : PointPairOperationBuilder
    {
        public PathOperationBuilder(Document document, IObjectDescriptorSource descriptor, LCS lcs, ModelPoint3D boundaryPoint, ModelPoint3D cylinderCenter, ModelPoint3D secondBoundaryPoint, BaseDirection direction, ConnectorMode mode, Parameter boundaryOffset)
            : base(document, descriptor, lcs, boundaryPoint, cylinderCenter, direction, mode, boundaryOffset)
        {
            SecondBoundaryPoint = secondBoundaryPoint;
        }

        public ModelPoint3D SecondBoundaryPoint { get; }

        public override double? Length => base.Length.HasValue && SecondBoundaryPoint != null ? base.Length + CylinderCenter.Distance(SecondBoundaryPoint) : base.Length;
    }
}
