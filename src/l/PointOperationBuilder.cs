using App.Geometry;
using D;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace l
{
    /// <summary>A profile operation at one point: the coordinate system's origin.</summary>
    internal class PointOperationBuilder : ProfileOperationBuilder
    {
        /// <summary>
        /// This class adds nothing to the base; every argument goes straight to
        /// ProfileOperationBuilder.
        /// </summary>
        public PointOperationBuilder(Document document, IObjectDescriptorSource descriptor, LCS lcs, BaseDirection direction, ConnectorMode mode, Parameter boundaryOffset)
            : base(document, descriptor, lcs, direction, mode, boundaryOffset)
        {
        }
    }
}
