using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Extrusion
{
    /// <summary>Where a hole pattern stands on its target: the coordinate system, its point and the target's thickness along it.</summary>
    public class OperationPosition
    {
        private readonly LCS lcs;
        private readonly BasePoint3D point;
        private readonly double offset;

        public OperationPosition(LCS lcs, BasePoint3D point, double offset)
        {
            this.lcs = lcs;
            this.point = point;
            this.offset = offset;
        }

        public LCS GetLcs() => lcs;

        public BasePoint3D GetPoint() => point;

        public Parameter GetOffset() => offset;
    }
}
