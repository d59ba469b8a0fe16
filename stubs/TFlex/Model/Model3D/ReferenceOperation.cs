// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>An operation of a fragment's source document, seen from the assembly, under its original name.</summary>
    public class ReferenceOperation : Operation
    {
        public ReferenceOperation(Document document, string originalName) : base(document)
        {
            OriginalName = originalName;
            Name = originalName;
        }

        public string OriginalName { get; }
    }
}
