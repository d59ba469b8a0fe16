using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D;

namespace Stairs.Favorites {
	/// <summary>
	/// класс, который даёт возможность определить локальную систему коодинат, 
	/// в которой расположена начальная точка
	/// </summary>
	public static class NearestFrameFinder {

		private const double AngleTolerance = 1E-09;
		private const double LengthTolerance = 1E-09;
		private const double DirectionTolerance = 1E-09;

		/// <summary>
		/// Возвращает индекс ближайшей подходящей исходной структуры
		/// </summary>
		/// <param name="lcses">ЛСК начальной точки</param>
		/// <param name="structures">Исходные структуры</param>
		/// <returns>Индекс ближайшей подходящей исходной структуры</returns>
		public static int FindClosestIndex(CoordinateTriad lcses, System.Collections.Generic.IReadOnlyList<CoordinateTriad> structures) {
			// Empty or null input yields -1. Callers must check for it before indexing.
			if (structures == null || structures.Count == 0) {
				return -1;
			}

			// With a single structure there is nothing to compare, so index 0 is returned without
			// reading any geometry.
			if (structures.Count == 1) {
				return 0;
			}

			double txDirection;
			double TxDirection;
			// If the start triad has no usable direction, the choice falls back to plan distance
			// only.
			if (!TryGetDirection(lcses, out txDirection, out TxDirection)) {
				return FindClosestByDistance(lcses, structures);
			}

			// Distances are measured from the start triad's frame that is closest to any
			// structure, not from a fixed frame.
			TFlex.Model.Model3D.LCS testLCS = FindClosestFrame(lcses, structures);

			int index = 0;
			double minAngle = double.MaxValue;
			double minLength = double.MaxValue;

			for (int i = 0; i < structures.Count; i++) {
				CoordinateTriad structure = structures[i];

				double angle = AngleTo(txDirection, TxDirection, structure);
				double len = DistanceTo(testLCS, structure);
				// Structures are ranked by angle first, and distance breaks ties. On a full tie
				// the earlier index wins.
				if (IsBetter(angle, len, minAngle, minLength)) {
					minAngle = angle;
					minLength = len;
					index = i;
				}
			}

			return index;
		}

		private static int FindClosestByDistance(CoordinateTriad lcses, System.Collections.Generic.IReadOnlyList<CoordinateTriad> structures) {
			TFlex.Model.Model3D.LCS closest = NearestFrameFinder.FindClosestFrame(lcses, structures);
			int index = 0;
			double minLength = double.MaxValue;
			for (int i = 0; i < structures.Count; i++) {
				double len = DistanceTo(closest, structures[i]);
				if (len < minLength) {
					minLength = len;
					index = i;
				}
			}

			return index;
		}

		private static bool IsBetter(double angle, double length, double minAngle, double minLength) {
			// Within 1e-9 degrees two angles count as equal, and only then does the smaller
			// distance decide.
			if (angle < minAngle - 1e-09) {
				return true;
			}

			if (Math.Abs(angle - minAngle) <= 1e-09 && length < minLength - 1e-09) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// Возвращает ближайшую ЛСК к исходной локальной системе координат (ее исходной или локальной ЛСК).
		/// </summary>
		/// <param name="lcses">Исходная структура</param>
		/// <param name="structures">Целевые структуры</param>
		/// <returns>Ближайшая ЛСК к исходной локальной системе координат (ее исходной или локальной ЛСК)</returns>
		public static TFlex.Model.Model3D.LCS FindClosestFrame(CoordinateTriad lcses, System.Collections.Generic.IReadOnlyList<CoordinateTriad> structures) {
			// ResolveEnd is the fallback result when no distance beats double.MaxValue, for
			// example with no structures.
			TFlex.Model.Model3D.LCS closest = lcses.ResolveEnd();
			double minLength = double.MaxValue;

			foreach (TFlex.Model.Model3D.LCS lCS in lcses.EnumerateResolved()) {
				foreach (CoordinateTriad structure in structures) {
					foreach (TFlex.Model.Model3D.LCS lCS2 in structure.EnumerateResolved()) {
						double len = NearestFrameFinder.Distance(lCS, lCS2);
						if (len < minLength) {
							minLength = len;
							// The result is a frame of lcses itself, the one nearest to any frame
							// of any structure.
							closest = lCS;
						}
					}
				}
			}
			return closest;
		}

		/// <summary>
		/// Возвращает угол между заданным вектором и ойХ ближайшей ЛСК, расположенной не выше заданной структуры
		/// </summary>
		/// <param name="tX">Координата X заданного вектора</param>
		/// <param name="TX">Координата Y заданного вектора</param>
		/// <param name="structure">Структура</param>
		private static double AngleTo(double tX, double TX, CoordinateTriad structure) {
			double txDirection;
			double TxDirection;
			if (!TryGetDirection(structure, out txDirection, out TxDirection)) {
				// A structure without a direction gets 90 degrees, the worst possible score, so it
				// loses to any oriented structure.
				return 90.0;
			}

			// The absolute dot product ignores direction sign, so opposite directions count as
			// parallel. The result lies in 0–90 degrees.
			double h = Math.Abs(tX * txDirection + TX * TxDirection);
			// Rounding can push the dot product of unit vectors slightly above 1, and Math.Acos
			// would then return NaN.
			if (h > 1.0) {
				h = 1.0;
			}

			return Math.Acos(h) * 180.0 / Math.PI;
		}

		/// <summary>
		/// Вычисляет направляющий вектор структуры
		/// </summary>
		/// <param name="structure">Структура</param>
		/// <param name="tx">Координата X направляющего вектора структуры</param>
		/// <param name="tX">Координата Y направляющего вектора структуры</param>
		/// <returns>true - успех</returns>
		private static bool TryGetDirection(CoordinateTriad structure, out double tx, out double tX) {
			double num;
			double num2;
			GetOrigin(structure.ResolveStart(), out num, out num2);
			double num3;
			double num4;
			GetOrigin(structure.ResolveEnd(), out num3, out num4);
			// Direction is taken in plan (X, Y) from the start origin to the end origin. Z is
			// ignored.
			double d4 = num3 - num;
			double docY = num4 - num2;
			double n = Math.Sqrt(d4 * d4 + docY * docY);
			if (n > 1E-09) {
				tx = d4 / n;
				tX = docY / n;
				return true;
			}

			// Fallback for coincident origins is the X axis of Third, projected onto plan.
			ModelDirection modelDirection = structure.Third?.Geometry?.DirectionX;
			if (!(modelDirection is null)) {
				double txDirection = modelDirection.X;
				double TxDirection = modelDirection.Y;
				double num5 = Math.Sqrt(txDirection * txDirection + TxDirection * TxDirection);
				if (num5 > 1E-09) {
					tx = txDirection / num5;
					tX = TxDirection / num5;
					return true;
				}
			}

			tx = 0.0;
			tX = 0.0;
			return false;
		}

		/// <summary>
		/// Вычисляет минимальное расстояние от заданной точки до ближайшей ЛСК, расположенной не выше заданной структуры
		/// </summary>
		/// <param name="point">Заданная точка</param>
		/// <param name="structure">Структура</param>
		/// <returns>Минимальное расстояние от заданной точки до ближайшей ЛСК, расположенной не выше заданной структуры</returns>
		private static double DistanceTo(TFlex.Model.Model3D.LCS point, CoordinateTriad structure) {
			// Stays double.MaxValue if the structure yields no frames.
			double num = double.MaxValue;

			foreach (TFlex.Model.Model3D.LCS lCS in structure.EnumerateResolved()) {
				double len = NearestFrameFinder.Distance(point, lCS);
				if (len < num) {
					num = len;
				}
			}

			return num;
		}

		private static void GetOrigin(TFlex.Model.Model3D.LCS lcs, out double x, out double y) {
			TFlex.Model.Model3D.Geometry.ModelPoint3D modelPoint = lcs?.Geometry?.Origin;
			// Missing geometry is read as the plan origin (0, 0).
			x = modelPoint?.X ?? 0.0;
			y = modelPoint?.Y ?? 0.0;
		}

		/// <summary>
		/// Plan distance only. Frames that differ only in Z are at distance 0.
		/// </summary>
		private static double Distance(TFlex.Model.Model3D.LCS first, TFlex.Model.Model3D.LCS second) {
			double num;
			double num2;
			GetOrigin(first, out num, out num2);
			double num3;
			double num4;
			GetOrigin(second, out num3, out num4);
			double num5 = num - num3;
			double num6 = num2 - num4;
			return Math.Sqrt(num5 * num5 + num6 * num6);
		}
	}
}
