// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    /// <summary>A 3D operation that makes or changes a body.</summary>
    public abstract class Operation : ModelObject
    {
        protected Operation(Document document) : base(document)
        {
        }
    }
}
