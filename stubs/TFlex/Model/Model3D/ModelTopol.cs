// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>An element of a body's topology (vertex, edge, loop, face).</summary>
    public class ModelTopol
    {
        public TopolReference CreateReference() => new TopolReference(null, this);
    }
}
