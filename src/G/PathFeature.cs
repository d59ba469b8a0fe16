using Bootstrap;
using Fragments;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace G
{
    /// <summary>
    /// A rod feature along a path: it keeps the path, the direction of the profile, the diameter,
    /// the profile parameters, the thickness and whether it is given in the coordinate system of the
    /// path; each update counts the settings in.
    /// </summary>
    public class PathFeature
    {
        private readonly IResolver producerFactory;

        public PathFeature(Document document, IFragmentParameters parameters, IResolver producerFactory)
        {
            Document = document;
            Parameters = parameters;
            this.producerFactory = producerFactory;
        }

        public Document Document { get; }

        public IFragmentParameters Parameters { get; private set; }

        public Path3D Path { get; private set; }

        public BaseDirection Direction { get; private set; }

        public Parameter Diameter { get; private set; }

        public bool LcsRelative { get; private set; }

        public GC Thickness { get; private set; }

        /// <summary>
        /// How many times the settings were brought up to date.
        /// </summary>
        public int Updates { get; private set; }

        public void SetPath(Path3D path) => Path = path;

        public void SetDirection(BaseDirection direction) => Direction = direction;

        public void SetDiameter(Parameter diameter) => Diameter = diameter;

        public void SetParameters(IFragmentParameters parameters) => Parameters = parameters;

        public void SetLcsRelative(bool lcsRelative) => LcsRelative = lcsRelative;

        public void SetThickness(GC thickness) => Thickness = thickness;

        public void Update() => Updates++;
    }
}
