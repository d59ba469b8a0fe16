// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>Whether a loop bounds a face from outside or cuts a hole in it.</summary>
    public enum LoopType
    {
        Outer,
        Inner,
        Exterior = Outer,
        Interior = Inner
    }
}
