// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>An operation that separates a body into parts.</summary>
    public class Separation : Operation
    {
        public Separation(Document document) : base(document)
        {
        }
    }
}
