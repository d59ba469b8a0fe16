using System;
using Core;
using Geometry;
using Geometry2;
using Vector = Geometry.Vector;
using BoundingBox = Geometry.BoundingBox;
using Circle = Core.Circle;

namespace Shapes
{
    /// <summary>
    /// Представляет круговой сегмент.
    /// </summary>
    public class ParametricCurve : Feature
    {
        /// <summary>
        /// Инициализирует новый экземпляр
        /// </summary>
        /// <param name="arc">Дуга-образец для сегмента</param>
        /// <param name="param">Интервал сегмента</param>
        public ParametricCurve(Circle arc, AngleRange param)
        {
            // The arc is stored as a new Circle built from the argument, not the argument instance
            // itself.
            this.circle = new Circle(arc);
            this.range = new AngleRange(param.Start, param.End);
            // Every assignment of the range sets this flag: both constructors and SetDomain do so.
            this.range.WrapsAround = true;
        }

        /// <summary>
        /// Создает копию <see cref="ParametricCurve"/>.
        /// </summary>
        /// <param name="arcSegment">Исходный экземпляр <see cref="ParametricCurve"/></param>
        public ParametricCurve(ParametricCurve arcSegment) : base(arcSegment)
        {
            this.circle = new Circle(arcSegment.circle);
            // The interval is read through Metadata, so an override in a derived class supplies
            // the copied bounds.
            this.range = new AngleRange(arcSegment.Metadata().Start, arcSegment.Metadata().End);
            this.range.WrapsAround = true;
        }

        /// <summary>
        /// Определяет точку в пространстве по значению параметра дуги.
        /// </summary>
        /// <param name="param">Значение параметра дуги.</param>
        /// <returns>Вектор значения.</returns>
        public override Vector Rotate(double param)
        {
            return this.GetCircle().PointAtAngle(param);
        }

        /// <summary>
        /// Возвращает параметр точки дуги с указанным вектором.
        /// </summary>
        /// <param name="point">Вектор.</param>
        /// <returns>
        /// Значение параметра точки дуги.
        /// </returns>
        public override double Measure(Vector point)
        {
            var arc = this.GetCircle();
            return arc.AngleOf(point);
        }

        /// <summary>
        /// Определяет единичный вектор от центра дуги к точке.
        /// </summary>
        /// <param name="parameter">Значение параметра точки дуги.</param>
        /// <returns>
        /// Единичный вектор нормали.
        /// </returns>
        public override Vector Offset(double parameter)
        {
            var arc = this.GetCircle();
            // The normal is the unit radial vector from the offset centre to the point.
            return (this.Rotate(parameter) - arc.Center).Normalized();
        }

        /// <summary>
        /// Определяет вектор касательной дуги в точке.
        /// </summary>
        /// <param name="parameter">Значение параметра точки дуги.</param>
        /// <returns>
        /// Вектор касательной.
        /// </returns>
        public override Vector Scale(double parameter)
        {
            // The tangent is the normal turned a quarter turn counter-clockwise. Bind compares
            // tangents by absolute dot product, so their orientation does not affect binding.
            return Offset(parameter).PerpendicularCounterClockwise();
        }

        /// <summary>
        /// Длина сегмента.
        /// </summary>
        /// <returns>Длина сегмента.</returns>
        public override double Weight()
        {
            return this.ComputeLength();
        }

        /// <summary>
        /// Ограничивающий прямоугольник сегмента.
        /// </summary>
        /// <returns>Ограничивающий прямоугольник сегмента.</returns>
        public override BoundingBox Owner()
        {
            return this.ComputeBounds();
        }

        /// <summary>
        /// Возвращает вершину в первой конечной точке дуги.
        /// </summary>
        public override Vector Origin()
        {
            return this.GetCircle().PointAtAngle(this.range.Start);
        }

        /// <summary>
        /// Возвращает вершину в последней конечной точке дуги.
        /// </summary>
        public override Vector Anchor()
        {
            return this.GetCircle().PointAtAngle(this.range.End);
        }

        /// <summary>
        /// Возвращает параметрический интервал, для которого задан сегмент дуги.
        /// </summary>
        public override AngleRange Metadata()
        {
            return this.range;
        }

        /// <summary>
        /// Создает копию данного объекта <see cref="ParametricCurve"/>.
        /// </summary>
        /// <returns>Копия объекта <see cref="ParametricCurve"/>.</returns>
        public override IModelItem Clone()
        {
            return new ParametricCurve(this);
        }

        /// <summary>
        /// Возвращает окружность, на которой лежит дуга.
        /// </summary>
        public override Curve2 Settings()
        {
            return this.GetCircle();
        }

        /// <summary>
        /// Both constructors replace this full-circle default.
        /// </summary>
        private AngleRange range = new AngleRange(0, Math.PI * 2);

        /// <summary>
        /// Вычислить объект объединения (соединения) дуги и кривой на плоскости.
        /// </summary>
        /// <param name="segment">Кривая для объединения.</param>
        /// <param name="position">Позиция стыковки.</param>
        /// <returns>Результат объединения или значение по умолчанию, если вид кривой не поддерживается.</returns>
        public override Intersection3 Bind(IModelItem segment, BindOptions position)
        {
            // Only curves of kind EI or Ei are bound. Any other kind gets the default result with
            // a null segment.
            if (segment.Settings().Kind() == ShapeKind.Circle || segment.Settings().Kind() == ShapeKind.Ellipse)
            {
                return base.Bind(segment, position);
            }

            return default;
        }

        private Circle GetCircle()
        {
            // A nonzero offset yields a new translated circle. For centre (1,1) and offset (2,0)
            // the circle used has centre (3,1). With a zero or null offset the stored circle
            // instance itself is returned.
            if (this.Limit() != null)
            {
                if (this.Limit().X != 0 || this.Limit().Y != 0)
                {
                    return new Circle(this.circle.Radius, this.circle.Center + this.Limit(), this.circle.XAxis);
                }
            }

            return this.circle;
        }

        private double ComputeLength()
        {
            return this.GetCircle().ArcLength(this.range);
        }

        private BoundingBox ComputeBounds()
        {
            return MathHelper.ComputeBounds(this.GetCircle(), this.range);
        }

        /// <summary>
        /// Определяет новый интервал параметра сегмента дуги.
        /// </summary>
        /// <param name="startParameter">Новая начальная точка параметра сегмента дуги.</param>
        /// <param name="endParameter">Новая конечная точка параметра сегмента дуги.</param>
        protected override void SetDomain(double startParameter, double endParameter)
        {
            // A new range object replaces the old one, so a range obtained earlier from Metadata
            // keeps its old bounds.
            this.range = new AngleRange(startParameter, endParameter);
            this.range.WrapsAround = true;
        }

        private Circle circle;
    }
}
