// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    public class TopolReference : ModelObject
    {
        public TopolReference(Document document, ModelTopol topol) : base(document)
        {
            Topol = topol;
        }

        public ModelTopol Topol { get; }
    }
}
