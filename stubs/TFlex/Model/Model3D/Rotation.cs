// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    public class Rotation : Operation
    {
        public Rotation(Document document) : base(document)
        {
        }
    }
}
