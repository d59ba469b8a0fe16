using Geometry;

namespace Core
{
    /// <summary>
    /// yAxis is always XAxis turned counterclockwise, so angles run counterclockwise from XAxis.
    /// </summary>
    public class Circle : Curve2
    {
        private Vector yAxis;
        private double radius;
        private Vector center;
        private Vector xAxis;

        //
        // Сводка:
        //     свойство, возвращающее радиус окружности
        //
        // Возврат:
        //     радиус окружности
        public double Radius
        {
            get
            {
                return radius;
            }
            private set
            {
                radius = value;
            }
        }

        //
        // Сводка:
        //     свойство, определяющее центр окружности
        //
        // Возврат:
        //     координаты центра окружности
        public Vector Center
        {
            get
            {
                return center;
            }
            private set
            {
                center = value;
            }
        }

        //
        // Сводка:
        //     свойство, возвращающее ось окружности
        //
        // Возврат:
        //     ось окружности
        public Vector XAxis
        {
            get
            {
                return xAxis;
            }
            private set
            {
                xAxis = value;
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
                return ShapeKind.Circle;
            }
        }

        //
        // Сводка:
        //     конструктор, позволяющий создавать окружность на основании ее радиуса и местоположения центра
        //
        // Параметры:
        //   radius:
        //     радиус круга
        //
        //   center:
        //     координаты центра круга
        public Circle(double d, Vector e)
        {
            this.Radius = d;
            this.Center = e;
            this.XAxis = new Vector(1.0, 0.0);
            this.yAxis = new Vector(0.0, 1.0);
        }

        //
        // Сводка:
        //     конструктор, позволяющий создавать окружность на основании ее радиуса, местоположения центра и оси
        //     окружности
        //
        // Параметры:
        //   radius:
        //     радиус круга
        //
        //   center:
        //     координаты центра круга
        //
        //   axe:
        //     ось окружности
        public Circle(double d, Vector e, Vector f) : this(d, e)
        {
            this.XAxis = f.Normalized();
            this.yAxis = this.XAxis.PerpendicularCounterClockwise();
        }

        //
        // Сводка:
        //     конструктор копирования
        //
        // Параметры:
        //   circle:
        //     окружность, копируемая в данную
        public Circle(Circle d) : this(d.Radius, new Vector(d.Center), d.XAxis)
        {
        }

        //
        // Сводка:
        //     вычисляет Фи(Phi) - угол в полярной системе координат в данной окружности, соответствующий точке
        //     point, которая считается лежащей на окружности
        //
        // Параметры:
        //   point:
        //     точка, для которой ищется угол Фи
        //
        // Возврат:
        //     угол Фи, соответствующий точке
        public double AngleOf(Vector d)
        {
            Vector b = (d - this.Center).Normalized();
            double num = this.XAxis * b;
            double num2 = yAxis * b;
            // Clamping to [-1, 1] keeps Acos defined when rounding pushes a cosine slightly past
            // 1.
            num = MathHelper.Clamp(num, -1.0, 1.0);
            num2 = MathHelper.Clamp(num2, -1.0, 1.0);
            double num3 = System.Math.Acos(num);
            // Acos gives only 0 to π; a negative Y component mirrors the angle into π to 2π.
            // Example: a point on −yAxis gives 3π/2.
            if (num < 0.0 && num2 < 0.0)
            {
                num3 = System.Math.PI + (System.Math.PI - num3);
            }
            else if (num >= 0.0 && num2 < 0.0)
            {
                num3 = 6.283185307179586 - num3;
            }
            return num3;
        }

        //
        // Сводка:
        //     вычисляет координаты точки по ее углу в полярной системе координат
        //
        // Параметры:
        //   phi:
        //     угол в полярной системе координат, для точки на окружности
        //
        // Возврат:
        //     координаты точки перемещенной на угол phi по curve.Center
        public Vector PointAtAngle(double d)
        {
            return this.Center + this.XAxis.Rotate(d) * this.Radius;
        }

        //
        // Сводка:
        //     расчет точки на окружности, соответствующей ближайшей к заданной точке
        //
        // Параметры:
        //   point:
        //     точка, по которой ищется точка на окружности
        //
        // Возврат:
        //     точка на окружности, ближайшая к заданной
        public Vector ClosestPoint(Vector d)
        {
            // Projects radially, giving the point on the circle in the direction of d from the
            // center.
            return this.Center + this.XAxis.Rotate(this.AngleOf(d)) * this.Radius;
        }

        //
        // Сводка:
        //     проверка того, лежит ли заданная точка на данной окружности
        //
        // Параметры:
        //   point:
        //     проверяемая точка
        //
        //   phi:
        //     угол Фи, соответствующий заданной точке
        //
        // Возврат:
        //     true, если точка лежит на окружности, false - точка не совпадает с заданной
        public bool TryGetAngle(Vector d, out double d2)
        {
            bool result = false;
            double num = this.Center.DistanceTo(d);
            if (System.Math.Abs(this.Radius - num) <= RouteTolerance.Epsilon)
            {
                result = true;
                d2 = this.AngleOf(d);
            }
            else
            {
                d2 = double.NaN;
            }
            return result;
        }

        //
        // Сводка:
        //     проверка полного совпадения двух окружностей
        //
        // Параметры:
        //   curve:
        //     кривая, для которой проверяется полное совпадение
        //
        // Возврат:
        //     true - кривые идентичны, false - идентичности нет
        public bool IsCoincident(Curve2 d)
        {
            bool result = false;
            Circle ercir = d as Circle;
            if (ercir != null)
            {
                double num = System.Math.Abs(ercir.Radius - this.Radius);
                double num2 = ercir.Center.DistanceTo(this.Center);
                // Uses the RouteTolerance.b() tolerance, while IsSameAs uses A().
                result = (num <= RouteTolerance.AngleTolerance && num2 <= RouteTolerance.AngleTolerance);
            }
            return result;
        }

        //
        // Сводка:
        //     расчет длины окружности в линейных координатах
        //
        // Параметры:
        //   interval:
        //     интервал изменения фи
        //
        // Возврат:
        //     длина дуги
        public double ArcLength(AngleRange d)
        {
            double num = d.End;
            // Adds whole turns to the end angle until it is not below the start, so an arc
            // crossing zero gets a positive span. Example: from 3π/2 to π/2 gives π·R.
            for (; num < d.Start; num += 6.283185307179586)
            {
            }
            return (num - d.Start) * this.Radius;
        }

        //
        // Сводка:
        //     проверяет принадлежность точки данной окружности
        //
        // Параметры:
        //   point:
        //     исходная точка
        //
        // Возврат:
        //     true - точка принадлежит данной окружности, false - принадлежность не установлена
        public bool IsOnCircle(Vector d)
        {
            double num;
            return this.TryGetAngle(d, out num);
        }

        //
        // Сводка:
        //     проверка полного/неполного совпадения данной окружности с заданной кривой
        //
        // Параметры:
        //   curve:
        //     кривая, для которой проверяется полное совпадение
        //
        // Возврат:
        //     true - кривые идентичны/неидентичны, false - идентичности нет
        public bool IsSameAs(Curve2 d)
        {
            bool result = false;
            if (d.Kind() == ShapeKind.Circle)
            {
                Circle ercir = d as Circle;
                return System.Math.Abs(this.Radius - ercir.Radius) <= RouteTolerance.Tolerance && this.Center.DistanceTo(ercir.Center) <= RouteTolerance.Tolerance;
            }
            // An ellipse with equal radii is compared as its equivalent circle.
            if (d.Kind() == ShapeKind.Ellipse && (d as Ellipse).TryGetCircle(out Circle ercirArc))
            {
                result = this.IsSameAs(ercirArc);
            }
            return result;
        }

        ShapeKind Curve2.Kind() => Kind;
        double Curve2.ParameterAt(Vector point) => AngleOf(point);
        Vector Curve2.PointOf(double parameter) => PointAtAngle(parameter);
        Vector Curve2.Reverse(Vector point) => ClosestPoint(point);
        bool Curve2.TryGetLength(Vector point, out double length) => TryGetAngle(point, out length);
        bool Curve2.Includes(Vector point) => IsOnCircle(point);
        bool Curve2.IsAdjacentTo(Curve2 other) => IsCoincident(other);
        double Curve2.Measure(AngleRange range) => ArcLength(range);
        bool Curve2.IsConnectedTo(Curve2 other) => IsSameAs(other);
    }
}
