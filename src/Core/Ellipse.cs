using Geometry;
using System;

namespace Core
{
    public class Ellipse : Curve2
    {
        private Vector firstAxis;
        private Vector secondAxis;
        private Vector center;

        public Vector FirstAxis
        {
            get
            {
                return firstAxis;
            }
            protected set
            {
                firstAxis = value;
            }
        }

        //
        // Сводка:
        //     свойство, определяющее вторую полуось эллипса
        //
        // Возврат:
        //     вторая полуось
        public Vector SecondAxis
        {
            get
            {
                return secondAxis;
            }
            protected set
            {
                secondAxis = value;
            }
        }

        //
        // Сводка:
        //     свойство, определяющее центр эллипса
        //
        // Возврат:
        //     центр эллипса
        public Vector Center
        {
            get
            {
                return center;
            }
            protected set
            {
                center = value;
            }
        }

        //
        // Сводка:
        //     свойство, возвращающее длину первой полуоси
        //
        // Возврат:
        //     длина первой полуоси
        public double FirstRadius
        {
            get
            {
                return this.FirstAxis.Length;
            }
        }

        //
        // Сводка:
        //     свойство, возвращающее длину второй полуоси
        //
        // Возврат:
        //     длина второй полуоси
        public double SecondRadius
        {
            get
            {
                return this.SecondAxis.Length;
            }
        }

        //
        // Сводка:
        //     свойство, возвращающее тип кривой
        //
        // Возврат:
        //     тип кривой
        public ShapeKind Kind
        {
            get
            {
                return ShapeKind.Ellipse;
            }
        }

        //
        // Сводка:
        //     конструктор, позволяющий создавать эллипс на основании его полуосей и центра
        //
        // Параметры:
        //   firstAxis:
        //     первая полуось
        //
        //   secondAxis:
        //     вторая полуось
        //
        //   center:
        //     координаты центра эллипса
        public Ellipse(Vector d, Vector e, Vector f)
        {
            this.FirstAxis = new Vector(d);
            this.SecondAxis = new Vector(e);
            this.Center = new Vector(f);
        }

        //
        // Сводка:
        //     конструктор копирования
        //
        // Параметры:
        //   ellipse:
        //     эллипс, копируемый в данный
        public Ellipse(Ellipse d)
        {
            this.Center = new Vector(d.Center);
            this.SecondAxis = new Vector(d.SecondAxis);
            this.FirstAxis = new Vector(d.FirstAxis);
        }


        public double AngleOf(Vector d)
        {
            Vector b = this.SecondAxis.Normalized();
            double num = (d - this.Center).Normalized() * this.FirstAxis.Normalized();
            double num2 = (d - this.Center).Normalized() * b;
            num = MathHelper.Clamp(num, -1.0, 1.0);
            num2 = MathHelper.Clamp(num2, -1.0, 1.0);
            // MathHelper.ToEllipseAngle turns the geometric angle into an ellipse parameter using both radii.
            double num3 = Math.Abs(MathHelper.ToEllipseAngle(Math.Acos(num), this.FirstRadius, this.SecondRadius));
            double num4 = Math.Round(num2, 2);
            double num5 = Math.Round(num, 2);
            // The quadrant is chosen from components rounded to two decimals, so points near an
            // axis are snapped onto that axis's side.
            if (!(num5 >= 0.0) || !(num4 >= 0.0))
            {
                if (num5 < 0.0 && num4 >= 0.0)
                {
                    num3 = System.Math.PI - num3;
                }
                else if (num5 < 0.0 && num4 < 0.0)
                {
                    num3 = System.Math.PI + num3;
                }
                else if (num5 >= 0.0 && num4 < 0.0)
                {
                    num3 = 6.283185307179586 - num3;
                }
            }
            return num3;
        }

        //
        // Сводка:
        //     вычисляет координаты точки по ее углу в полярной системе координат
        //
        // Параметры:
        //   phi:
        //     фи - угол в полярной системе координат, для точки на эллипсе
        //
        // Возврат:
        //     координаты точки перемещенной на угол phi по curve.Center
        public Vector PointAtAngle(double d)
        {
            // The parametric form center + a·cos t + b·sin t; the axes need not be perpendicular.
            return this.Center + this.FirstAxis * Math.Cos(d) + this.SecondAxis * Math.Sin(d);
        }

        //
        // Сводка:
        //     расчет точки на эллипсе, соответствующей ближайшей к заданной точке
        //
        // Параметры:
        //   point:
        //     точка, по которой ищется точка на эллипсе
        //
        // Возврат:
        //     точка на эллипсе, ближайшая к заданной
        public Vector ClosestPoint(Vector d)
        {
            return this.PointAtAngle(this.AngleOf(d));
        }

        //
        // Сводка:
        //     проверка того, лежит ли заданная точка на данном эллипсе
        //
        // Параметры:
        //   point:
        //     проверяемая точка
        //
        //   phi:
        //     фи - угол, соответствующий заданной точке
        //
        // Возврат:
        //     true, если точка лежит на эллипсе, false - точка не совпадает с заданной
        public bool TryGetAngle(Vector d, out double e)
        {
            bool result = false;
            // Maps d to a parameter and back; d lies on the ellipse when the round trip lands
            // within RouteTolerance.B().
            Vector tor = this.PointAtAngle(this.AngleOf(d));
            if (d.DistanceTo(tor) <= RouteTolerance.Epsilon)
            {
                result = true;
                e = this.AngleOf(d);
            }
            else
            {
                e = double.NaN;
            }
            return result;
        }

        //
        // Сводка:
        //     проверка совпадения полуосей двух эллипсов и направления первой полуоси
        //
        // Параметры:
        //   curve:
        //     кривая, для которой проверяется совпадение
        //
        // Возврат:
        //     true - полуоси совпадают, false - совпадения нет
        public bool HasSameRadii(Curve2 d)
        {
            bool result = false;
            Ellipse ercirArc = d as Ellipse;
            if (ercirArc != null)
            {
                double num = Math.Abs(ercirArc.FirstRadius - this.FirstRadius);
                double num2 = Math.Abs(ercirArc.SecondRadius - this.SecondRadius);
                double num3 = ercirArc.FirstAxis.Normalized() * this.FirstAxis.Normalized();
                // Axis direction matches up to sign, so opposite first axes still count as equal.
                result = (num <= RouteTolerance.AngleTolerance && num2 <= RouteTolerance.AngleTolerance && Math.Abs(1.0 - Math.Abs(num3)) < RouteTolerance.Tolerance);
            }
            return result;
        }

        /// <summary>
        /// Always returns 0; the dot product is discarded.
        /// </summary>
        public double CurvatureAt(double d)
        {
            Vector b = (this.PointAtAngle(d) - this.Center).Normalized();
            _ = this.FirstAxis.Normalized() * b;
            return 0.0;
        }

        //
        // Сводка:
        //     расчет длины дуги эллипса в линейных координатах
        //
        // Параметры:
        //   interval:
        //     интервал изменения фи
        //
        // Возврат:
        //     длина дуги
        public double ArcLength(AngleRange d)
        {
            double num = this.FirstRadius * Math.Cos(d.Start);
            double num2 = this.SecondRadius * Math.Sin(d.Start);
            double num3 = this.FirstRadius * Math.Cos(d.End);
            double num4 = this.SecondRadius * Math.Sin(d.End);
            if (Math.Abs(d.End - d.Start - 2.0 * Math.PI) <= 1.0e-5)
            {
                // A full turn is measured as the sum of its two halves.
                double mid = d.Start + (d.End - d.Start) / 2.0;
                return ArcLength(new AngleRange(d.Start, mid)) + ArcLength(new AngleRange(mid, d.End));
            }
            // Chord length between the end parameters, computed in the ellipse's own axes.
            double num5 = Math.Sqrt(Math.Pow(num3 - num, 2.0) + Math.Pow(num4 - num2, 2.0));
            double num6 = 2.0 * Math.Sin((d.End - d.Start) / 2.0);
            // Scales the chord by span / (2·sin(span/2)), which is exact for a circle. Example: a
            // quarter turn of a unit circle gives √2 / √2 · π/2 = π/2. A zero span divides zero by
            // zero and gives NaN.
            return num5 / num6 * (d.End - d.Start);
        }

        //
        // Сводка:
        //     проверяет принадлежность точки данному эллипсу
        //
        // Параметры:
        //   point:
        //     исходная точка
        //
        // Возврат:
        //     true - точка принадлежит данному эллипсу, false - принадлежность не установлена
        public bool IsOnEllipse(Vector d)
        {
            double num;
            return this.TryGetAngle(d, out num);
        }

        //
        // Сводка:
        //     проверка полного/неполного совпадения данного эллипса с заданной кривой
        //
        // Параметры:
        //   curve:
        //     кривая, для которой проверяется полное совпадение
        //
        // Возврат:
        //     true - эллипсы идентичны/неидентичны, false - идентичности нет
        public bool IsSameEllipse(Curve2 d)
        {
            bool result = false;
            if (d.Kind() == ShapeKind.Ellipse)
            {
                Ellipse ercirArc = d as Ellipse;
                // The centers must match exactly; double.Epsilon leaves no real tolerance.
                result = (ercirArc.Center.DistanceTo(this.Center) <= double.Epsilon);
                if (result)
                {
                    double num = this.FirstAxis.Normalized() * ercirArc.FirstAxis.Normalized();
                    double num2 = this.FirstAxis.Normalized() * ercirArc.SecondAxis.Normalized();
                    double num3 = this.SecondAxis.Normalized() * ercirArc.FirstAxis.Normalized();
                    double num4 = this.SecondAxis.Normalized() * ercirArc.SecondAxis.Normalized();
                    // Accepts the axes in the same order or swapped; other orientations keep
                    // result true because only the center was checked.
                    if (Math.Abs(1.0 - num) <= RouteTolerance.Tolerance && Math.Abs(1.0 - num4) <= RouteTolerance.Tolerance)
                    {
                        result = (Math.Abs(this.FirstRadius - ercirArc.FirstRadius) <= RouteTolerance.Tolerance && Math.Abs(this.SecondRadius - ercirArc.SecondRadius) <= RouteTolerance.Tolerance);
                    }
                    else if (Math.Abs(1.0 - num3) <= RouteTolerance.Tolerance && Math.Abs(1.0 - num2) <= RouteTolerance.Tolerance)
                    {
                        result = (Math.Abs(this.SecondRadius - ercirArc.FirstRadius) <= RouteTolerance.Tolerance && Math.Abs(this.FirstRadius - ercirArc.SecondRadius) <= RouteTolerance.Tolerance);
                    }
                }
            }
            return result;
        }

        //
        // Сводка:
        //     метод, преобразующий эллипс в окружность при условии, что его полуоси равны
        //
        // Параметры:
        //   circle:
        //     окружность с радиусом первой полуоси и центром эллипса, иначе null
        //
        // Возврат:
        //     true - полуоси равны, false - эллипс не является окружностью
        public bool TryGetCircle(out Circle ercir)
        {
            bool result = false;
            ercir = null;
            // The circle drops the axis direction and uses the default X axis.
            if (Math.Abs(this.SecondRadius - this.FirstRadius) <= RouteTolerance.Tolerance)
            {
                result = true;
                ercir = new Circle(this.FirstRadius, new Vector(this.Center));
            }
            return result;
        }

        ShapeKind Curve2.Kind() => Kind;
        double Curve2.ParameterAt(Vector point) => AngleOf(point);
        Vector Curve2.PointOf(double parameter) => PointAtAngle(parameter);
        Vector Curve2.Reverse(Vector point) => ClosestPoint(point);
        bool Curve2.TryGetLength(Vector point, out double length) => TryGetAngle(point, out length);
        bool Curve2.Includes(Vector point) => IsOnEllipse(point);
        bool Curve2.IsAdjacentTo(Curve2 other) => HasSameRadii(other);
        double Curve2.Measure(AngleRange range) => ArcLength(range);
        bool Curve2.IsConnectedTo(Curve2 other) => IsSameEllipse(other);
    }
}
