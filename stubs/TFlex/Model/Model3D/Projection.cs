// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model2D;

namespace TFlex.Model.Model3D
{
    /// <summary>
    /// A 2D view of 3D objects on a page. It keeps the settings set on it; the stand-in has no
    /// kernel that draws, so its lines are the projection outlines the document holds for it.
    /// </summary>
    public abstract class Projection : Object2D
    {
        protected Projection(Document document) : base(document)
        {
        }

        public enum ProjectionsElementsType
        {
            General,
            Grind
        }

        public enum ProjectionsElements
        {
            Visible
        }

        private readonly Dictionary<ProjectionsElements, ProjectionsElementsType> elementsTypes = new Dictionary<ProjectionsElements, ProjectionsElementsType>();

        public Page Page { get; set; }

        public Parameter Scale { get; set; } = new Parameter(1.0);

        public Parameter Angle { get; set; } = new Parameter(0.0);

        public ProjectionType ViewType { get; private set; }

        public void SetViewType(ProjectionType type)
        {
            ViewType = type;
        }

        public Node TieNode { get; private set; }

        public void SetTieNode(Node node)
        {
            TieNode = node;
        }

        public void SetProjectionsElementsType(ProjectionsElementsType type, ProjectionsElements elements)
        {
            elementsTypes[elements] = type;
        }

        public bool Center { get; set; }

        public bool RecognizeLines { get; set; }

        public bool RecognizeCircles { get; set; }

        public bool AxisCreate { get; set; }

        public bool CreateHidden { get; set; }

        public bool OverlapBodies { get; set; }

        public bool Monochrome { get; set; }

        public bool CreateTangentEdges { get; set; }

        public bool CreateThreads { get; set; }

        public bool Save3DDim { get; set; }

        public double ProjectPrecision { get; set; }

        public ProjectionClass ProjectionClass { get; set; }

        public RegenerationMode RegenerationMode { get; set; }

        /// <summary>The outlines of this projection that the document holds.</summary>
        public IEnumerable<ProjectionOutline> GetOutlines()
        {
            if (Document == null)
            {
                return Enumerable.Empty<ProjectionOutline>();
            }
            return Document.GetOutlines().OfType<ProjectionOutline>().Where(o => ReferenceEquals(o.Projection, this)).ToList();
        }

        /// <summary>The box of its outlines; a projection without outlines gives an empty box at the origin.</summary>
        public override TFlex.Drawing.Rectangle BoundRect
        {
            get
            {
                List<ProjectionOutline> outlines = GetOutlines().ToList();
                if (outlines.Count == 0)
                {
                    return new TFlex.Drawing.Rectangle(0.0, 0.0, 0.0, 0.0);
                }
                double left = double.MaxValue, bottom = double.MaxValue, right = double.MinValue, top = double.MinValue;
                foreach (ProjectionOutline outline in outlines)
                {
                    TFlex.Drawing.Rectangle r = outline.BoundRect;
                    left = System.Math.Min(left, System.Math.Min(r.Left, r.Right));
                    right = System.Math.Max(right, System.Math.Max(r.Left, r.Right));
                    bottom = System.Math.Min(bottom, System.Math.Min(r.Bottom, r.Top));
                    top = System.Math.Max(top, System.Math.Max(r.Bottom, r.Top));
                }
                return new TFlex.Drawing.Rectangle(left, bottom, right, top);
            }
        }
    }
}
