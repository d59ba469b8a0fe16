// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>An array of operations along one or two directions.</summary>
    public class LinearArrayOperation : ArrayOperation
    {
        public LinearArrayOperation(Document document) : base(document)
        {
        }
    }
}
