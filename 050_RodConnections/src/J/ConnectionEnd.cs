using f;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace J
{
    /// <summary>
    /// The end of a rod picked for a connection: the rod (059's f.fv: its object, start and end
    /// points, cuts) with the point picked on it, near which end the connection is made.
    /// </summary>
    public class ConnectionEnd : fv
    {
        private readonly BasePoint3D picked;

        public ConnectionEnd(ModelObject modelObject, BasePoint3D start, BasePoint3D end, BasePoint3D picked)
            : base(modelObject, start, end)
        {
            this.picked = picked;
        }

        /// <summary>The point picked on the rod (null when the rod was picked as a whole).</summary>
        public BasePoint3D B() => picked;
    }
}
