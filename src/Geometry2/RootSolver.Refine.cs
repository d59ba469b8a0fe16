using System;

namespace Geometry2 {
    public partial struct RootSolver {
        /// <summary>
        /// Polishes a raw root by Newton steps on a4·x⁴ + a3·x³ + a2·x² + a1·x + a0, keeping a step only
        /// while it lowers the absolute residual; the candidate ends with the best value and its residual.
        /// </summary>
        private static void RefineRoot(Candidate candidate, double a4, double a3, double a2, double a1, double a0) {
            for (int step = 0; step < 20 && candidate.First != 0; ++step) {
                double x = candidate.Second;
                double derivative = 4 * a4 * x * x * x + 3 * a3 * x * x + 2 * a2 * x + a1;
                if (derivative == 0)
                    return;
                double next = x - candidate.First / derivative;
                double residual = EvaluatePolynomial(next, a4, a3, a2, a1, a0);
                if (!(Math.Abs(residual) < Math.Abs(candidate.First)))
                    return;
                candidate.Second = next;
                candidate.First = residual;
            }
        }
    }
}
