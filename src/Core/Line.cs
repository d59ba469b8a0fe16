using Geometry;
using System;

namespace Core
{
    /// <summary>
    /// An infinite line through Origin; the direction is normalized at construction, but the copy
    /// constructor keeps it as given.
    /// </summary>
    public class Line : Curve2
    {
        private Vector origin;
        private Vector direction;

        //
        // Сводка:
        //     свойство, в котором определяется точка начала отрезка
        //
        // Возврат:
        //     координаты точки начала отрезка
        public Vector Origin
        {
            get
            {
                return origin;
            }
            protected set
            {
                origin = value;
            }
        }

        public Vector Direction
        {
            get
            {
                return direction;
            }
            protected set
            {
                direction = value;
            }
        }

        public ShapeKind Kind
        {
            get
            {
                return ShapeKind.Line;
            }
        }


        public Line(Vector d, Vector e)
        {
            this.Origin = d;
            this.Direction = e.Normalized();
        }


        public Line(Line d)
        {
            this.Origin = new Vector(d.Origin);
            this.Direction = new Vector(d.Direction);
        }


        public Vector ProjectPoint(Vector d)
        {
            Vector tor = d - this.Origin;
            if (tor.Length <= RouteTolerance.Tolerance)
            {
                return this.Origin;
            }
            // This is the signed distance along Direction: the dot product of the offset with the
            // unit direction.
            double d2 = tor.Normalized() * this.Direction * tor.Length;
            return PointAt(d2);
        }

        public double ParameterOf(Vector d)
        {
            // Length is measured to the projected point, and the sign shows which side of Origin
            // along Direction it lies on.
            d = this.ProjectPoint(d);
            if (d.DistanceTo(this.Origin) <= RouteTolerance.Tolerance)
            {
                return 0.0;
            }
            Vector tor = (d - this.Origin).Normalized();
            double num = this.Origin.DistanceTo(d);
            if (this.Direction * tor < 0.0)
            {
                num *= -1.0;
            }
            return num;
        }

        //
        // Сводка:
        //     вычисление координат точки по параметру
        //
        // Параметры:
        //   phi:
        //     параметр, определяющий координаты точки
        //
        // Возврат:
        //     координаты точки
        public Vector PointAt(double d)
        {
            return this.Origin + this.Direction * d;
        }

        //
        // Сводка:
        //     проверка того, лежит ли заданная точка на данном отрезке
        //
        // Параметры:
        //   point:
        //     проверяемая точка
        //
        //   phi:
        //     параметр, соответствующий заданной точке
        //
        // Возврат:
        //     true, если точка лежит на отрезке, false - точка не совпадает с заданной
        public bool TryGetParameter(Vector d, out double d2)
        {
            bool result = false;
            Vector tor = this.ProjectPoint(d);
            d2 = double.NaN;
            // The point counts as on the line when it is within RouteTolerance.B() of its
            // projection.
            if (d.DistanceTo(tor) <= RouteTolerance.Epsilon)
            {
                result = true;
                d2 = this.ParameterOf(tor);
            }
            return result;
        }

        //
        // Сводка:
        //     проверка полного совпадения двух отрезков
        //
        // Параметры:
        //   curve:
        //     кривая, для которой проверяется полное совпадение
        //
        // Возврат:
        //     true - отрезки идентичны, false - идентичности нет
        public bool IsCollinearWith(Curve2 d)
        {
            bool result = false;
            Line ercir = d as Line;
            if (ercir != null)
            {
                double num = ercir.Direction.Normalized() * this.Direction.Normalized();
                double num2;
                // The lines must share a point and be parallel in either sense.
                result = (this.TryGetParameter(ercir.Origin, out num2) && Math.Abs(1.0 - Math.Abs(num)) <= RouteTolerance.Tolerance);
            }
            return result;
        }


        //
        // Сводка:
        //     расчет длины отрезка в линейных координатах
        //
        // Параметры:
        //   interval:
        //     интервал изменения параметра
        //
        // Возврат:
        //     длина отрезка
        public double SpanLength(AngleRange d)
        {
            // The distance between the points at the two range ends; always non-negative.
            return (this.PointAt(d.End) - this.PointAt(d.Start)).Length;
        }

        //
        // Сводка:
        //     проверка полного/неполного совпадения отрезка с заданной кривой
        //
        // Параметры:
        //   curve:
        //     кривая, для которой проверяется полное совпадение
        //
        // Возврат:
        //     true - отрезки идентичны/ неидентичны, false - идентичности нет
        public bool IsSameLine(Curve2 d)
        {
            bool result = false;
            if (d.Kind() == ShapeKind.Line)
            {
                double num = Math.Abs(this.Direction.Normalized() * (d as Line).Direction.Normalized());
                if (Math.Abs(1.0 - num) < RouteTolerance.Tolerance)
                {
                    result = this.IsOnLine((d as Line).Origin);
                }
            }
            return result;
        }


        //
        // Сводка:
        //     проверяет принадлежность точки данному отрезку
        //
        // Параметры:
        //   point:
        //     исходная точка
        //
        // Возврат:
        //     true - точка принадлежит данному отрезку, иначе - false
        public bool IsOnLine(Vector d)
        {
            double num;
            return this.TryGetParameter(d, out num);
        }

        ShapeKind Curve2.Kind() => Kind;
        double Curve2.ParameterAt(Vector point) => ParameterOf(point);
        Vector Curve2.PointOf(double parameter) => PointAt(parameter);
        Vector Curve2.Reverse(Vector point) => ProjectPoint(point);
        bool Curve2.TryGetLength(Vector point, out double length) => TryGetParameter(point, out length);
        bool Curve2.Includes(Vector point) => IsOnLine(point);
        bool Curve2.IsAdjacentTo(Curve2 other) => IsCollinearWith(other);
        double Curve2.Measure(AngleRange range) => SpanLength(range);
        bool Curve2.IsConnectedTo(Curve2 other) => IsSameLine(other);
    }
}
