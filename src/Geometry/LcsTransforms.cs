/*
 * Builds one transformation between two coordinate systems by composing the MoveToLCS
 * transformation of e with the inverse of that of d, each built from its system's origin, Z
 * direction and X direction.
 */
using TFlex.Model.Model3D.Geometry;

namespace Geometry
{
    public static class LcsTransforms
    {
        public static AffineTransformation LcsRelativeTransform(TFlex.Model.Model3D.LCS d, TFlex.Model.Model3D.LCS e)
        {
            AffineTransformation global_Transfo = AffineTransformation.MoveToLCS(e.Geometry.Origin, e.Geometry.DirectionZ, e.Geometry.DirectionX);

            AffineTransformation object_Global_transfo = AffineTransformation.MoveToLCS(d.Geometry.Origin, d.Geometry.DirectionZ, d.Geometry.DirectionX).Inverse();

            return global_Transfo * object_Global_transfo;
        }
    }
}
