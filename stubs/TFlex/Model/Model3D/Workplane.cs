// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    /// <summary>A workplane; its page holds the 2D outlines drawn on it.</summary>
    public abstract class Workplane : ModelObject
    {
        protected Workplane(Document document) : base(document)
        {
        }

        public Page Page { get; set; }

        public abstract WorkplaneGeometry Geometry { get; }
    }
}
