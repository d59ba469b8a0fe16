// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    public class Shell : Operation
    {
        public Shell(Document document) : base(document)
        {
        }
    }
}
