/*
 * Four-by-four matrix that starts as the identity.
 */
namespace Shapes
{
    using Geometry2;
    public class Matrix4x4 : Matrix
    {
        public Matrix4x4() : base(4, 4)
        {
        }
    }
}
