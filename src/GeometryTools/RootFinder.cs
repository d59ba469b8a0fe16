/*
 * Finds the complex roots of a polynomial whose coefficients are given highest power first.
 * FindRoots strips zero roots and scales the coefficients. For each remaining root it runs a
 * three-stage shifted iteration (NoShift, FixedShift, VariableShift) on an auxiliary polynomial H,
 * then divides that root out, and finally solves the last linear factor directly. All working
 * arrays, plus the current shift s, correction t and value P(s), live in static fields that each
 * method leaves for the next, so calls must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using Resources;

namespace GeometryTools {
	internal static class RootFinder {
		/// <summary>
		/// shift holds the current point s, correction holds the step t = −P(s)/H(s) from
		/// CalculateT, and value holds P(s) from the latest evaluation of the coefficients.
		/// </summary>
		private static double shiftReal = 0;
		private static double shiftImaginary = 0;
		private static double correctionReal = 0;
		private static double correctionImaginary = 0;
		private static double valueReal = 0;
		private static double valueImaginary = 0;
		private static double addError = 0;
		private static double multiplyError = 0;
		private static double eta = 0;
		private static double infinity = 0;
		/// <summary>
		/// Degree of the current deflated polynomial; every helper sizes its loops from it.
		/// </summary>
		private static int degree = 0;
		private static double epsilonValue = 2.22044604925031E-16;
		private static double largestValue = 1.79769313486232E+307;
		private static double smallestValue = 2.2250738585072E-308;
		private static double baseRadix = 2;
		private static int maxDegree = 100;
		/// <summary>
		/// The current scaled, deflated polynomial P, highest power first; the h arrays hold H, one
		/// degree lower.
		/// </summary>
		private static double[] coefficientsReal = new double[maxDegree + 2];
		private static double[] coefficientsImaginary = new double[maxDegree + 2];
		private static double[] hReal = new double[maxDegree + 2];
		private static double[] hImaginary = new double[maxDegree + 2];
		/// <summary>
		/// Horner partial sums of P at s: entries 0..degree−1 are the quotient P/(z − s) and entry
		/// degree is P(s). The hQuotient arrays hold the same for H.
		/// </summary>
		private static double[] quotientReal = new double[maxDegree + 2];
		private static double[] quotientImaginary = new double[maxDegree + 2];
		private static double[] hQuotientReal = new double[maxDegree + 2];
		private static double[] hQuotientImaginary = new double[maxDegree + 2];
		/// <summary>
		/// Moduli for ScaleFactor and CauchyLowerBound, and FixedShift's saved copy of H.
		/// </summary>
		private static double[] savedReal = new double[maxDegree + 2];
		private static double[] savedImaginary = new double[maxDegree + 2];

		/// <summary>
		/// Returns one root per degree: zero roots first, then roots in the order found, with the
		/// linear factor's root last. If 18 shift tries find no root, only the roots found so far
		/// come back, so callers must check the count. Empty input or a zero leading coefficient
		/// throws.
		/// </summary>
		public static List<Complex> FindRoots(params Complex[] Input) {
			List<Complex> roots = new List<Complex>();
			int rootIndex = 0;
			int converged = 0;
			double rotationX = 0;
			double rotationY = 0;
			double rotationCos = 0;
			double rotationSin = 0;
			double smallNumber = 0;
			double baseValue = 0;
			double rootReal = 0;
			double rootImaginary = 0;
			double scale = 0;

			int polynomialDegree = Input.Length - 1;
			if (polynomialDegree > maxDegree) {
				throw new Exception(Formatter.Text0());
			}

			double[] inputReal = new double[polynomialDegree + 2], inputImaginary = new double[polynomialDegree + 2], rootsReal = new double[polynomialDegree + 2], rootsImaginary = new double[polynomialDegree + 2];
			for (int index = 0; index <= Input.Length - 1; index += 1) {
				inputReal[index] = Input[index].Real;
				inputImaginary[index] = Input[index].Imaginary;
			}

			GetMachineConstants(ref eta, ref infinity, ref smallNumber, ref baseValue);
			addError = eta;
			multiplyError = 2 * Math.Sqrt(2) * eta;
			rotationX = 0.70710678;
			rotationY = 0 - rotationX;
			rotationCos = -0.060756474;
			rotationSin = -0.99756405;
			degree = polynomialDegree;
			if (inputReal[0] == 0 & inputImaginary[0] == 0) {
				throw new Exception(Formatter.Text1());
			}

			// Each zero trailing coefficient is a root at 0, so it is recorded and the degree is
			// lowered.
			while (inputReal[degree] == 0 & inputImaginary[degree] == 0) {
				rootIndex = polynomialDegree - degree;
				rootsReal[rootIndex] = 0;
				rootsImaginary[rootIndex] = 0;
				degree--;
			}

			for (int index = 0; index <= degree; index += 1) {
				coefficientsReal[index] = inputReal[index];
				coefficientsImaginary[index] = inputImaginary[index];
				savedReal[index] = Modulus(coefficientsReal[index], coefficientsImaginary[index]);
			}

			// Scaling every coefficient by one factor leaves the roots unchanged while keeping the
			// moduli away from overflow and underflow.
			scale = ScaleFactor(degree, savedReal, eta, infinity, smallNumber, baseValue);
			if (scale != 1) {
				for (int index = 0; index <= degree; index += 1) {
					coefficientsReal[index] *= scale;
					coefficientsImaginary[index] *= scale;
				}
			}

			while (degree > 1) {
				for (int index = 0; index <= degree; index += 1) {
					savedReal[index] = Modulus(coefficientsReal[index], coefficientsImaginary[index]);
				}

				// scale now becomes a lower bound on the moduli of the remaining roots, and it
				// serves as the radius of the shifts.
				CauchyLowerBound(degree, savedReal, savedImaginary, ref scale);
				bool found = false;
				// Two rounds, each of 5 no-shift steps followed by up to 9 fixed-shift tries of
				// 10, 20, … 90 steps.
				for (int attempt = 1; attempt <= 2 && !found; attempt += 1) {
					NoShift(5);
					for (int shift = 1; shift <= 9; shift += 1) {
						// Turns the shift direction by the fixed rotation before each try, so
						// every retry probes a new point on the circle of radius scale.
						double rotated = rotationCos * rotationX - rotationSin * rotationY;
						rotationY = rotationSin * rotationX + rotationCos * rotationY;
						rotationX = rotated;
						shiftReal = scale * rotationX;
						shiftImaginary = scale * rotationY;
						FixedShift(10 * shift, ref rootReal, ref rootImaginary, ref converged);
						if (converged == 1) {
							found = true;
							break;
						}
					}
				}

				if (!found) {
					polynomialDegree -= degree;
					for (int index = 0; index <= polynomialDegree - 1; index += 1) {
						roots.Add(new Complex(rootsReal[index], rootsImaginary[index]));
					}

					return roots;
				}

				rootIndex = polynomialDegree - degree;
				rootsReal[rootIndex] = rootReal;
				rootsImaginary[rootIndex] = rootImaginary;
				degree--;
				// Deflation: the quotient left by the last evaluation at the accepted root becomes
				// the new polynomial.
				for (int index = 0; index <= degree; index += 1) {
					coefficientsReal[index] = quotientReal[index];
					coefficientsImaginary[index] = quotientImaginary[index];
				}
			}

			// The linear factor c0·z + c1 has root −c1/c0.
			ComplexDivide(0 - coefficientsReal[1], 0 - coefficientsImaginary[1], coefficientsReal[0], coefficientsImaginary[0], ref rootsReal[polynomialDegree - 1], ref rootsImaginary[polynomialDegree - 1]);
			for (int index = 0; index <= polynomialDegree - 1; index += 1) {
				roots.Add(new Complex(rootsReal[index], rootsImaginary[index]));
			}

			return roots;
		}

		/// <summary>
		/// Starts H as P′/n, with h[i] = (n − i)·c[i]/n, then runs steps updates at shift 0. If
		/// |H(0)| exceeds 10·eta times |c[n−1]|, H becomes (P(z) + t·H(z))/z with t = −P(0)/H(0).
		/// Otherwise H is divided by z: its coefficients shift down and 0 goes in front.
		/// </summary>
		private static void NoShift(int steps) {
			double factor = 0;
			double termReal = 0;
			double termImaginary = 0;
			int index = 0;
			int count = 0;
			int lastIndex = 0;
			count = degree;
			lastIndex = count - 1;
			for (int position = 0; position <= count; position += 1) {
				factor = degree - position;
				hReal[position] = factor * coefficientsReal[position] / count;
				hImaginary[position] = factor * coefficientsImaginary[position] / count;
			}

			for (int step = 1; step <= steps; step += 1) {
				if (Modulus(hReal[count - 1], hImaginary[count - 1]) > eta * 10 * Modulus(coefficientsReal[count - 1], coefficientsImaginary[count - 1])) {
					ComplexDivide(0 - coefficientsReal[degree], 0 - coefficientsImaginary[degree], hReal[count - 1], hImaginary[count - 1], ref correctionReal, ref correctionImaginary);
					// Runs downward so each h[index − 1] is read before it is overwritten.
					for (int position = 0; position <= lastIndex - 1; position += 1) {
						index = degree - position - 1;
						termReal = hReal[index - 1];
						termImaginary = hImaginary[index - 1];
						hReal[index] = correctionReal * termReal - correctionImaginary * termImaginary + coefficientsReal[index];
						hImaginary[index] = correctionReal * termImaginary + correctionImaginary * termReal + coefficientsImaginary[index];
					}

					hReal[0] = coefficientsReal[0];
					hImaginary[0] = coefficientsImaginary[0];
				} else {
					for (int position = 0; position <= lastIndex - 1; position += 1) {
						index = degree - position - 1;
						hReal[index] = hReal[index - 1];
						hImaginary[index] = hImaginary[index - 1];
					}

					hReal[0] = 0;
					hImaginary[0] = 0;
				}
			}
		}

		/// <summary>
		/// Holds s fixed and iterates H, using z = s + t as the estimate. Once t moves by less than
		/// half of |z| on two successive steps, it saves H and s and tries VariableShift. If that
		/// fails, it restores H and s, recomputes P(s) and t, and stops testing. When the steps run
		/// out, a final VariableShift decides converged.
		/// </summary>
		private static void FixedShift(int steps, ref double zReal, ref double zImaginary, ref int converged) {
			int count = 0;
			int testing = 0;
			int passed = 0;
			int flag = 0;
			double oldReal = 0;
			double oldImaginary = 0;
			double savedShiftReal = 0;
			double savedShiftImaginary = 0;
			count = degree;
			EvaluatePolynomial(degree, shiftReal, shiftImaginary, coefficientsReal, coefficientsImaginary, quotientReal, quotientImaginary, ref valueReal, ref valueImaginary);
			testing = 1;
			passed = 0;
			CalculateT(flag);
			for (int step = 1; step <= steps; step += 1) {
				oldReal = correctionReal;
				oldImaginary = correctionImaginary;
				NextH(flag);
				CalculateT(flag);
				zReal = shiftReal + correctionReal;
				zImaginary = shiftImaginary + correctionImaginary;
				if (flag != 1 && testing == 1 && step != 12) {
					if (Modulus(correctionReal - oldReal, correctionImaginary - oldImaginary) < 0.5 * Modulus(zReal, zImaginary)) {
						if (passed == 1) {
							for (int index = 0; index <= count - 1; index += 1) {
								savedReal[index] = hReal[index];
								savedImaginary[index] = hImaginary[index];
							}

							savedShiftReal = shiftReal;
							savedShiftImaginary = shiftImaginary;
							VariableShift(10, ref zReal, ref zImaginary, ref converged);
							if (converged == 1)
								return;
							testing = 0;
							for (int index = 0; index <= count - 1; index += 1) {
								hReal[index] = savedReal[index];
								hImaginary[index] = savedImaginary[index];
							}

							shiftReal = savedShiftReal;
							shiftImaginary = savedShiftImaginary;
							EvaluatePolynomial(degree, shiftReal, shiftImaginary, coefficientsReal, coefficientsImaginary, quotientReal, quotientImaginary, ref valueReal, ref valueImaginary);
							CalculateT(flag);
						} else {
							passed = 1;
						}
					}
				} else {
					passed = 0;
				}
			}

			VariableShift(10, ref zReal, ref zImaginary, ref converged);
		}

		/// <summary>
		/// Moves s itself. Each iteration evaluates P at s and accepts s as a root when |P(s)| is
		/// within 20 times ErrorBound's rounding bound; otherwise it updates H and steps s by t. It
		/// fails, leaving converged at 0, after maxIterations or when |P(s)| grows more than
		/// tenfold.
		/// </summary>
		private static void VariableShift(int maxIterations, ref double zReal, ref double zImaginary, ref int converged) {
			int stepped = 0;
			int flag = 0;
			double valueModulus = 0;
			double shiftModulus = 0;
			double previousModulus = 0;
			double relativeStep = 0;
			double root = 0;
			double step = 0;
			converged = 0;
			stepped = 0;
			shiftReal = zReal;
			shiftImaginary = zImaginary;
			for (int iteration = 1; iteration <= maxIterations; iteration += 1) {
				EvaluatePolynomial(degree, shiftReal, shiftImaginary, coefficientsReal, coefficientsImaginary, quotientReal, quotientImaginary, ref valueReal, ref valueImaginary);
				valueModulus = Modulus(valueReal, valueImaginary);
				shiftModulus = Modulus(shiftReal, shiftImaginary);
				if (valueModulus <= 20 * ErrorBound(degree, quotientReal, quotientImaginary, shiftModulus, valueModulus, addError, multiplyError)) {
					converged = 1;
					zReal = shiftReal;
					zImaginary = shiftImaginary;
					return;
				}

				// When |P(s)| stops falling while the relative step is under 0.05, s is multiplied
				// once by (1 + r) + i·r, with r = √step and step at least eta. H then gets 5
				// updates, and the previous value becomes infinity so the next check cannot stop
				// the loop.
				if (iteration != 1 && stepped != 1 && !(valueModulus < previousModulus) && !(relativeStep >= 0.05)) {
					step = relativeStep;
					stepped = 1;
					if (relativeStep < eta)
						step = eta;
					root = Math.Sqrt(step);
					double rotated = shiftReal * (1 + root) - shiftImaginary * root;
					shiftImaginary = shiftReal * root + shiftImaginary * (1 + root);
					shiftReal = rotated;
					EvaluatePolynomial(degree, shiftReal, shiftImaginary, coefficientsReal, coefficientsImaginary, quotientReal, quotientImaginary, ref valueReal, ref valueImaginary);
					for (int index = 1; index <= 5; index += 1) {
						CalculateT(flag);
						NextH(flag);
					}

					previousModulus = infinity;
				} else {
					if (iteration != 1 && valueModulus * 0.1 > previousModulus)
						break;
					previousModulus = valueModulus;
				}

				CalculateT(flag);
				NextH(flag);
				CalculateT(flag);
				if (flag != 1) {
					relativeStep = Modulus(correctionReal, correctionImaginary) / Modulus(shiftReal, shiftImaginary);
					shiftReal += correctionReal;
					shiftImaginary += correctionImaginary;
				}
			}
		}

		/// <summary>
		/// Evaluates H at s into hQuotient and sets t = −P(s)/H(s), using the P value from the
		/// latest EvaluatePolynomial call. It sets t = 0 when |H(s)| is at most 10·addError times
		/// |h[n−1]|. P must therefore already be evaluated at the current s.
		/// </summary>
		private static void CalculateT(int flag) {
			int count = 0;
			double hValueReal = 0;
			double hValueImaginary = 0;
			count = degree;
			EvaluatePolynomial(count - 1, shiftReal, shiftImaginary, hReal, hImaginary, hQuotientReal, hQuotientImaginary, ref hValueReal, ref hValueImaginary);
			if (Modulus(hValueReal, hValueImaginary) <= addError * 10 * Modulus(hReal[count - 1], hImaginary[count - 1])) {
				flag = 1;
			} else {
				flag = 0;
			}

			if (flag != 1) {
				ComplexDivide(0 - valueReal, 0 - valueImaginary, hValueReal, hValueImaginary, ref correctionReal, ref correctionImaginary);
			} else {
				correctionReal = 0;
				correctionImaginary = 0;
			}
		}

		/// <summary>
		/// Builds the next H as (P(z) + t·H(z))/(z − s), whose remainders cancel because t =
		/// −P(s)/H(s); this equals the P quotient plus t times the H quotient placed one position
		/// lower. Both quotients must come from the same s, so CalculateT runs first.
		/// </summary>
		private static void NextH(int flag) {
			int count = 0;
			double termReal = 0;
			double termImaginary = 0;
			count = degree;
			if (flag != 1) {
				for (int index = 1; index <= count - 1; index += 1) {
					termReal = hQuotientReal[index - 1];
					termImaginary = hQuotientImaginary[index - 1];
					hReal[index] = correctionReal * termReal - correctionImaginary * termImaginary + quotientReal[index];
					hImaginary[index] = correctionReal * termImaginary + correctionImaginary * termReal + quotientImaginary[index];
				}

				hReal[0] = quotientReal[0];
				hImaginary[0] = quotientImaginary[0];
			} else {
				for (int index = 1; index <= count - 1; index += 1) {
					hReal[index] = hQuotientReal[index - 1];
					hImaginary[index] = hQuotientImaginary[index - 1];
				}

				hReal[0] = 0;
				hImaginary[0] = 0;
			}
		}

		/// <summary>
		/// Horner evaluation that keeps each partial sum. For z² − 3z + 2 at 1 the partials are 1,
		/// −2 and 0, so the value is 0 and the quotient is z − 2.
		/// </summary>
		private static void EvaluatePolynomial(int count, double pointReal, double pointImaginary, double[] polynomialReal, double[] polynomialImaginary, double[] partialReal, double[] partialImaginary, ref double resultReal, ref double resultImaginary) {
			partialReal[0] = polynomialReal[0];
			partialImaginary[0] = polynomialImaginary[0];
			resultReal = partialReal[0];
			resultImaginary = partialImaginary[0];
			for (int index = 1; index <= count; index += 1) {
				double next = resultReal * pointReal - resultImaginary * pointImaginary + polynomialReal[index];
				resultImaginary = resultReal * pointImaginary + resultImaginary * pointReal + polynomialImaginary[index];
				resultReal = next;
				partialReal[index] = resultReal;
				partialImaginary[index] = resultImaginary;
			}
		}

		/// <summary>
		/// Rounding-error bound for that evaluation, accumulating the partial-sum moduli with
		/// powers of |s|, weighted by the addition and multiplication errors.
		/// </summary>
		private static double ErrorBound(int count, double[] partialReal, double[] partialImaginary, double pointModulus, double valueModulus, double additionError, double multiplicationError) {
			double bound = 0;
			bound = Modulus(partialReal[0], partialImaginary[0]) * multiplicationError / (additionError + multiplicationError);
			for (int index = 0; index <= count; index += 1) {
				bound = bound * pointModulus + Modulus(partialReal[index], partialImaginary[index]);
			}

			return bound * (additionError + multiplicationError) - valueModulus * multiplicationError;
		}

		/// <summary>
		/// Finds the positive root of |c0|zⁿ + … + |c(n−1)|z − |cn|, which is a lower bound on
		/// every root's modulus. From an initial estimate it shrinks by tenths while the polynomial
		/// stays positive at a tenth of the estimate. It then takes Newton steps until the
		/// correction is under 0.5% of the estimate.
		/// </summary>
		private static void CauchyLowerBound(int count, double[] moduli, double[] work, ref double bound) {
			int lastIndex = 0;
			double estimate = 0;
			double trial = 0;
			double value = 0;
			double correction = 0;
			double derivative = 0;

			// Negates in place; FindRoots refills the moduli before every call.
			moduli[count] = 0 - moduli[count];
			lastIndex = count;
			estimate = Math.Exp(Math.Log(0 - moduli[count]) - Math.Log(moduli[0])) / lastIndex;
			if (moduli[lastIndex - 1] != 0) {
				trial = (0 - moduli[count]) / moduli[lastIndex - 1];
				if (trial < estimate) {estimate = trial;}
			}

			while (true) {
				trial = estimate * 0.1;
				value = moduli[0];
				for (int index = 1; index <= count; index += 1) {
					value = value * trial + moduli[index];
				}

				if (value <= 0) {break;}
				estimate = trial;
			}

			correction = estimate;

			while (Math.Abs(correction / estimate) > 0.005) {
				work[0] = moduli[0];
				for (int index = 1; index <= count; index += 1) {
					work[index] = work[index - 1] * estimate + moduli[index];
				}

				value = work[count];
				derivative = work[0];
				for (int index = 1; index <= lastIndex - 1; index += 1) {
					derivative = derivative * estimate + work[index];
				}

				correction = value / derivative;
				estimate -= correction;
			}

			bound = estimate;
		}

		/// <summary>
		/// Returns 1 when every non-zero modulus lies between smallest/epsilon and √largest.
		/// Otherwise a factor taken from the extreme moduli is rounded to an integer power of
		/// radix, so scaling changes only exponents and, barring overflow or underflow, adds no
		/// rounding.
		/// </summary>
		private static double ScaleFactor(int count, double[] moduli, double epsilon, double largest, double smallest, double radix) {
			int exponent = 0;
			double high = 0;
			double low = 0;
			double maximum = 0;
			double minimum = 0;
			double value = 0;
			double factor = 0;
			double scale = 0;
			high = Math.Sqrt(largest);
			low = smallest / epsilon;
			maximum = 0;
			minimum = largest;
			for (int index = 0; index <= count; index += 1) {
				value = moduli[index];
				if (value > maximum) {maximum = value;}
				if (value != 0 && value < minimum) {minimum = value;}
			}

			scale = 1;
			if (minimum < low || maximum > high) {
				value = low / minimum;
				if (value <= 1) {
					// 1/√(max·min) moves the geometric mean of the extreme moduli to 1.
					factor = 1 / (Math.Sqrt(maximum) * Math.Sqrt(minimum));
				} else {
					factor = value;
					if (largest / factor > maximum) {factor = 1;}
				}

				exponent = Convert.ToInt32(Math.Log(factor) / Math.Log(radix) + 0.5);
				scale = Math.Pow(radix, exponent);
			}

			return scale;
		}

		/// <summary>
		/// Divides through by the larger denominator part, so the ratio stays at most 1 in
		/// magnitude and the products avoid overflow. A zero denominator gives the largest value in
		/// both parts.
		/// </summary>
		private static void ComplexDivide(double numeratorReal, double numeratorImaginary, double denominatorReal, double denominatorImaginary, ref double resultReal, ref double resultImaginary) {
			double ratio = 0;
			double divisor = 0;
			double smallValue = 0;
			double largeValue = 0;
			if (denominatorReal == 0 && denominatorImaginary == 0) {
				GetMachineConstants(ref smallValue, ref largeValue, ref smallValue, ref smallValue);
				resultReal = largeValue;
				resultImaginary = largeValue;
			} else {
				if (Math.Abs(denominatorReal) < Math.Abs(denominatorImaginary)) {
					ratio = denominatorReal / denominatorImaginary;
					divisor = denominatorImaginary + ratio * denominatorReal;
					resultReal = (numeratorReal * ratio + numeratorImaginary) / divisor;
					resultImaginary = (numeratorImaginary * ratio - numeratorReal) / divisor;
				} else {
					ratio = denominatorImaginary / denominatorReal;
					divisor = denominatorReal + ratio * denominatorImaginary;
					resultReal = (numeratorReal + numeratorImaginary * ratio) / divisor;
					resultImaginary = (numeratorImaginary - numeratorReal * ratio) / divisor;
				}
			}
		}

		/// <summary>
		/// Computes √(a² + b²) with the larger part factored out so squaring cannot overflow. Equal
		/// parts give |a|·√2, which is 0 for 0 + 0i.
		/// </summary>
		private static double Modulus(double real, double imaginary) {
			double absReal = 0;
			double absImaginary = 0;
			double result = 0;

			absReal = Math.Abs(real);
			absImaginary = Math.Abs(imaginary);
			if (absReal < absImaginary) {
				result = absImaginary * Math.Sqrt(1 + Math.Pow(absReal / absImaginary, 2));
			} else if (absReal > absImaginary) {
				result = absReal * Math.Sqrt(1 + Math.Pow(absImaginary / absReal, 2));
			} else {
				result = absReal * Math.Sqrt(2);
			}

			return result;
		}

		private static void GetMachineConstants(ref double epsilon, ref double largest, ref double smallest, ref double radix) {
			radix = baseRadix;
			epsilon = epsilonValue;
			largest = largestValue;
			smallest = smallestValue;
		}
	}
}
