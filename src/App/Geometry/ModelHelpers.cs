using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Geometry
{
    public static class ModelHelpers
    {
        /// <summary>
        /// The object of that name in the fragment's source, seen from the model; null when there is
        /// none or no fragment.
        /// </summary>
        public static ModelObject FindNode(Fragment3D fragment, string name)
        {
            return fragment?.Reference.FindByName(name);
        }

        /// <summary>
        /// Moves the fragment so that the given point of it comes to the target's origin (the
        /// model's origin when no target is given).
        /// </summary>
        public static void SetTransformation(Fragment3D fragment, BasePoint3D point, LCS target)
        {
            BasePoint3D origin = target != null ? target.Geometry.Origin : new BasePoint3D(0, 0, 0);
            TransformationGroup group = fragment.Transformations.AddBaseTransfGroup();
            group.AddMoveTransf(TransformationCoordinate.X, origin.X - point.X);
            group.AddMoveTransf(TransformationCoordinate.Y, origin.Y - point.Y);
            group.AddMoveTransf(TransformationCoordinate.Z, origin.Z - point.Z);
        }
    }
}
