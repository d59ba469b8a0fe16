/*
 * Turns an ellipse, given by its center, full width and height and a rotation angle in degrees,
 * into the six coefficients of its implicit equation. The coefficients are readable through
 * accessor methods and fixed once a constructor has run. IntersectConics eliminates x between two
 * such equations and returns the resulting quartic in y as QuarticCoefficients. That struct can
 * test whether the quartic has a real root without solving it, or pass its coefficients to a root
 * finder and keep the roots that are real within rounding.
 */
using System;
using System.Collections.Generic;

namespace Core {
    public class ConicQuadric {
        /// <summary>
        /// Coefficients of xSquared·x² + xyTerm·xy + ySquared·y² + xLinear·x + yLinear·y + constant
        /// = 0, set only by Initialize.
        /// </summary>
        private double xSquared;
        private double xyTerm;
        private double ySquared;
        private double xLinear;
        private double yLinear;
        private double constant;

        public double XSquared() => xSquared;

        private void SetXSquared(double value) => xSquared = value;

        public double XyTerm() => xyTerm;

        private void SetXyTerm(double value) => xyTerm = value;

        public double YSquared() => ySquared;

        private void SetYSquared(double value) => ySquared = value;

        public double XLinear() => xLinear;

        private void SetXLinear(double value) => xLinear = value;

        public double YLinear() => yLinear;

        private void SetYLinear(double value) => yLinear = value;

        public double Constant() => constant;

        private void SetConstant(double value) => constant = value;

        /// <summary>
        /// Width and height are full axis lengths that Initialize halves and squares, so a zero
        /// width or height divides by zero and gives infinite or NaN coefficients.
        /// </summary>
        public ConicQuadric(double centerX, double centerY, double width, double height, double angle) {
            this.Initialize(centerX, centerY, width, height, angle);
        }

        private void Initialize(double centerX, double centerY, double width, double height, double angle) {
            var cosAngle = Math.Cos(global::Geometry.AngleExtensions.ToRadians(angle));
            var sinAngle = Math.Sin(global::Geometry.AngleExtensions.ToRadians(angle));
            // The center in the frame rotated by the angle, where the ellipse is axis-aligned: (x'
            // − rotatedX)²/squaredA + (y' − rotatedY)²/squaredB = 1.
            var rotatedX = cosAngle * centerX + sinAngle * centerY;
            var rotatedY = 0 - sinAngle * centerX + cosAngle * centerY;
            var squaredA = width * width / 4.0;
            var squaredB = height * height / 4.0;
            var cos = Math.Cos(global::Geometry.AngleExtensions.ToRadians(angle));
            var sin = Math.Sin(global::Geometry.AngleExtensions.ToRadians(angle));
            // After this negation the rotated coordinates read x' = cos·x − sin·y and y' = sin·x +
            // cos·y, and expanding the axis-aligned equation with them gives the six coefficients
            // below.
            sin = 0.0 - sin;
            // Example: center (0,0), width 4, height 2 and angle 0 give squaredA 4, squaredB 1,
            // cos 1 and sin 0, so the coefficients are 0.25, 0, 1, 0, 0 and −1, that is x²/4 + y²
            // = 1.
            this.SetXSquared(cos * cos / squaredA + sin * sin / squaredB);
            this.SetXyTerm(-2.0 * cos * sin / squaredA + 2.0 * cos * sin / squaredB);
            this.SetYSquared(sin * sin / squaredA + cos * cos / squaredB);
            this.SetXLinear(-2.0 * rotatedX * cos / squaredA - 2.0 * rotatedY * sin / squaredB);
            this.SetYLinear(2.0 * rotatedX * sin / squaredA - 2.0 * rotatedY * cos / squaredB);
            this.SetConstant(rotatedX * rotatedX / squaredA + rotatedY * rotatedY / squaredB - 1.0);
        }

        /// <summary>
        /// width is twice axis.Length and height is that times ratio. Acos limits the angle to 0..180
        /// degrees, and a product outside −1..1 yields NaN.
        /// </summary>
        public ConicQuadric(global::Geometry.Point2D center, global::Geometry.Vector2D axis, double ratio) {
            var width = axis.Length * 2.0;
            var height = axis.Length * ratio * 2.0;
            var angle = global::Geometry.AngleExtensions.ToDegrees(Math.Acos(axis.Normalized() * new global::Geometry.Vector2D(1.0, 0.0)));
            this.Initialize(center.X, center.Y, width, height, angle);
        }

        /// <summary>
        /// Treats both equations as quadratics in x and forms their resultant, a quartic in y whose
        /// real roots are the y values where the conics can share a point. The values follow the
        /// powers of y: leading holds y⁰, cubic y¹, quadratic y², linear y³ and constant y⁴, which
        /// is the order CheckRealRoots relies on.
        /// </summary>
        public static QuarticCoefficients IntersectConics(ConicQuadric first, ConicQuadric second) {
            var a1 = first.XSquared();
            var b1 = first.XyTerm();
            var c1 = first.YSquared();
            var d1 = first.XLinear();
            var e1 = first.YLinear();
            var f1 = first.Constant();
            var a2 = second.XSquared();
            var b2 = second.XyTerm();
            var c2 = second.YSquared();
            var d2 = second.XLinear();
            var e2 = second.YLinear();
            var f2 = second.Constant();
            // Example: the circles x² + y² − 1 = 0 and x² + y² − 2x = 0 give leading −3, quadratic
            // 4 and zero for the rest, so 4y² − 3 = 0 and y = ±√3/2.
            var leading = f1 * a1 * d2 * d2 + a1 * a1 * f2 * f2 - d1 * a1 * d2 * f2 + a2 * a2 * f1 * f1 - 2.0 * a1 * f2 * a2 * f1 - d1 * d2 * a2 * f1 + a2 * d1 * d1 * f2;
            var cubic = e2 * d1 * d1 * a2 - f2 * d2 * a1 * b1 - 2.0 * a1 * f2 * a2 * e1 - f1 * a2 * b2 * d1 + 2.0 * d2 * b2 * a1 * f1 + 2.0 * e2 * f2 * a1 * a1 + d2 * d2 * a1 * e1 - e2 * d2 * a1 * d1 - 2.0 * a1 * e2 * a2 * f1 - f1 * a2 * d2 * b1 + 2.0 * f1 * e1 * a2 * a2 - f2 * b2 * a1 * d1 - e1 * a2 * d2 * d1 + 2.0 * f2 * b1 * a2 * d1;
            var quadratic = e2 * e2 * a1 * a1 + 2.0 * c2 * f2 * a1 * a1 - e1 * a2 * d2 * b1 + f2 * a2 * b1 * b1 - e1 * a2 * b2 * d1 - f2 * b2 * a1 * b1 - 2.0 * a1 * e2 * a2 * e1 + 2.0 * d2 * b2 * a1 * e1 - c2 * d2 * a1 * d1 - 2.0 * a1 * c2 * a2 * f1 + b2 * b2 * a1 * f1 + 2.0 * e2 * b1 * a2 * d1 + e1 * e1 * a2 * a2 - c1 * a2 * d2 * d1 - e2 * b2 * a1 * d1 + 2.0 * f1 * c1 * a2 * a2 - f1 * a2 * b2 * b1 + c2 * d1 * d1 * a2 + d2 * d2 * a1 * c1 - e2 * d2 * a1 * b1 - 2.0 * a1 * f2 * a2 * c1;
            var linear = -2.0 * a1 * a2 * c1 * e2 + e2 * a2 * b1 * b1 + 2.0 * c2 * b1 * a2 * d1 - c1 * a2 * b2 * d1 + b2 * b2 * a1 * e1 - e2 * b2 * a1 * b1 - 2.0 * a1 * c2 * a2 * e1 - e1 * a2 * b2 * b1 - c2 * b2 * a1 * d1 + 2.0 * e2 * c2 * a1 * a1 + 2.0 * e1 * c1 * a2 * a2 - c1 * a2 * d2 * b1 + 2.0 * d2 * b2 * a1 * c1 - c2 * d2 * a1 * b1;
            var constant = a1 * a1 * c2 * c2 - 2.0 * a1 * c2 * a2 * c1 + a2 * a2 * c1 * c1 - b1 * a1 * b2 * c2 - b1 * b2 * a2 * c1 + b1 * b1 * a2 * c2 + c1 * a1 * b2 * b2;
            return new QuarticCoefficients(leading, cubic, quadratic, linear, constant);
        }
    }

    public struct QuarticCoefficients {
        private double leading;
        private double cubic;
        private double quadratic;
        private double linear;
        private double constant;

        public double Leading() => leading;

        private void SetLeading(double value) => leading = value;

        public double Cubic() => cubic;

        private void SetCubic(double value) => cubic = value;

        public double Quadratic() => quadratic;

        private void SetQuadratic(double value) => quadratic = value;

        public double Linear() => linear;

        private void SetLinear(double value) => linear = value;

        public double Constant() => constant;

        private void SetConstant(double value) => constant = value;

        public bool HasRealRoots() => CheckRealRoots();

        /// <summary>
        /// : this() zero-initializes every field first, which C# requires before a struct
        /// constructor may call instance methods such as these setters.
        /// </summary>
        internal QuarticCoefficients(double leading, double cubic, double quadratic, double linear, double constant) : this() {
            this.SetLeading(leading);
            this.SetCubic(cubic);
            this.SetQuadratic(quadratic);
            this.SetLinear(linear);
            this.SetConstant(constant);
        }

        /// <summary>
        /// Decides whether a real root exists without solving. Zero end coefficients are handled by
        /// factoring out y or lowering the degree, and every other case by sign tests on the
        /// discriminant of the depressed quartic. Comparisons with zero are exact.
        /// </summary>
        private bool CheckRealRoots() {
            // A zero y⁰ coefficient makes y = 0 a root.
            if (this.Leading() == 0.0) {
                return true;
            }
            // A zero y⁴ coefficient lowers the degree. A nonzero y³ term leaves a cubic, which
            // always has a real root; otherwise a quadratic is tested by its discriminant. If only
            // the y¹ and y⁰ terms remain, a root exists exactly when the y¹ term is nonzero.
            if (this.Constant() == 0.0) {
                if (this.Linear() != 0.0) {
                    return true;
                }
                if (this.Quadratic() != 0.0) {
                    // For the two circles above this is 0 − 4·4·(−3) = 48, so the result is true.
                    return this.Cubic() * this.Cubic() - 4.0 * this.Quadratic() * this.Leading() >= 0.0;
                }
                return !(this.Cubic() == 0.0);
            }
            // Dividing by the y⁴ coefficient makes the polynomial monic, with a3 to a0 as its y³
            // to y⁰ terms. p, q and r are the coefficients of the depressed quartic t⁴ + p·t² +
            // q·t + r obtained with y = t − a3/4.
            double a3 = this.Linear() / this.Constant();
            double a2 = this.Quadratic() / this.Constant();
            double a1 = this.Cubic() / this.Constant();
            double a0 = this.Leading() / this.Constant();
            double p = (8.0 * a2 - 3.0 * a3 * a3) / 8.0;
            double q = (a3 * a3 * a3 - 4.0 * a3 * a2 + 8.0 * a1) / 8.0;
            double r = (-3.0 * a3 * a3 * a3 * a3 + 256.0 * a0 - 64.0 * a1 * a3 + 16.0 * a3 * a3 * a2) / 256.0;
            double discriminant = 256.0 * r * r * r - 128.0 * p * p * r * r + 144.0 * p * q * q * r - 27.0 * q * q * q * q + 16.0 * p * p * p * p * r - 4.0 * p * p * p * q * q;
            double pTerm = 8.0 * p;
            double dTerm = 64.0 * r - 16.0 * p * p;
            // A negative discriminant always passes, a positive one only when pTerm and dTerm are
            // both negative, and a zero one unless dTerm is zero and pTerm positive.
            return discriminant < 0.0 || (discriminant > 0.0 && pTerm < 0.0 && dTerm < 0.0) || (discriminant == 0.0 && (dTerm != 0.0 || pTerm <= 0.0));
        }

        /// <summary>
        /// Passes the coefficients from y⁴ down to y⁰ to the root finder and keeps each root whose
        /// imaginary part rounds to 0 at five decimals: 3e-6 is kept and 2e-5 dropped. A null list
        /// from the finder gives an empty array.
        /// </summary>
        public double[] RealRoots() {
            List<global::System.Numerics.Complex> roots = global::GeometryTools.RootFinder.FindRoots(new global::System.Numerics.Complex[] {
                this.Constant(),
                this.Linear(),
                this.Quadratic(),
                this.Cubic(),
                this.Leading()
            });
            var realRoots = new List<double>();
            if (roots != null) {
                foreach (var root in roots) {
                    if (Math.Round(root.Imaginary, 5) == 0.0) {
                        realRoots.Add(root.Real);
                    }
                }
            }

            return realRoots.ToArray();
        }
    }
}
