/*
 * Finds all complex roots of a real polynomial whose coefficients are given from the highest
 * degree down. FindRoots strips zero roots first. It then scales the coefficients by a power of
 * two, bounds the smallest root modulus, builds a shift polynomial K from the derivative, and
 * calls FixedShift with a complex shift that rotates on each attempt. FixedShift drives
 * QuadraticIteration or RealIteration to pull out one real root or a quadratic factor, after which
 * FindRoots deflates the polynomial and repeats. QuadraticDivide, CalculateScalars, NextPolynomial
 * and NewEstimate share quotient arrays and scalars passed between them by ref, and degrees one
 * and two are finished with direct formulas.
 */
using System;
using System.Collections.Generic;
using System.Numerics;

namespace Geometry
{
	internal static class PolynomialRootSolver
	{
		/// <summary>
		/// Machine epsilon of double (2^-52); Huge and Tiny sit near the largest and the smallest
		/// normal double and bound the scaling step.
		/// </summary>
		private static double Epsilon = 2.22044604925031e-16;

		private static double Huge = 1.79769313486232e+307;

		private static double Tiny = 2.2250738585072e-308;

		/// <summary>
		/// Highest degree accepted; the work arrays in FindRoots and FixedShift are sized from it,
		/// 102 entries each.
		/// </summary>
		private static int MaxDegree = 100;

		/// <summary>
		/// Input[0] is the leading coefficient and must be nonzero; an empty array fails on that
		/// index. The result holds Input.Length - 1 roots, with real roots given a zero imaginary
		/// part, and the method throws when the degree exceeds MaxDegree or when 20 shift attempts
		/// all fail.
		/// </summary>
		public static List<Complex> FindRoots(params double[] Input)
		{
			List<Complex> list = new List<Complex>();
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			int num4 = 0;
			int num5 = 0;
			int num6 = 0;
			int num7 = 0;
			int num8 = MaxDegree + 1;
			int num9 = Input.Length - 1;
			double[] array = new double[num8 + 1];
			double[] array2 = new double[num8 + 1];
			double[] array3 = new double[num8 + 1];
			double[] array4 = new double[num8 + 1];
			double[] array5 = new double[num8 + 1];
			double[] array6 = new double[num8 + 1];
			double[] array7 = new double[num8 + 1];
			double[] array8 = new double[MaxDegree + 1];
			double num10 = 0.0;
			double num11 = 0.0;
			double num12 = 0.0;
			double num13 = 0.0;
			double num14 = 0.0;
			double num15 = 0.0;
			double num16 = 0.0;
			double num17 = 0.0;
			double num18 = 0.0;
			double num19 = 0.0;
			double num20 = 0.0;
			double num21 = 0.0;
			double num22 = 0.0;
			double num23 = 0.0;
			double num24 = 0.0;
			double num25 = 0.0;
			double num26 = 0.0;
			double num27 = 0.0;
			double num28 = 0.0;
			double num29 = 0.0;
			double num30 = 0.0;
			double num31 = 0.0;
			double num32 = 0.0;
			// Degrees to radians. The shift direction starts at 45° in (num38, num39) and turns by
			// 94° per attempt through num36 and num37.
			double num33 = 0.017453292519943278;
			double num34 = Math.Log(2.0);
			double num35 = Tiny / Epsilon;
			double num36 = Math.Cos(94.0 * num33);
			double num37 = Math.Sin(94.0 * num33);
			if (num9 > MaxDegree)
			{
				throw new Exception(Resources.Formatter.Text0());
			}
			if (Input[0] == 0.0)
			{
				throw new Exception(Resources.Formatter.Text1());
			}
			for (int i = 0; i <= Input.Length - 1; i++)
			{
				array[i] = Input[i];
			}
			num3 = num9;
			double num38 = Math.Sqrt(0.5);
			double num39 = 0.0 - num38;
			num = 0;
			// Each zero constant term is a root at 0. It is recorded at the front of the root
			// arrays and the degree drops by one; for example, x³ - x² yields two such roots and
			// leaves x - 1.
			while (array[num3] == 0.0)
			{
				array7[num] = 0.0;
				array8[num] = 0.0;
				num3--;
				num++;
			}
			num5 = num3 + 1;
			for (int j = 0; j <= num5 - 1; j++)
			{
				array3[j] = array[j];
			}
			while (num3 >= 1)
			{
				// Degree one or two is solved directly into the last root slots, which ends the
				// loop.
				if (num3 <= 2)
				{
					if (num3 < 2)
					{
						array7[num9 - 1] = 0.0 - array3[1] / array3[0];
						array8[num9 - 1] = 0.0;
						break;
					}
					SolveQuadratic(array3[0], array3[1], array3[2], ref array7[num9 - 2], ref array8[num9 - 2], ref array7[num9 - 1], ref array8[num9 - 1]);
					break;
				}
				// num17 is the largest coefficient modulus and num18 the smallest nonzero one. The
				// scale factor is rounded to a power of two, so multiplying every coefficient by
				// it changes no root and adds no rounding error.
				num17 = 0.0;
				num18 = Huge;
				for (int k = 0; k <= num5 - 1; k++)
				{
					num19 = Math.Abs(array3[k]);
					if (num19 > num17)
					{
						num17 = num19;
					}
					if (num19 != 0.0 && num19 < num18)
					{
						num18 = num19;
					}
				}
				num31 = num35 / num18;
				if ((num31 <= 1.0 && num17 >= 10.0) || (num31 > 1.0 && Huge / num31 >= num17))
				{
					if (num31 == 0.0)
					{
						num31 = Tiny;
					}
					num2 = Convert.ToInt32(Math.Log(num31) / num34 + 0.5);
					num30 = Math.Pow(2.0, num2);
					if (num30 != 1.0)
					{
						for (int l = 0; l <= num5; l++)
						{
							array3[l] *= num30;
						}
					}
				}
				// array4 holds the coefficient moduli with the constant term negated. Its single
				// positive root is a lower bound on the moduli of all roots of P.
				for (int m = 0; m <= num5 - 1; m++)
				{
					array4[m] = Math.Abs(array3[m]);
				}
				array4[num3] = 0.0 - array4[num3];
				num4 = num3 - 1;
				// The first guess is (|a_n|/|a_0|)^(1/n), lowered to |a_n|/|a_{n-1}| when that is
				// smaller. It is then cut tenfold until the value at the smaller point is no
				// longer positive, which leaves num19 above the root.
				num19 = Math.Exp((Math.Log(0.0 - array4[num3]) - Math.Log(array4[0])) / Convert.ToDouble(num3));
				if (array4[num4] != 0.0)
				{
					num20 = (0.0 - array4[num3]) / array4[num4];
					if (num20 < num19)
					{
						num19 = num20;
					}
				}
				num20 = num19;
				do
				{
					num19 = num20;
					num20 = 0.1 * num19;
					num14 = array4[0];
					for (int n = 1; n <= num5 - 1; n++)
					{
						num14 = num14 * num20 + array4[n];
					}
				}
				while (num14 > 0.0);
				num13 = num19;
				// Newton steps with Horner evaluation of the value (num14) and the derivative
				// (num12), stopping once a step is within 0.5% of the estimate; num11 becomes the
				// shift modulus.
				do
				{
					num12 = array4[0];
					num14 = array4[0];
					for (int num40 = 1; num40 <= num3 - 1; num40++)
					{
						num14 = num19 * num14 + array4[num40];
						num12 = num19 * num12 + num14;
					}
					num14 = num19 * num14 + array4[num3];
					num13 = num14 / num12;
					num19 -= num13;
				}
				while (Math.Abs(num13 / num19) > 0.005);
				num11 = num19;
				// K starts as the derivative divided by the degree, so entry i is (n-i)·a_i/n and
				// its leading entry equals P's.
				for (int num40 = 1; num40 <= num3 - 1; num40++)
				{
					array2[num40] = Convert.ToDouble(num3 - num40) * array3[num40] / Convert.ToDouble(num3);
				}
				array2[0] = array3[0];
				num32 = array3[num3];
				num28 = array3[num4];
				num7 = ((array2[num4] == 0.0) ? 1 : 0);
				// Five unshifted K steps. When K's constant term is negligible (num7), K moves
				// down one place behind a zero; otherwise each entry is rebuilt from P and the
				// previous entry, scaled by -P(0)/K(0).
				for (int num40 = 0; num40 <= 4; num40++)
				{
					num29 = array2[num4];
					if (num7 == 1)
					{
						for (int num41 = 0; num41 <= num4 - 1; num41++)
						{
							num = num4 - num41;
							array2[num] = array2[num - 1];
						}
						array2[0] = 0.0;
						num7 = ((array2[num4] == 0.0) ? 1 : 0);
						continue;
					}
					num24 = (0.0 - num32) / num29;
					for (int num42 = 0; num42 <= num4 - 1; num42++)
					{
						num = num4 - num42;
						array2[num] = num24 * array2[num - 1] + array3[num];
					}
					array2[0] = array3[0];
					num7 = ((Math.Abs(array2[num4]) <= Math.Abs(num28) * Epsilon * 10.0) ? 1 : 0);
				}
				// A copy of K lets every failed shift attempt restart from the same polynomial.
				for (int num40 = 0; num40 <= num3 - 1; num40++)
				{
					array6[num40] = array2[num40];
				}
				for (int num40 = 1; num40 <= 20; num40++)
				{
					// Turns the unit vector (num38, num39) by 94°. The shift has real part
					// num11·num38, and the divisor quadratic is x² + num30·x + num11.
					double num43 = 0.0 - num37 * num39 + num36 * num38;
					num39 = num37 * num38 + num36 * num39;
					num38 = num43;
					num25 = num11 * num38;
					num30 = 0.0 - 2.0 * num25;
					// The number of fixed-shift steps grows with the attempt, from 20 on the first
					// to 400 on the twentieth. num6 returns how many roots were found: zero, one
					// or two.
					FixedShift(20 * num40, ref num6, num25, num11, array2, num3, array3, num5, array5, num30, ref num23, ref num21, ref num26, ref num27);
					if (num6 != 0)
					{
						// Roots are filled from the front, after any zero roots, and the deflated
						// quotient in array5 becomes the new P, one or two degrees lower.
						num = num9 - num3;
						array7[num] = num27;
						array8[num] = num26;
						num5 -= num6;
						num3 = num5 - 1;
						for (int num42 = 0; num42 <= num5 - 1; num42++)
						{
							array3[num42] = array5[num42];
						}
						if (num6 == 1)
						{
							break;
						}
						array7[num + 1] = num21;
						array8[num + 1] = num23;
						break;
					}
					// No root was found, so K is restored and the next angle is tried; after the
					// twentieth attempt the method throws.
					for (int num42 = 0; num42 <= num3 - 1; num42++)
					{
						array2[num42] = array6[num42];
					}
					if (num40 >= 20)
					{
						throw new Exception(Resources.Formatter.Text2());
					}
				}
			}
			// The arrays are read from the end, so the roots found last come first in the list and
			// zero roots come last.
			for (int num44 = 0; num44 <= num9 - 1; num44++)
			{
				list.Add(new Complex(array7[num9 - 1 - num44], array8[num9 - 1 - num44]));
			}
			return list;
		}

		/// <summary>
		/// Runs d steps with the fixed divisor x² + m·x + g over P (j) and K (h). It watches two
		/// sequences: the quadratic's constant term from NewEstimate and a real estimate built from
		/// the last coefficients of P and K. On success, e is the root count, and q, p and o, n
		/// hold the real and imaginary parts of the first and second roots.
		/// </summary>
		private static void FixedShift(int d, ref int e, double f, double g, double[] h, int i, double[] j, int k, double[] l, double m, ref double n, ref double o, ref double p, ref double q)
		{
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			int num4 = 0;
			int num5 = 0;
			int num6 = 0;
			int num7 = 0;
			int num8 = 0;
			int num9 = 0;
			num3 = 1;
			double num10 = 0.0;
			double num11 = 0.0;
			double num12 = 0.0;
			double num13 = 0.0;
			double num14 = 0.0;
			double num15 = 0.0;
			double num16 = 0.0;
			double num17 = 0.0;
			double num18 = 0.0;
			double num19 = 0.0;
			double num20 = 0.0;
			double num21 = 0.0;
			double num22 = 0.0;
			double num23 = 0.0;
			double num24 = 0.0;
			double num25 = 0.0;
			double num26 = 0.0;
			double num27 = 0.0;
			double num28 = 0.0;
			double num29 = 0.0;
			double num30 = 0.0;
			double num31 = 0.0;
			double num32 = 0.0;
			double num33 = 0.0;
			double num34 = 0.0;
			double num35 = 0.0;
			double num36 = 0.0;
			double[] array = new double[102];
			double[] array2 = new double[102];
			e = 0;
			// Thresholds for the quadratic (num24) and real (num23) tests. Each is quartered after
			// its iteration fails, which makes another try at the same shift harder to start.
			num24 = 0.25;
			num23 = 0.25;
			num30 = f;
			num32 = g;
			QuadraticDivide(k, m, g, j, l, ref num10, ref num14);
			num8 = CalculateScalars(i, num10, num14, ref num11, ref num12, ref num13, ref num15, ref num18, ref num19, ref num20, ref num21, ref num22, h, m, g, array);
			num5 = 0;
			while (num5 <= d - 1)
			{
				num3 = 1;
				NextPolynomial(i, num8, num10, num14, num11, num12, num13, h, array, l);
				num8 = CalculateScalars(i, num10, num14, ref num11, ref num12, ref num13, ref num15, ref num18, ref num19, ref num20, ref num21, ref num22, h, m, g, array);
				NewEstimate(num8, ref num34, ref num35, num10, num11, num12, num13, num14, num15, num18, num20, num21, num22, m, g, h, i, j);
				num36 = num35;
				num25 = ((h[i - 1] != 0.0) ? (0.0 - j[i] / h[i - 1]) : 0.0);
				num26 = 1.0;
				num28 = 1.0;
				// The tests need a previous estimate, so the first step skips them, and type 3
				// yields no estimate. A sequence passes when the product of its last two relative
				// changes is under its threshold; a change that grew counts as 1.
				if (num5 != 0 && num8 != 3)
				{
					if (num36 != 0.0)
					{
						num28 = Math.Abs((num36 - num32) / num36);
					}
					if (num25 != 0.0)
					{
						num26 = Math.Abs((num25 - num30) / num25);
					}
					double num37 = ((num28 >= num27) ? 1.0 : (num28 * num27));
					double num38 = ((num26 >= num29) ? 1.0 : (num26 * num29));
					num9 = ((num37 < num24) ? 1 : 0);
					num6 = ((num38 < num23) ? 1 : 0);
					if (num6 == 1 || num9 == 1)
					{
						// K is saved so that a failed iteration can restore it before the
						// fixed-shift steps go on.
						num4 = 0;
						while (num4 <= i - 1)
						{
							array2[num4] = h[num4];
							num4++;
						}
						num31 = num25;
						num7 = 0;
						num = 0;
						do
						{
							if (num3 != 1 || num3 != 0 || num6 != 1 || (num9 == 1 && num38 >= num37))
							{
								QuadraticIteration(i, ref e, num34, num35, ref q, ref p, ref o, ref n, l, k, num10, num14, j, array, num11, num12, num13, num15, num18, num19, num20, num21, num22, h);
								if (e > 0)
								{
									return;
								}
								num2 = 1;
								num = 1;
								num24 *= 0.25;
								// A real iteration follows only when the real sequence passed its
								// test and none has run yet; K is restored first.
								if (num7 == 1 || num6 != 1)
								{
									num2 = 0;
								}
								else
								{
									for (num4 = 0; num4 <= i - 1; num4++)
									{
										h[num4] = array2[num4];
									}
								}
							}
							if (num2 != 0)
							{
								RealIteration(ref num2, ref e, ref num31, i, j, k, l, ref q, ref p, h, array);
								if (e > 0)
								{
									return;
								}
								num7 = 1;
								num23 *= 0.25;
								if (num2 != 0)
								{
									// RealIteration flagged a stall near s, which hints at a close
									// pair of roots, so (x - s)² seeds the next quadratic
									// iteration.
									num34 = 0.0 - (num31 + num31);
									num35 = num31 * num31;
								}
							}
							for (num4 = 0; num4 <= i - 1; num4++)
							{
								h[num4] = array2[num4];
							}
						}
						while (num9 == 1 && num != 1);
						// The iterations overwrote l and the scalars, so both are rebuilt for the
						// original divisor.
						QuadraticDivide(k, m, g, j, l, ref num10, ref num14);
						num8 = CalculateScalars(i, num10, num14, ref num11, ref num12, ref num13, ref num15, ref num18, ref num19, ref num20, ref num21, ref num22, h, m, g, array);
					}
				}
				// The current estimates and relative changes become the previous ones for the next
				// step's test.
				num32 = num36;
				num30 = num25;
				num27 = num28;
				num29 = num26;
				num5++;
			}
		}

		/// <summary>
		/// Synthetic division of the d coefficients in g by x² + e·x + f, with the quotient written
		/// into h; i and j end as the last two entries, which form the remainder. For example, g =
		/// [1, 3, 2] with e = 3 and f = 2 gives h = [1, 0, 0] and i = j = 0.
		/// </summary>
		private static void QuadraticDivide(int d, double e, double f, double[] g, double[] h, ref double i, ref double j)
		{
			int num = 0;
			j = g[0];
			h[0] = g[0];
			i = 0.0 - j * e + g[1];
			h[1] = 0.0 - j * e + g[1];
			num = 2;
			while (num <= d - 1)
			{
				h[num] = 0.0 - (i * e + j * f) + g[num];
				j = i;
				i = h[num];
				num++;
			}
		}

		/// <summary>
		/// Divides K (p) by the quadratic into s, leaving remainder terms j and k. The result is 3
		/// when both terms are within 100ε of K's last two coefficients, so K counts as a multiple
		/// of the quadratic. Otherwise it is 2 or 1, and the larger term is the divisor, which
		/// keeps the ratios bounded.
		/// </summary>
		private static int CalculateScalars(int d, double e, double f, ref double g, ref double h, ref double i, ref double j, ref double k, ref double l, ref double m, ref double n, ref double o, double[] p, double q, double r, double[] s)
		{
			int num = 3;
			QuadraticDivide(d, q, r, p, s, ref j, ref k);
			if (Math.Abs(j) <= 100.0 * Epsilon * Math.Abs(p[d - 1]) && Math.Abs(k) <= 100.0 * Epsilon * Math.Abs(p[d - 2]))
			{
				return num;
			}
			o = r * f;
			if (Math.Abs(k) >= Math.Abs(j))
			{
				num = 2;
				l = e / k;
				m = j / k;
				n = q * f;
				h = l * (n + e) + o * (f / k);
				g = 0.0 - e + m * f;
				i = o + (m + q) * e;
			}
			else
			{
				num = 1;
				l = e / j;
				m = k / j;
				n = l * q;
				h = l * e + (n + o / j) * f;
				g = 0.0 - e * (k / j) + f;
				i = n * k + o * m + e;
			}
			return num;
		}

		/// <summary>
		/// Builds the next K from the quotients of P (m) and K (l). Type 3 only shifts K's quotient
		/// down behind two zeros. Otherwise the terms are normalised by h when h is not negligible
		/// against f or g, chosen by type; when h is negligible, the P quotient term is dropped to
		/// avoid dividing by it.
		/// </summary>
		private static void NextPolynomial(int d, int e, double f, double g, double h, double i, double j, double[] k, double[] l, double[] m)
		{
			int num = 0;
			double num2 = 0.0;
			switch (e)
			{
			case 1:
				num2 = g;
				break;
			case 3:
				k[1] = 0.0;
				k[0] = 0.0;
				num = 2;
				while (num <= d - 1)
				{
					k[num] = l[num - 2];
					num++;
				}
				return;
			default:
				num2 = f;
				break;
			}
			if (Math.Abs(h) > 10.0 * Epsilon * Math.Abs(num2))
			{
				j /= h;
				i /= h;
				k[0] = m[0];
				k[1] = 0.0 - j * m[0] + m[1];
				for (num = 2; num <= d - 1; num++)
				{
					k[num] = 0.0 - j * m[num - 1] + i * l[num - 2] + m[num];
				}
			}
			else
			{
				k[0] = 0.0;
				k[1] = 0.0 - j * m[0];
				for (num = 2; num <= d - 1; num++)
				{
					k[num] = 0.0 - j * m[num - 1] + i * l[num - 2];
				}
			}
		}

		/// <summary>
		/// Writes a new divisor x² + e·x + f from the scalars. Both outputs are zeroed first and
		/// stay zero for type 3 or a zero denominator (num9); QuadraticIteration stops on f = 0.
		/// </summary>
		private static void NewEstimate(int d, ref double e, ref double f, double g, double h, double i, double j, double k, double l, double m, double n, double o, double p, double q, double r, double[] s, int t, double[] u)
		{
			double num = 0.0;
			double num2 = 0.0;
			double num3 = 0.0;
			double num4 = 0.0;
			double num5 = 0.0;
			double num6 = 0.0;
			double num7 = 0.0;
			double num8 = 0.0;
			double num9 = 0.0;
			f = 0.0;
			e = 0.0;
			switch (d)
			{
			case 2:
				num = (g + o) * n + p;
				num2 = (n + q) * l + r * m;
				break;
			default:
				num = g + q * k + p * n;
				num2 = l + (q + r * n) * m;
				break;
			case 3:
				return;
			}
			num3 = (0.0 - s[t - 1]) / u[t];
			num4 = (0.0 - (s[t - 2] + num3 * u[t - 1])) / u[t];
			num5 = r * num4 * h;
			num6 = num3 * j;
			num7 = num3 * num3 * i;
			num8 = 0.0 - (num6 + num7) + num5;
			num9 = 0.0 - num8 + num2 + num3 * num;
			if (num9 != 0.0)
			{
				e = 0.0 - (q * (num7 + num6) + r * (num3 * h + num4 * j)) / num9 + q;
				f = r * (1.0 + num8 / num9);
			}
		}

		/// <summary>
		/// Iterates the divisor from u = f and v = g for at most 20 steps, setting e = 2 on success
		/// with the roots in h, i and j, k.
		/// </summary>
		private static void QuadraticIteration(int d, ref int e, double f, double g, ref double h, ref double i, ref double j, ref double k, double[] l, int m, double n, double o, double[] p, double[] q, double r, double s, double t, double u, double v, double w, double x, double y, double z, double[] aa)
		{
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			int num4 = 0;
			num2 = 0;
			num4 = 0;
			double num5 = 0.0;
			double num6 = 0.0;
			double num7 = 0.0;
			double num8 = 0.0;
			double num9 = 0.0;
			double num10 = 0.0;
			double num11 = 0.0;
			double num12 = 0.0;
			double num13 = 0.0;
			double num14 = 0.0;
			e = 0;
			double num15 = f;
			double num16 = g;
			do
			{
				SolveQuadratic(1.0, num15, num16, ref h, ref i, ref j, ref k);
				// Stops when the two roots' moduli differ by more than 1%, since this iteration
				// targets a pair of near-equal modulus.
				if (Math.Abs(Math.Abs(h) - Math.Abs(j)) > 0.01 * Math.Abs(j))
				{
					break;
				}
				QuadraticDivide(m, num15, num16, p, l, ref n, ref o);
				// num6 is the size of the remainder at the first root, and num5 a rounding bound
				// from Horner over the quotient moduli at sqrt|v|. The iteration succeeds when
				// num6 is within 20 times num5.
				num6 = Math.Abs(0.0 - h * o + n) + Math.Abs(i * o);
				num14 = Math.Sqrt(Math.Abs(num16));
				num5 = 2.0 * Math.Abs(l[0]);
				num9 = 0.0 - h * o;
				num = 1;
				while (num <= d - 1)
				{
					num5 = num5 * num14 + Math.Abs(l[num]);
					num++;
				}
				num5 = num5 * num14 + Math.Abs(n + num9);
				num5 = (9.0 * num5 + 2.0 * Math.Abs(num9) - 7.0 * (Math.Abs(n + num9) + num14 * Math.Abs(o))) * Epsilon;
				if (num6 <= 20.0 * num5)
				{
					e = 2;
					return;
				}
				num4++;
				if (num4 > 20)
				{
					break;
				}
				// From the second step on, if v changes by at most 1% while the residual does not
				// drop, u and v are perturbed once by the square root of that change (at least
				// sqrt ε) and five extra K steps run; num2 blocks a repeat.
				if (num4 >= 2 && num8 <= 0.01 && num6 >= num7 && num2 != 1)
				{
					double num17 = ((!(num8 < Epsilon)) ? Math.Sqrt(num8) : Math.Sqrt(Epsilon));
					num15 -= num15 * num17;
					num16 += num16 * num17;
					QuadraticDivide(m, num15, num16, p, l, ref n, ref o);
					for (int i2 = 0; i2 <= 4; i2++)
					{
						num3 = CalculateScalars(d, n, o, ref r, ref s, ref t, ref u, ref v, ref w, ref x, ref y, ref z, aa, num15, num16, q);
						NextPolynomial(d, num3, n, o, r, s, t, aa, q, l);
					}
					num2 = 1;
					num4 = 0;
				}
				num7 = num6;
				num3 = CalculateScalars(d, n, o, ref r, ref s, ref t, ref u, ref v, ref w, ref x, ref y, ref z, aa, num15, num16, q);
				NextPolynomial(d, num3, n, o, r, s, t, aa, q, l);
				num3 = CalculateScalars(d, n, o, ref r, ref s, ref t, ref u, ref v, ref w, ref x, ref y, ref z, aa, num15, num16, q);
				NewEstimate(num3, ref num10, ref num13, n, r, s, t, o, u, v, x, y, z, num15, num16, aa, d, p);
				if (num13 != 0.0)
				{
					num8 = Math.Abs((0.0 - num16 + num13) / num13);
					num15 = num10;
					num16 = num13;
				}
			}
			while (num13 != 0.0);
		}

		/// <summary>
		/// Newton-like steps on the real point s (f) for at most 10 steps; on success e = 1, k = s
		/// and l = 0.
		/// </summary>
		private static void RealIteration(ref int d, ref int e, ref double f, int g, double[] h, int i, double[] j, ref double k, ref double l, double[] m, double[] n)
		{
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			num2 = 0;
			num3 = g - 1;
			double num4 = 0.0;
			double num5 = 0.0;
			double num6 = 0.0;
			double num7 = 0.0;
			double num8 = 0.0;
			double num9 = 0.0;
			double num10 = 0.0;
			double num11 = 0.0;
			d = 0;
			e = 0;
			num10 = f;
			while (true)
			{
				// Horner evaluation of P at s, with the quotient written into j and the value in
				// num9; num4 builds the matching rounding bound.
				num9 = (j[0] = h[0]);
				num = 1;
				while (num <= i - 1)
				{
					j[num] = num9 * num10 + h[num];
					num9 = num9 * num10 + h[num];
					num++;
				}
				num6 = Math.Abs(num9);
				num7 = Math.Abs(num10);
				num4 = 0.5 * Math.Abs(j[0]);
				for (num = 1; num <= i - 1; num++)
				{
					num4 = num4 * num7 + Math.Abs(j[num]);
				}
				if (num6 <= 20.0 * Epsilon * (2.0 * num4 - num6))
				{
					break;
				}
				num2++;
				if (num2 > 10)
				{
					return;
				}
				// A step within 0.1% of the previous s while |P(s)| grows sets d = 1 and returns
				// s, so FixedShift can try a quadratic there.
				if (num2 >= 2 && Math.Abs(num11) <= 0.001 * Math.Abs(0.0 - num11 + num10) && num6 > num8)
				{
					d = 1;
					f = num10;
					return;
				}
				num8 = num6;
				n[0] = m[0];
				num5 = m[0];
				for (num = 1; num <= g - 1; num++)
				{
					num5 = (n[num] = num5 * num10 + m[num]);
				}
				// K is updated with -P(s)/K(s) unless K(s) is negligible, in which case it is only
				// shifted; the new K at s then gives the next step.
				if (Math.Abs(num5) > Math.Abs(m[num3]) * 10.0 * Epsilon)
				{
					num11 = 0.0 - num9 / num5;
					m[0] = j[0];
					for (num = 1; num <= g - 1; num++)
					{
						m[num] = num11 * n[num - 1] + j[num];
					}
				}
				else
				{
					m[0] = 0.0;
					for (num = 1; num <= g - 1; num++)
					{
						m[num] = n[num - 1];
					}
				}
				num5 = m[0];
				for (num = 1; num <= g - 1; num++)
				{
					num5 = num5 * num10 + m[num];
				}
				num11 = ((!(Math.Abs(num5) > Math.Abs(m[num3]) * 10.0 * Epsilon)) ? 0.0 : (0.0 - num9 / num5));
				num10 += num11;
			}
			e = 1;
			k = num10;
			l = 0.0;
		}

		/// <summary>
		/// Roots of d·x² + e·x + f, the first in g, h and the second in i, j as real and imaginary
		/// parts. The discriminant uses e/2 and is scaled by |f| or (e/2)², whichever keeps it in
		/// range.
		/// </summary>
		private static void SolveQuadratic(double d, double e, double f, ref double g, ref double h, ref double i, ref double j)
		{
			double num = 0.0;
			double num2 = 0.0;
			double num3 = 0.0;
			g = 0.0;
			h = 0.0;
			i = 0.0;
			j = 0.0;
			if (d == 0.0 && e == 0.0)
			{
				g = (0.0 - f) / e;
			}
			if (f == 0.0)
			{
				i = (0.0 - e) / d;
			}
			num = e / 2.0;
			if (Math.Abs(num) < Math.Abs(f))
			{
				num3 = ((f >= 0.0) ? d : (0.0 - d));
				num3 = 0.0 - num3 + num * (num / Math.Abs(f));
				num2 = Math.Sqrt(Math.Abs(num3)) * Math.Sqrt(Math.Abs(f));
			}
			else
			{
				num3 = 0.0 - d / num * (f / num) + 1.0;
				num2 = Math.Sqrt(Math.Abs(num3)) * Math.Abs(num);
			}
			// The root sign is chosen opposite to e/2 so the larger root avoids cancellation, and
			// the smaller root follows from f/d. For example, 1, -3, 2 gives num3 = 0.125, num2 =
			// 0.5, i = 2 and g = 1.
			if (num3 >= 0.0)
			{
				if (num >= 0.0)
				{
					num2 *= -1.0;
				}
				i = (0.0 - num + num2) / d;
				if (i != 0.0)
				{
					g = f / i / d;
				}
			}
			else
			{
				// A complex pair with real part -e/(2d); for example, 1, 0, 1 gives num3 = -1 and
				// the roots ±i.
				i = 0.0 - num / d;
				g = 0.0 - num / d;
				h = Math.Abs(num2 / d);
				j = 0.0 - h;
			}
		}
	}
}
