using TFlex.Model.Model3D.Geometry;

namespace App.Config
{
    public static partial class VectorMath
    {
        /// <summary>
        /// The cosine of the angle between the two directions (their dot product over their lengths), signed: negative
        /// when they point apart. GeometryHelpers reads its sign.
        /// </summary>
        public static double GetCosine(Direction first, Direction second)
        {
            return VectorMath.Dot(first, second) / (VectorMath.Length(first) * VectorMath.Length(second));
        }
    }
}
