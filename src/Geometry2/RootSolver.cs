/*
 * Finds real roots of monic cubic and quartic polynomials in double precision. Each solver
 * rescales the variable so the coefficients average out near one and solves the rescaled equation
 * in closed form. It collects candidate roots, merging any within 1e-6 of an earlier one, then
 * orders them by how small the polynomial is there and keeps those that meet a tolerance.
 * SolveQuartic reduces its equation to a resolvent cubic and passes that to SolveCubic. Both write
 * into a caller-supplied array and return how many roots they wrote, starting at index 0.
 */
using System;
using System.Collections.Generic;

namespace Geometry2 {
    public partial struct RootSolver {
        /// <summary>
        /// Computes a4 x^4 + a3 x^3 + a2 x^2 + a1 x + a0, working out x squared once and reusing it
        /// for the higher powers; zero defaults let callers give only the lower coefficients.
        /// </summary>
        private static double EvaluatePolynomial(double x, double a4 = 0, double a3 = 0, double a2 = 0, double a1 = 0, double a0 = 0) {
            double xSquared = MathUtil.Square(x);
            return a4 * MathUtil.Square(xSquared) + a3 * x * xSquared + a2 * xSquared + a1 * x + a0;
        }

        /// <summary>
        /// Returns false only when the magnitude of scale is within tolerance; any other value,
        /// large or small, yields true.
        /// </summary>
        private static bool IsScaleUsable(double scale, double tolerance) {
            if (Math.Abs(scale) <= tolerance)
                return false;
            if (scale < 100) return true;
            var inverse = 1.0 / scale;
            for (int step = 0, maxSteps = 300; step < maxSteps; ++step) {
                if (!(inverse < tolerance)) break;
                inverse *= 2;
                scale *= 0.5;
            }

            if (scale < 100)
                scale = 1;

            return true;
        }

        /// <summary>
        /// A root within 1e-6 of one already listed counts as a duplicate and is dropped, so the
        /// first value seen is kept; the scan is linear in the list size.
        /// </summary>
        private static void AddUnique(double root, List<double> roots) {
            const double epsilon = 1e-06;
            foreach (double existing in roots)
                if (MathUtil.IsBetween(-epsilon, root - existing, epsilon))
                    return;
            roots.Add(root);
        }

        /// <summary>
        /// Matches on Second, the root value, not on the residual held in First.
        /// </summary>
        private static bool ContainsRoot(double root, List<Candidate> candidates) {
            const double epsilon = 1e-06;
            foreach (var candidate in candidates) {
                if (MathUtil.IsBetween(-epsilon, root - candidate.Second, epsilon))
                    return true;
            }
            return false;
        }

        private static void AddUnique(Candidate candidate, List<Candidate> candidates) {
            if (ContainsRoot(candidate.Second, candidates))
                return;
            candidates.Add(candidate);
        }

        /// <summary>
        /// Orders candidates by the absolute residual in First, smallest first.
        /// </summary>
        private static int CompareByResidual(Candidate left, Candidate right) {
            return Math.Abs(left.First) < Math.Abs(right.First) ? -1 : 1;
        }

        /// <summary>
        /// Pairs each root with the polynomial's value there and passes each pair to RefineRoot
        /// with the same coefficients. It merges roots within 1e-6 of an earlier one, then returns
        /// the root values ordered by absolute residual. With the default a3 of 1 and all else
        /// zero, the polynomial is x^3.
        /// </summary>
        private static List<double> SortByResidual(List<double> roots, double a4 = 0, double a3 = 1, double a2 = 0, double a1 = 0, double a0 = 0) {
            var result = new List<double>();
            if (roots.Count == 0)
                return result;
            var candidates = new List<Candidate>();
            for (int index = 0; index < roots.Count; ++index) {
                var candidate = new Candidate(EvaluatePolynomial(roots[index], a4, a3, a2, a1, a0), roots[index]);
                RefineRoot(candidate, a4, a3, a2, a1, a0);
                // The duplicate test uses the candidate's root as it stands after RefineRoot
                // returns.
                AddUnique(candidate, candidates);
            }

            candidates.Sort(CompareByResidual);
            foreach (var sorted in candidates)
                result.Add(sorted.Second);
            return result;
        }

        /// <summary>
        /// Solves x^3 + a2 x^2 + a1 x + a0 = 0. roots must hold at least three entries, and at most
        /// three are written. All-zero coefficients give a mean of zero, so nothing is written.
        /// </summary>
        public static ushort SolveCubic(double[] roots, double a2, double a1, double a0, double tolerance) {
            // Mean absolute coefficient; above 1 it becomes its cube root. Substituting x =
            // scale*y divides a2 by scale, a1 by scale^2 and a0 by scale^3. Example: a2 = a1 = 0
            // and a0 = -8 give a mean of 8/3, a scale of about 1.387 and b0 = -3, so y^3 = 3.
            double scale = (Math.Abs(a2) + Math.Abs(a1) + Math.Abs(a0)) / 3;
            if (scale <= 0) return 0;
            if (scale > 1) {
                scale = Math.Pow(scale, 1.0 / 3);
                if (!IsScaleUsable(scale, tolerance)) return 0;
            }

            double b2 = a2 / scale;
            double b1 = a1 / scale / scale;
            double b0 = a0 / scale / scale / scale;
            double b2Squared = b2 * b2;
            // With y = t - b2/3, p is a third of the depressed cubic's t coefficient and q is half
            // its constant term, so the discriminant is -(p^3 + q^2).
            double p = (-b2Squared / 3 + b1) / 3;
            double q = b2 * b2Squared / 27 - b2 * b1 / 6 + b0 * 0.5;
            double pCubed = p * p * p;
            double discriminant = -(pCubed + q * q);
            double shift = b2 / 3;
            var found = new List<double>();
            double scaledTolerance = tolerance * scale;
            // The tolerance is carried into the rescaled equation and capped at 1.
            if (scaledTolerance > 1) scaledTolerance = 1;
            // A near-zero discriminant means a repeated root, so the roots are t = 2u and t = -u,
            // where u is the real cube root of -q.
            if (Math.Abs(discriminant) <= scaledTolerance) {
                double u = -q;
                u = u < 0 ? -Math.Pow(-u, 1.0 / 3) : Math.Pow(u, 1.0 / 3);
                AddUnique(u * 2 - shift, found);
                AddUnique(-u - shift, found);
            } else if (discriminant < 0) {
                double root = Math.Sqrt(-discriminant);
                double u = root - q;
                double v = -root - q;
                u = u < 0 ? -Math.Pow(-u, 1.0 / 3) : Math.Pow(u, 1.0 / 3);
                v = v < 0 ? -Math.Pow(-v, 1.0 / 3) : Math.Pow(v, 1.0 / 3);
                AddUnique(u + v - shift, found);
            } else {
                // A positive discriminant gives three real roots in trigonometric form, using
                // amplitude 2 sqrt(|p|) and an angle of arccos(-q / sqrt(-p^3)) / 3. Returns early
                // when -p^3 is clearly negative or its root is within tolerance, since the root
                // becomes the divisor.
                double radius = -pCubed;
                if (radius < -scaledTolerance) return 0;
                radius = Math.Sqrt(Math.Abs(radius));
                if (Math.Abs(radius) <= scaledTolerance) return 0;
                double angle = Math.Acos(-q / radius) / 3;
                double amplitude = 2 * Math.Sqrt(Math.Abs(p));
                var trigRoots = new[] {
                    amplitude * Math.Cos(angle) - shift,
                    amplitude * Math.Cos(angle + 2.0943951023931953) - shift,
                    amplitude * Math.Cos(angle - 2.0943951023931953) - shift
                };
                foreach (double trigRoot in trigRoots)
                    AddUnique(trigRoot, found);
            }

            // Sorts using the rescaled coefficients with a leading 1.
            var sortedRoots = SortByResidual(found, 0, 1, b2, b1, b0);
            if (sortedRoots.Count == 0) return 0;
            var count = Math.Min(3, sortedRoots.Count);
            var written = 0;
            for (ushort index = 0; index < count; ++index) {
                double residual = EvaluatePolynomial(sortedRoots[index], 0, 1, b2, b1, b0), originalResidual = EvaluatePolynomial(sortedRoots[index] * scale, 0, 1, a2, a1, a0);
                // A root is dropped only if it fails both tests, in the rescaled and original
                // polynomials. Kept roots are multiplied back by scale.
                if (residual > scaledTolerance && originalResidual > tolerance) continue;
                roots[written++] = sortedRoots[index] * scale;
            }

            return (ushort)written;
        }

        /// <summary>
        /// Solves x^4 + a3 x^3 + a2 x^2 + a1 x + a0 = 0 by Ferrari's method, so roots needs room
        /// for four. Unlike in the cubic, scale always becomes the fourth root of the mean, even
        /// below 1.
        /// </summary>
        public static ushort SolveQuartic(double[] roots, double a3, double a2, double a1, double a0, double tolerance) {
            double scale = (Math.Abs(a3) + Math.Abs(a2) + Math.Abs(a1) + Math.Abs(a0)) * 0.25;
            if (scale <= 0) return 0;
            scale = Math.Pow(scale, 0.25);
            if (!IsScaleUsable(scale, tolerance)) return 0;
            double b3 = a3 / scale;
            double b2 = a2 / scale / scale;
            double b1 = a1 / scale / scale / scale;
            double b0 = a0 / scale / scale / scale / scale;
            // x/scale = t + shift with shift = -b3/4 removes the cubic term, leaving t^4 + p t^2 +
            // q t + r.
            double shift = -b3 * 0.25;
            double b3Squared = b3 * b3;
            double p = -0.375 * b3Squared + b2;
            double q = 0.125 * b3Squared * b3 - 0.5 * b3 * b2 + b1;
            double r = -3.0 / 256 * b3Squared * b3Squared + 0.0625 * b3Squared * b2 - 0.25 * b3 * b1 + b0;
            double scaledTolerance = tolerance * scale;
            if (scaledTolerance > 1) scaledTolerance = 1;
            var found = new List<double>();
            // Resolvent z^3 - (p/2) z^2 - r z + (r p/2 - q^2/8). For a root z the depressed
            // quartic factors into t^2 + m t + (z - n) and t^2 - m t + (z + n), with m = sqrt(2z -
            // p) and n = sqrt(z^2 - r).
            double c2 = -p * 0.5;
            double c1 = -r;
            double c0 = 0.5 * r * p - 0.125 * q * q;
            var resolventRoots = new double[3];
            ushort resolventCount = SolveCubic(resolventRoots, c2, c1, c0, tolerance);
            if (resolventCount == 0) return 0;
            // Resolvent roots that make 2z - p or z^2 - r clearly negative cannot give real m and
            // n, so they are skipped.
            for (int index = 0; index < resolventCount; ++index) {
                double linearSquared = 2 * resolventRoots[index] - p;
                if (linearSquared < -scaledTolerance) continue;
                double constantSquared = MathUtil.Square(resolventRoots[index]) - r;
                if (constantSquared < -scaledTolerance) continue;
                double linear = Math.Sqrt(Math.Abs(linearSquared));
                var linearTerms = new[] { linear, -linear };
                // n's sign follows q so that multiplying the two quadratics reproduces the q t
                // term.
                double constant = q < -tolerance ? Math.Sqrt(Math.Abs(constantSquared)) : -Math.Sqrt(Math.Abs(constantSquared));
                var constantTerms = new[] { resolventRoots[index] + constant, resolventRoots[index] - constant };
                // Solves each quadratic t^2 + L t + C as (-L plus or minus sqrt(L^2 - 4C))/2 and
                // then shifts back. Several resolvent roots can yield the same quartic roots, and
                // these are merged.
                for (int sign = 0; sign < 2; ++sign) {
                    double quadraticDiscriminant = MathUtil.Square(linearTerms[sign]) - 4 * constantTerms[sign];
                    if (quadraticDiscriminant < -scaledTolerance) continue;
                    quadraticDiscriminant = Math.Sqrt(Math.Abs(quadraticDiscriminant));
                    AddUnique((quadraticDiscriminant - linearTerms[sign]) * 0.5 + shift, found);
                    AddUnique(shift - 0.5 * (linearTerms[sign] + quadraticDiscriminant), found);
                }
            }

            if (found.Count == 0) return 0;
            var sortedRoots = SortByResidual(found, 1, b3, b2, b1, b0);
            if (sortedRoots.Count == 0) return 0;
            var candidates = new List<Candidate>();
            foreach (double root in sortedRoots) {
                double residual = Math.Abs(EvaluatePolynomial(root, 1, b3, b2, b1, b0));
                double scaledRoot = root * scale;
                double originalResidual = Math.Abs(EvaluatePolynomial(scaledRoot, 1, a3, a2, a1, a0));
                if (residual > scaledTolerance && originalResidual > tolerance) continue;
                // The sort key is the smaller of the two absolute residuals, and the stored root
                // is already unscaled.
                candidates.Add(new Candidate(residual < originalResidual ? residual : originalResidual, scaledRoot));
            }

            if (candidates.Count == 0) return 0;
            candidates.Sort((left, right) => left.First.CompareTo(right.First));
            int count = Math.Min(4, candidates.Count);
            for (int index = 0; index < count; ++index)
                roots[index] = candidates[index].Second;
            return (ushort)count;
        }

        /// <summary>
        /// Mutable holder for two values, exposed as properties over the fields.
        /// </summary>
        private class Pair<T0, T1> {
            protected internal T0 FirstValue;

            protected internal T1 SecondValue;

            public T0 First {
                get { return FirstValue; }
                set { FirstValue = value; }
            }

            public T1 Second {
                get { return SecondValue; }
                set { SecondValue = value; }
            }

            public Pair(T0 first, T1 second) {
                FirstValue = first;
                SecondValue = second;
            }
        }

        /// <summary>
        /// First holds the polynomial's value at the root, Second the root itself.
        /// </summary>
        private class Candidate : Pair<double, double> {
            public Candidate(double residual = 0, double value = 0) : base(residual, value) {
                FirstValue = residual;
                SecondValue = value;
            }
        }
    }
}
