using System;

namespace Geometry
{
    /// <summary>
    /// An axis-aligned rectangle; the constructor takes top as MaxY and bottom as MinY.
    /// </summary>
    public struct BoundingBox
    {
        private double minX;
        private double maxX;
        private double maxY;
        private double minY;

        public double MinX
        {
            get
            {
                return minX;
            }
            set
            {
                minX = value;
            }
        }

        public double MaxX
        {
            get
            {
                return maxX;
            }
            set
            {
                maxX = value;
            }
        }

        public double MaxY
        {
            get
            {
                return maxY;
            }
            set
            {
                maxY = value;
            }
        }

        public double MinY
        {
            get
            {
                return minY;
            }
            set
            {
                minY = value;
            }
        }

        //
        // Сводка:
        //     ширина прямоугольника
        //
        // Возврат:
        //     ширина прямоугольника
        public double Width
        {
            get
            {
                return System.Math.Abs(this.MaxX - MinX);
            }
        }

        //
        // Сводка:
        //     высота прямоугольника
        //
        // Возврат:
        //     высота прямоугольника
        public double Height
        {
            get
            {
                return System.Math.Abs(this.MaxY - this.MinY);
            }
        }

        //
        // Сводка:
        //     инициализация прямоугольника
        //
        // Параметры:
        //   left:
        //     координата х левой границы
        //
        //   top:
        //     координата у верхней границы
        //
        //   right:
        //     координата х правой границы
        //
        //   bottom:
        //     координата у нижней границы
        public BoundingBox(double left, double top, double right, double bottom) : this()
        {
            this.MinX = left;
            this.MaxY = top;
            this.MinY = bottom;
            this.MaxX = right;
        }


        //
        // Сводка:
        //     проверка наличия пересечения прямоугольников
        //
        // Параметры:
        //   righer:
        //     четырехугольник, пересечение с которым необходимо выполнить
        //
        // Возврат:
        //     true, если существует пересечение, false - пересечения нет
        public bool Intersects(BoundingBox righer)
        {
            double num = System.Math.Abs(this.MinX - righer.MinX);
            double num2 = System.Math.Abs(this.MaxX - righer.MaxX);
            double num3 = System.Math.Abs(this.MaxY - righer.MaxY);
            double num4 = System.Math.Abs(this.MinY - righer.MinY);
            // flag: one edge of the other box lies in this box's X span while its opposite edge is
            // outside or within tolerance of the matching edge. flag2 applies the same test in Y.
            bool flag = (righer.MinX < this.MinX || num <= RouteTolerance.Tolerance) && AngleUtilities.InRange(righer.MaxX, this.MinX, this.MaxX) || (righer.MaxX > this.MaxX || num2 <= RouteTolerance.Tolerance) && AngleUtilities.InRange(righer.MinX, this.MinX, this.MaxX);
            bool flag2 = (righer.MaxY > this.MaxY || num3 <= RouteTolerance.Tolerance) && AngleUtilities.InRange(righer.MinY, this.MinY, this.MaxY) || (righer.MinY < this.MinY || num4 <= RouteTolerance.Tolerance) && AngleUtilities.InRange(righer.MaxY, this.MinY, this.MaxY);
            bool flag3 = AngleUtilities.InRange(righer.MinX, this.MinX, this.MaxX) && AngleUtilities.InRange(righer.MaxX, this.MinX, this.MaxX);
            // Arguments are passed with MaxY before MinY, unlike the X checks; whether
            // AngleUtilities.A depends on the order is not shown here.
            bool flag4 = AngleUtilities.InRange(righer.MaxY, this.MaxY, this.MinY) && AngleUtilities.InRange(righer.MinY, this.MaxY, this.MinY);
            // Reports overlap when one box straddles the other's edge on one axis while fitting
            // within its span on the other.
            return flag && flag4 || flag2 && flag3;
        }

        //
        // Сводка:
        //     проверка полного вхождения прямоугольника righer в данный
        //
        // Параметры:
        //   righer:
        //     прямоугольник, вхождение в который проверяется
        //
        // Возврат:
        //     true, если righer <= rectD, false - прямоугольник righer не входит в rectD
        public bool Contains(BoundingBox righer)
        {
            // Each edge of the other box must fall inside this box's span on both axes, as
            // AngleUtilities.A decides.
            bool flag = AngleUtilities.InRange(righer.MinX, this.MinX, this.MaxX) && AngleUtilities.InRange(righer.MaxX, this.MinX, this.MaxX);
            bool flag2 = AngleUtilities.InRange(righer.MaxY, this.MinY, this.MaxY) && AngleUtilities.InRange(righer.MinY, this.MinY, this.MaxY);
            return flag && flag2;
        }

        /// <summary>
        /// A strict inclusive test with no tolerance, unlike IsNearEdge.
        /// </summary>
        public bool ContainsPoint(Vector d)
        {
            return d.X >= MinX && d.X <= MaxX && d.Y >= MinY && d.Y <= MaxY;
        }

        public bool IsNearEdge(Vector d)
        {
            double num = System.Math.Abs(d.X - MinX);
            double num2 = System.Math.Abs(d.X - MaxX);
            double num3 = System.Math.Abs(d.Y - MinY);
            double num4 = System.Math.Abs(d.Y - MaxY);
            return System.Math.Min(num, System.Math.Min(num2, System.Math.Min(num4, num3))) <= RouteTolerance.Tolerance;
        }

        /// <summary>
        /// Several edges can be flagged at once near a corner; arg stays Edge.None when no edge is
        /// within tolerance.
        /// </summary>
        public bool TouchesEdges(Vector d, out Edge arg)
        {
            bool result = false;
            arg = Edge.None;
            double num = System.Math.Abs(d.X - MinX);
            double num2 = System.Math.Abs(d.X - MaxX);
            double num3 = System.Math.Abs(d.Y - MinY);
            double num4 = System.Math.Abs(d.Y - MaxY);
            if (num <= RouteTolerance.Tolerance)
            {
                result = true;
                arg |= Edge.Left;
            }
            if (num2 <= RouteTolerance.Tolerance)
            {
                result = true;
                arg |= Edge.Right;
            }
            if (num4 <= RouteTolerance.Tolerance)
            {
                result = true;
                arg |= Edge.Top;
            }
            if (num3 <= RouteTolerance.Tolerance)
            {
                result = true;
                arg |= Edge.Bottom;
            }
            return result;
        }

        /// <summary>
        /// Returns only the first matching edge, checking top, left, right and bottom in that
        /// order, so a corner point reports the top edge.
        /// </summary>
        public Edge GetEdge(Vector d)
        {
            double num = System.Math.Abs(this.MaxY - d.Y);
            double num2 = System.Math.Abs(this.MinX - d.X);
            double num3 = System.Math.Abs(this.MinY - d.Y);
            double num4 = System.Math.Abs(this.MaxX - d.X);
            if (num <= RouteTolerance.Tolerance)
            {
                return Edge.Top;
            }
            if (num2 <= RouteTolerance.Tolerance)
            {
                return Edge.Left;
            }
            if (num4 <= RouteTolerance.Tolerance)
            {
                return Edge.Right;
            }
            if (num3 <= RouteTolerance.Tolerance)
            {
                return Edge.Bottom;
            }
            return Edge.None;
        }

        //
        // Сводка:
        //     формирование прямоугольника путем объединения existingRect и newRect
        //
        // Параметры:
        //   existingRect:
        //
        //   newRect:
        //     прямоугольник, добавляемый в существующий
        //
        // Возврат:
        //     полученный прямоугольник
        public static BoundingBox operator +(BoundingBox mbr, BoundingBox nrect)
        {
            double b = System.Math.Min(mbr.MinX, nrect.MinX);
            double num = System.Math.Max(mbr.MaxX, nrect.MaxX);
            double num2 = System.Math.Max(mbr.MaxY, nrect.MaxY);
            double num3 = System.Math.Min(mbr.MinY, nrect.MinY);
            return new BoundingBox(b, num2, num, num3);
        }

        /// <summary>
        /// Shifts the box by rpnt minus its center. Example: a box centered at (2,2) with rpnt
        /// (0,0) moves by (-2,-2), so its center lands on the point.
        /// </summary>
        public static BoundingBox operator +(BoundingBox brect, Vector rpnt)
        {
            Vector br = new Vector(brect.MinX + brect.Width / 2d, brect.MinY + brect.Height / 2d);
            Vector br2 = rpnt - br;
            return new BoundingBox(brect.MinX + br2.X, brect.MaxY + br2.Y, brect.MaxX + br2.X, brect.MinY + br2.Y);
        }
    }
}
