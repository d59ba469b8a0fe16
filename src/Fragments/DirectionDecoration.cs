using System.Collections.Generic;
using System.Drawing;
using c;
using Dialogs;
using Geometry;
using Localization2;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace Fragments
{
    /// <summary>
    /// Прорисовка точки
    /// </summary>
    public class DirectionDecoration : DecorationBase
    {
        /// <summary>
        /// Направление которое отображает точку в конкретном направлении
        /// </summary>
        private BaseDirection direction;

        /// <summary>
        /// Направление которое отображает точку в конкретном направлении
        /// </summary>
        public BaseDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        /// <summary>
        /// Точка для прорисовки
        /// </summary>
        private BasePoint3D origin;

        /// <summary>
        /// Точка для прорисовки
        /// </summary>
        public BasePoint3D Origin
        {
            get { return origin; }
            set { origin = value; }
        }

        /// <summary>
        /// Размер линий отображающих точку (размер условной точки)
        /// </summary>
        private double halfSize = 0.01;

        /// <summary>
        /// Размер линий отображающих точку (размер условной точки)
        /// </summary>
        public double HalfSize
        {
            get { return halfSize; }
            set { halfSize = value; }
        }

        /// <summary>
        /// Длина первого отрезка отображения (непосредственно перед точкой)
        /// </summary>
        private double offset = 0.1;

        /// <summary>
        /// Длина первого отрезка отображения (непосредственно перед точкой)
        /// </summary>
        public double Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="point">Точка</param>
        /// <param name="direction">Направление</param>
        public DirectionDecoration(BasePoint3D point, BaseDirection direction)
        {
            Origin = point;
            // Only the unit vector is kept, so Offset and HalfSize are in model units whatever the
            // length of the given direction.
            Direction = direction.NormalizedVector();
            Color = Color.Green;
            LineWidth = 1.0f;
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="point">Точка</param>
        /// <param name="direction">Направление</param>
        /// <param name="color">Цвет прорисовки</param>
        public DirectionDecoration(BasePoint3D point, BaseDirection direction, Color color) : this(point, direction)
        {
            Color = color;
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="point">Точка</param>
        /// <param name="direction">Направление</param>
        /// <param name="color">Цвет прорисовки</param>
        /// <param name="thickness">Толщина линии прорисовки</param>
        public DirectionDecoration(BasePoint3D point, BaseDirection direction, Color color, float thickness) : this(point, direction,
            color)
        {
            LineWidth = thickness;
        }

        /// <summary>
        /// Набор декораций
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<Decoration> GetDecorations()
        {
            // The base plane passes through Origin + Direction*Offset, with Direction as its
            // normal and MakeOrtho giving an in-plane axis. Example: Offset 0.1 puts the base 0.1
            // along the direction.
            MateSectionPlane plane = new MateSectionPlane(new Plane(Origin + Direction * Offset, Direction, Direction.MakeOrtho()));
            // The four corners at plus or minus HalfSize make a square base for the marker, 0.02
            // across by default.
            Point3D p1 = plane.A(new Point2D(HalfSize, HalfSize));
            Point3D p2 = plane.A(new Point2D(HalfSize, -HalfSize));
            Point3D p3 = plane.A(new Point2D(-HalfSize, -HalfSize));
            Point3D p4 = plane.A(new Point2D(-HalfSize, HalfSize));
            // The apex lies HalfSize past the base, at distance Offset + HalfSize from Origin.
            // With the defaults that is 0.11.
            Point3D p5 = Origin + (Direction * HalfSize + Direction * Offset);
            List<Decoration> decorations = new List<Decoration>();
            // The shaft runs from the point itself to the apex, so the marker starts at Origin and
            // points along Direction.
            var line1 = new DecorationLine(
                string.Format(ResourceStrings.LookupString4362(), System.Guid.NewGuid()),
                new FloatVector(Origin),
                new FloatVector(p5))
                { LineWidth = LineWidth, Color = Color };
            decorations.Add(line1);
            // Four edges join the base corners to the apex, which makes the pyramid-shaped
            // arrowhead.
            var line2 = new DecorationLine(
                string.Format(ResourceStrings.LookupString4363(), System.Guid.NewGuid()),
                new FloatVector(p1),
                new FloatVector(p5))
                { LineWidth = LineWidth, Color = Color };
            var line3 = new DecorationLine(
                string.Format(ResourceStrings.LookupString4363(), System.Guid.NewGuid()),
                new FloatVector(p2),
                new FloatVector(p5))
                { LineWidth = LineWidth, Color = Color };
            var line4 = new DecorationLine(
                string.Format(ResourceStrings.LookupString4363(), System.Guid.NewGuid()),
                new FloatVector(p3),
                new FloatVector(p5))
                { LineWidth = LineWidth, Color = Color };
            var line5 = new DecorationLine(
                string.Format(ResourceStrings.LookupString4363(), System.Guid.NewGuid()),
                new FloatVector(p4),
                new FloatVector(p5))
                { LineWidth = LineWidth, Color = Color };
            // The shaft is added first and the four edges after it.
            decorations.Add(line2);
            decorations.Add(line3);
            decorations.Add(line4);
            decorations.Add(line5);
            return decorations;
        }
    }
}
