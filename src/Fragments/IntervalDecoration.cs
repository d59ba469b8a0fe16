/*
 * Draws part of a curve between two parameter values as display decorations, either as one solid
 * line or as a dashed line. The constructors fix the curve and set the defaults: green, width 1
 * and the parameter range 0 to 1. GetDecorations rebuilds the list on each call from the current
 * properties, giving each line a new name built from a GUID.
 */
using System.Collections.Generic;
using System.Drawing;
using C;
using Dialogs;
using Geometry;
using Localization2;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace Fragments
{
    /// <summary>
    /// Прорисовка линии
    /// </summary>
    public class IntervalDecoration : DecorationBase
    {
        /// <summary>
        /// Кривая для прорисовки
        /// </summary>
        private Axis2 curve;

        /// <summary>
        /// Кривая для прорисовки
        /// </summary>
        public Axis2 Curve
        {
            get { return curve; }
            // The curve can only be set through the constructors.
            private set { curve = value; }
        }

        /// <summary>
        /// Признак прорисовки линии штриховой линией
        /// </summary>
        private bool segmented = true;

        /// <summary>
        /// Признак прорисовки линии штриховой линией
        /// </summary>
        public bool Segmented
        {
            get { return segmented; }
            set { segmented = value; }
        }

        /// <summary>
        /// Диапазон прорисовки кривой
        /// </summary>
        private BaseInterval interval;
        
        /// <summary>
        /// Диапазон прорисовки кривой
        /// </summary>
        public BaseInterval Interval
        {
            get { return interval; }
            set { interval = value; }
        }

        /// <summary>
        /// Длина штриха штриховой линии
        /// </summary>
        private double segmentLength = 0.1;

        /// <summary>
        /// Длина штриха штриховой линии
        /// </summary>
        public double SegmentLength
        {
            get { return segmentLength; }
            set { segmentLength = value; }
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="curve">Кривая</param>
        public IntervalDecoration(Axis2 curve)
        {
            Curve = curve;
            Color = Color.Green;
            LineWidth = 1.0f;
            Interval = new TFlex.Model.Model3D.Geometry.Interval(0.0, 1.0);
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="curve">Кривая</param>
        /// <param name="interval">Диапазон прорисовки кривой</param>
        public IntervalDecoration(Axis2 curve, BaseInterval interval) : this(curve)
        {
            Interval = interval;
        }

        /// <summary>
        /// Набор декораций
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<Decoration> GetDecorations()
        {
            List<Decoration> decorations = new List<Decoration>();
            // Both end points are computed before the branch; the solid mode uses only these two
            // points.
            Point3D p1 = Curve.PointAt(Interval.Start);
            Point3D p2 = Curve.PointAt(Interval.End);
            if (!Segmented)
            {
                // The solid line is a straight chord between the end points, so it does not follow
                // a curved shape.
                DecorationLine decorationLine = new DecorationLine(
                        string.Format(ResourceStrings.LookupString4360(), System.Guid.NewGuid()),
                        new FloatVector(p1),
                        new FloatVector(p2))
                    { LineWidth = LineWidth, Color = Color };
                decorations.Add(decorationLine);
                return decorations;
            }
            // The dash count is the curve length over the range divided by the dash length,
            // rounded half away from zero. For example, a length of 1.0 with dashes of 0.1 gives
            // 10. A length under half a dash gives 0, so no dash is drawn.
            int count = (int)System.Math.Round(Curve.Curve.Length(Interval) / SegmentLength, System.MidpointRounding.AwayFromZero);
            // The step splits the parameter range into equal parts, not the curve length.
            double step = (Interval.End - Interval.Start) / count;
            // Only every second step is drawn, which leaves the gaps. With 10 steps, dashes cover
            // steps 0–1, 2–3, 4–5, 6–7 and 8–9. With 5 steps, the last dash, 4–5, ends exactly at
            // the interval end.
            for (int i = 0; i < count; i += 2)
            {
                Point3D p3 = Curve.PointAt(Interval.Start + i * step);
                Point3D p4 = Curve.PointAt(Interval.Start + (i + 1) * step);
                // Each dash is a straight chord between its two curve points.
                DecorationLine decorationLine = new DecorationLine(
                        string.Format(ResourceStrings.LookupString4361(), System.Guid.NewGuid()),
                        new FloatVector(p3),
                        new FloatVector(p4))
                    { Color = Color, LineWidth = LineWidth };
                decorations.Add(decorationLine);
            }
            return decorations;
        }
    }

}
