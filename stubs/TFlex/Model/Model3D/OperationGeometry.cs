// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    public class OperationGeometry
    {
        public OperationGeometry(ModelContour contourSheet)
        {
            ContourSheet = contourSheet;
        }

        /// <summary>The sheet the operation makes.</summary>
        public ModelContour ContourSheet { get; }

        /// <summary>The bodies the operation makes.</summary>
        public ModelBodies Solid => ContourSheet as ModelBodies ?? new ModelBodies();
    }
}
