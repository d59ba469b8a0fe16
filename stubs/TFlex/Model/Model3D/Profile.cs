// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    public abstract class Profile : ModelObject
    {
        protected Profile(Document document) : base(document)
        {
        }

        public abstract ProfileGeometry Geometry { get; }
    }
}
