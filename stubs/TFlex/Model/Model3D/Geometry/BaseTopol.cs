// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>The base of the topological elements (faces, edges, vertices) of a body.</summary>
    public class BaseTopol : Geometry
    {
        /// <summary>The box around the element's points; null when the element has no points of its own.</summary>
        public virtual Box3D FindBoundBox() => null;
    }
}
