using D;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace RalreRio.Commands.Lcs
{
    /// <summary>Where and of what the placement command builds a straight beam: its section, document, coordinate system, origin and whether it is mirrored.</summary>
    public class PlacementParameters
    {
        private readonly EditContext context;
        private readonly Document document;
        private readonly LCS lcs;
        private Point3D origin;
        private bool mirrored;

        public PlacementParameters(EditContext context, Document document, LCS lcs)
        {
            this.context = context;
            this.document = document;
            this.lcs = lcs;
        }

        public EditContext GetContext() => context;

        public Document GetDocument() => document;

        public LCS GetLcs() => lcs;

        public void SetOrigin(Point3D value) => origin = value;

        public void SetMirrored(bool value) => mirrored = value;
    }
}
