// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    public class Sweep : Operation
    {
        public Sweep(Document document) : base(document)
        {
        }
    }
}
