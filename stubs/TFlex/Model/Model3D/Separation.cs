// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>An operation that separates a body into parts.</summary>
    public class Separation : Operation
    {
        public Separation(Document document) : base(document)
        {
        }

        /// <summary>The operation whose body is separated.</summary>
        public Operation Source { get; set; }
    }
}
