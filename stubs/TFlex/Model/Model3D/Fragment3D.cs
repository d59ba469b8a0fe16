// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    public class Fragment3D : Operation
    {
        public Fragment3D(Document document) : base(document)
        {
        }
    }
}
