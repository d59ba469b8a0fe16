// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    public class Hole : Operation
    {
        public Hole(Document document) : base(document)
        {
        }
    }
}
