// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    /// <summary>A boolean operation of bodies.</summary>
    public class BooleanOperation : Operation
    {
        public BooleanOperation(Document document) : base(document)
        {
        }
    }
}
