// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    public enum RegenerationMode
    {
        Auto,
        Immediate,
        Parameter
    }
}
