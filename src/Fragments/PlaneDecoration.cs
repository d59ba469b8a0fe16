/*
 * Marks a plane in the 3D view with a line from its origin along its normal and a point at the
 * origin. The one-argument constructor sets every default, and each longer constructor chains to
 * it and overrides only what it is given.
 */
namespace Fragments
{
    using System.Collections.Generic;
    using System.Drawing;
    using Dialogs;
    using Localization2;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;
    using TFlex.Model.Model3D.Visual;

    public class PlaneDecoration : DecorationBase
    {
        private BasePlane plane;

        public BasePlane Plane
        {
            get => plane;
            private set => plane = value;
        }

        private Color pointColor; //Blue

        public Color PointColor
        {
            get => pointColor;
            set => pointColor = value;
        }

        /// <summary>
        /// Multiplier on Plane.Normal that fixes where the normal line ends.
        /// </summary>
        private double length = .1;

        public double Length
        {
            get => length;
            set => length = value;
        }

        private float pointSize = 2f;

        public float PointSize
        {
            get => pointSize;
            set => pointSize = value;
        }

        public PlaneDecoration(BasePlane basePlane)
        {
            Plane = basePlane;

            LineWidth = 1f;
            PointSize = 2f;
            Color = Color.Red;
            PointColor = Color.Blue;
        }

        public PlaneDecoration(BasePlane basePlane, Color color) : this(basePlane)
        {
            Color = color;
        }

        /// <summary>
        /// A null pointColor makes the point take the line colour, not the Blue default. A null
        /// pointWidth gives LineWidth + 1, so lineWidth 2 yields PointSize 3.
        /// </summary>
        public PlaneDecoration(BasePlane basePlane, Color color, float lineWidth, Color? pointColor = null,
            float? pointWidth = null)
            : this(basePlane, color)
        {
            LineWidth = lineWidth;

            PointColor = pointColor.HasValue ? pointColor.Value : color;
            PointSize = pointWidth.HasValue ? pointWidth.Value : LineWidth + 1f;
        }

        public override IEnumerable<Decoration> GetDecorations()
        {
            // Each call builds new objects with Guid-based names from the current properties; the
            // line ends at Origin + Normal × Length.
            var vector = new DecorationLine(string.Format(ResourceStrings.LookupString4360(), System.Guid.NewGuid()),
                new FloatVector(Plane.Origin),
                new FloatVector(Plane.Origin + Plane.Normal * Length));
            vector.LineWidth = LineWidth;
            vector.Color = Color;

            var point = new DecorationPoint(string.Format(ResourceStrings.LookupString4364(), System.Guid.NewGuid()),
                new FloatVector(Plane.Origin),
                PointSize);
            point.Color = PointColor;

            return new List<Decoration>() { vector, point };
        }
    }
}
