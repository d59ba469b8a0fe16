// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D.Geometry
{
    public struct FloatVector
    {
        public FloatVector(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public float X;
        public float Y;
        public float Z;
    }
}
