// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    public class Hole : Operation
    {
        public Hole(Document document) : base(document)
        {
        }

        /// <summary>The centre of the hole's start.</summary>
        public BasePoint3D Center { get; set; }

        /// <summary>The direction it is drilled in.</summary>
        public BaseDirection Direction { get; set; }

        public Parameter Diameter { get; set; }

        /// <summary>The body it is drilled into.</summary>
        public Object3D Target { get; set; }
    }
}
