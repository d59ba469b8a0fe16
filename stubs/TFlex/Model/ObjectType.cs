// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    public enum ObjectType
    {
        Edge,
        Operation,
        Fragment3D
    }
}
