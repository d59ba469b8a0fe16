// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    public class ModelTopol
    {
        public TopolReference CreateReference() => new TopolReference(null, this);
    }
}
