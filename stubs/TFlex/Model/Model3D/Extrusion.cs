// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    public abstract class Extrusion : Operation
    {
        protected Extrusion(Document document) : base(document)
        {
        }
    }
}
