using System;

using App.Utilities;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace Stairs.Favorites {
	/// <summary>
	/// Vector helpers for corner points. Tolerances here are 1e-5, coarser than the 1e-9 used in
	/// NearestFrameFinder.
	/// </summary>
	public static class BisectorMath {

		/// <summary>
		/// Термин для сравнения расстояний
		/// </summary>
		private const double DistanceTolerance = 1E-05;
		private const double LengthTolerance = 1E-05;

		/// <summary>
		/// Возвращает вектор, направленный из g1 в gi
		/// </summary>
		/// <param name="g1">G 1</param>
		/// <param name="gi">Gie</param>
		public static Vector3 Bisector(Vector3 g1, Vector3 gi) {
			// The result always points from the lower point to the higher one in Z, whatever the
			// argument order. With equal Z it runs from g1 to gi.
			if (g1.Z <= gi.Z) {
				return Normalize(gi - g1);
			} else {
				return Normalize(g1 - gi);
			}
		}

		/// <summary>
		/// Возвращает вектор, направленный из gi в g1
		/// </summary>
		/// <param name="g1">G 1</param>
		/// <param name="gi">Gie</param>
		public static Vector3 NegatedBisector(Vector3 g1, Vector3 gi) {
			// Negation of Bisector, so the result points downward in Z.
			Vector3 d = Bisector(g1, gi);
			return new Vector3(-d.X, -d.Y, -d.Z);
		}

		/// <summary>
		/// Вычисляет точку, наиболее удаленную от заданной плоскости
		/// </summary>
		/// <param name="g11">Точка на плоскости</param>
		/// <param name="g12">Точка на плоскости</param>
		/// <param name="gi1">Точка вне плоскости</param>
		/// <param name="vectorPerp">Перпендикулярный к плоскости вектор</param>
		/// <returns>Точка, наиболее удаленная от заданной плоскости</returns>
		public static Vector3 ChooseCandidate(Vector3 g11, Vector3 g12, Vector3 gi1, Vector3 vectorPerp) {
			// Both points are projected onto vectorPerp relative to g11. The larger projection
			// wins if it leads by more than 1e-5.
			double num = (g12 - g11).Dot(vectorPerp);
			double num2 = (gi1 - g11).Dot(vectorPerp);
			if (num > num2 + 1E-05) {
				return g12;
			}

			if (num2 > num + 1E-05) {
				return gi1;
			}

			// On a projection tie, the point farther from g11 is chosen. At equal distance g12
			// wins.
			if (!(g11.DistanceTo(g12) >= g11.DistanceTo(gi1))) {
				return gi1;
			}

			return g12;
		}

		/// <summary>
		/// Вычисляет направление вектора по заданным точкам 
		/// </summary>
		/// <param name="alpha11">Точка на плоскости</param>
		/// <param name="alpha12">Точка на плоскости</param>
		/// <param name="alpha21">Точка вне плоскости</param>
		/// <param name="alpha22">Точка на плоскости</param>
		/// <param name="beta11">Точка вне плоскости</param>
		/// <param name="beta12">Точка на плоскости</param>
		/// <param name="beta21">Точка на плоскости</param>
		/// <param name="minTraversal">Признак, отвечающий за направление вычисления вектора: True - кратчайший путь, False - обратный кратчайший путь</param>
		/// <returns>Результирующий вектор</returns>
		public static Vector3 ComputeCornerDirection(Vector3 alpha11, Vector3 alpha12, Vector3 alpha21, Vector3 alpha22, Vector3 beta11, Vector3 beta12, Vector3 beta21, bool minTraversal = true) {
			// Despite the name, the result is a point: the midpoint of two chosen candidates.
			Vector3 direction = minTraversal ? Bisector(alpha11, alpha12) : NegatedBisector(alpha11, alpha12);
			Vector3 point = ChooseCandidate(beta11, alpha21, alpha22, direction);
			Vector3 point2 = ChooseCandidate(beta11, beta12, beta21, direction);
			// If the first candidate lies no further along the direction than beta11, beta11
			// itself is paired with the second candidate.
			if ((point - beta11).Dot(direction) > 1E-05) {
				return Vector3.Midpoint(point, point2);
			}

			return Vector3.Midpoint(beta11, point2);
		}

		/// <summary>
		/// Вычисление нормали
		/// </summary>
		/// <param name="vector">Вычисляемый нормированный вектор</param>
		/// <returns>Результат</returns>
		private static Vector3 Normalize(Vector3 vector) {
			double num = Math.Sqrt(vector.Dot(vector));
			// A zero-length or near-zero vector maps to +Z instead of dividing by a tiny norm.
			if (num <= 1E-05) {
				return new Vector3(0.0, 0.0, 1.0);
			}

			return new Vector3(vector.X / num, vector.Y / num, vector.Z / num);
		}
	}
}
