using System;
using ac;

namespace Geometry
{
    /// <summary>
    /// An immutable 2D point or vector; the setters are private.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("({System.Math.Round(this.X,4)} {System.Math.Round(this.Y,4)})")]
    public class Vector
    {
        private double x;
        private double y;

        //
        // Сводка:
        //     координата по оси x
        public double X
        {
            get
            {
                return x;
            }
            private set
            {
                x = value;
            }
        }

        //
        // Сводка:
        //     координата по оси y
        public double Y
        {
            get
            {
                return y;
            }
            private set
            {
                y = value;
            }
        }

        //
        // Сводка:
        //     вычисляет модуль данного вектора, рассматриваемого относительно т.(0,0)
        //
        // Возврат:
        //     модуль данного вектора, рассматриваемого относительно т.(0,0)
        public double Length
        {
            get
            {
                return System.Math.Sqrt(System.Math.Pow(this.X, 2.0) + System.Math.Pow(this.Y, 2.0));
            }
        }

        //
        // Сводка:
        //     инициализирует экземпляр типа Pnt2d заданными координатами
        //
        // Параметры:
        //   ordA:
        //     координата по оси X
        //
        //   ordB:
        //     координата по оси Y
        public Vector(double d, double e)
        {
            this.X = d;
            this.Y = e;
        }

        //
        // Сводка:
        //     инициализирует экземпляр типа Pnt2d заданными координатами
        //
        // Параметры:
        //   pnt:
        public Vector(Vector brwe) : this(brwe.X, brwe.Y)
        {
        }


        //
        // Сводка:
        //     выполняет нормализацию координат данной точки при расчёте в виде вектора
        //
        // Возврат:
        //     нормализованную данную точку
        public Vector Normalized()
        {
            // A zero-length vector divides by zero, and its coordinates become NaN.
            return this * (1.0 / this.Length);
        }

        //
        // Сводка:
        //     проверка коллинеарности двух векторов
        //
        // Параметры:
        //   rightVector:
        //     вектор, проверяемый на коллинеарность
        //
        // Возврат:
        //     true - векторы коллинеарны, false - векторы не коллинеарны
        public bool IsParallel(Vector wetor)
        {
            // Depends on the dot operator, which snaps near-zero values to zero; opposite
            // directions also count as parallel.
            double num = System.Math.Abs(this.Normalized() * wetor.Normalized());
            if (System.Math.Abs(1.0 - num) <= RouteTolerance.Tolerance)
            {
                return true;
            }
            return false;
        }

        public double DistanceTo(Vector d)
        {
            return (d - this).Length;
        }

        public Vector Rotate(double d)
        {
            double ordb = System.Math.Cos(d) * this.X - System.Math.Sin(d) * this.Y;
            double orda = System.Math.Sin(d) * this.X + System.Math.Cos(d) * this.Y;
            return new Vector(ordb, orda);
        }

        //
        // Сводка:
        //     регулирует угол поворота данного вектора
        //
        // Параметры:
        //   angl:
        //     угол поворота данного вектора (в радианах)
        //
        // Возврат:
        //     повернутый на угол angl данный вектор
        public Vector RotateBack(double d)
        {
            // Rotates by 2π − d, the same as rotating by −d.
            return this.Rotate(6.283185307179586 - d);
        }

        //
        // Сводка:
        //     возвращает ортогональный вектор
        //
        // Возврат:
        //     ортогональный вектор
        public Vector PerpendicularClockwise()
        {
            return new Vector(this.Y, 0.0 - this.X);
        }

        public Vector PerpendicularCounterClockwise()
        {
            return new Vector(0.0 - this.Y, this.X);
        }

        //
        // Сводка:
        //     перегрузка операции разности двух Pnt2d
        //
        // Параметры:
        //   a:
        //     первый операнд
        //
        //   b:
        //     второй операнд
        //
        // Возврат:
        //     разность a и b
        public static Vector operator -(Vector ar, Vector br)
        {
            return new Vector(ar.X - br.X, ar.Y - br.Y);
        }

        //
        // Сводка:
        //     перегрузка операции суммы двух Pnt2d
        //
        // Параметры:
        //   a:
        //     первый операнд
        //
        //   b:
        //     второй операнд
        //
        // Возврат:
        //     сумма a и b
        public static Vector operator +(Vector a, Vector b)
        {
            return new Vector(a.X + b.X, a.Y + b.Y);
        }

        //
        // Сводка:
        //     перегрузка операции скалярного умножения векторов, rest - rest.X*rest1.X + rest.Y*rest1.Y
        //
        // Параметры:
        //   rest:
        //     первый множитель
        //
        //   rest1:
        //     второй множитель
        //
        // Возврат:
        //     скалярное произведение векторов
        public static double operator *(Vector r, Vector r2)
        {
            double num = r.X * r2.X + r.Y * r2.Y;
            // Dot products within RouteTolerance of zero are forced to exactly 0, so
            // perpendicularity and sign tests in callers see a clean zero.
            if (System.Math.Abs(num) <= RouteTolerance.Tolerance)
            {
                num = 0.0;
            }
            return num;
        }

        //
        // Сводка:
        //     перегрузка операции "*"
        //
        // Параметры:
        //   rest:
        //     первый множитель
        //
        //   ciphd:
        //     второй операнд
        public static Vector operator *(Vector r, double r2)
        {
            return new Vector(r.X * r2, r.Y * r2);
        }

        //
        // Сводка:
        //     приведение объекта к Pnt2d
        public static Vector FromObject(object d, TypeLookup e)
        {
            // Returns null when the lookup does not accept the object's type; d must not be null
            // because GetType is called on it.
            Vector b = null;
            if (e.CanConvert(d.GetType()))
            {
                b = e.Convert<object>(d);
            }
            return b;
        }

        /// <summary>
        /// Rounds to four decimals and joins the coordinates with the separator from Formatter.d().
        /// </summary>
        public override string ToString()
        {
            return Math.Round(X, 4).ToString() + Formatter.d() + Math.Round(Y, 4).ToString();
        }
    }
}
