/*
 * Wraps one 3D point as a single viewer point decoration, drawn with Color and sized by the
 * inherited LineWidth.
 */
namespace App.Fragments
{
    using System.Collections.Generic;
    using System.Drawing;
    using global::Dialogs;
    using Localization2;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;
    using TFlex.Model.Model3D.Visual;

    public class PointDecoration : DecorationBase
    {
        private BasePoint3D point;

        public BasePoint3D Point
        {
            get => point;
            private set => point = value;
        }

        public PointDecoration(BasePoint3D basePoint)
        {
            Point = basePoint;
        }

        /// <summary>
        /// Chains to the one-argument constructor, so Point is set before the colour and width.
        /// </summary>
        public PointDecoration(BasePoint3D basePoint, Color color, float width) : this(basePoint)
        {
            Color = color;
            LineWidth = width;
        }

        public override IEnumerable<Decoration> GetDecorations()
        {
            // Builds a new one-element array on each call, and its new Guid gives the decoration a
            // different name every time.
            return new Decoration[]
            {
                new DecorationPoint(string.Format(ResourceStrings.LookupString4364(), System.Guid.NewGuid()), new FloatVector(Point),
                    LineWidth) { Color = Color }
            };
        }
    }
}
