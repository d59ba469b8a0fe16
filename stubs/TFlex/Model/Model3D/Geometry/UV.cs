// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    public struct UV
    {
        public UV(double u, double v)
        {
            U = u;
            V = v;
        }

        public double U { get; }

        public double V { get; }
    }
}
