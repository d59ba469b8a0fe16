using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D;

namespace Stairs.Favorites {
	/// <summary>
	/// Converts model frames and points to Vector3 and computes a corner point from them.
	/// </summary>
	public static class CornerPointSolver {

		/// <summary>
		/// Вычислить новую точку в локальной системе с учетом симметрии
		/// </summary>
		/// <param name="lcses">Множество локальных систем координат</param>
		/// <param name="alpha21">1-я точка</param>
		/// <param name="alpha22">2-я точка</param>
		/// <param name="beta11">3-я точка</param>
		/// <param name="beta12">4-я точка</param>
		/// <param name="beta21">5-я точка</param>
		/// <param name="isSymSteps">Признак, отвечающий за симметрию лестницы</param>
		public static BasePoint3D CalculatePoint(CoordinateTriad lcses, TFlex.Model.Model3D.Geometry.BasePoint3D alpha21, TFlex.Model.Model3D.Geometry.BasePoint3D alpha22, TFlex.Model.Model3D.Geometry.BasePoint3D beta11, TFlex.Model.Model3D.Geometry.BasePoint3D beta12, TFlex.Model.Model3D.Geometry.BasePoint3D beta21, bool isSymSteps = true) {
			// The triad's start and end origins define the reference direction passed to
			// ComputeCornerDirection.
			Vector3 startOrigin = CornerPointSolver.ToVector(lcses.ResolveStart());
			Vector3 endOrigin = CornerPointSolver.ToVector(lcses.ResolveEnd());
			Vector3 point1 = CornerPointSolver.ToVector(alpha21);
			Vector3 point2 = CornerPointSolver.ToVector(alpha22);
			Vector3 point3 = CornerPointSolver.ToVector(beta11);
			Vector3 point4 = CornerPointSolver.ToVector(beta12);
			Vector3 point5 = CornerPointSolver.ToVector(beta21);
			// isSymSteps false flips the reference direction before the candidates are chosen.
			Vector3 result = BisectorMath.ComputeCornerDirection(startOrigin, endOrigin, point1, point2, point3, point4, point5, isSymSteps);
			return new Point3D(result.X, result.Y, result.Z);
		}

		// The name the staircase builder calls CalculatePoint by.
		public static BasePoint3D Solve(CoordinateTriad lcses, BasePoint3D alpha21, BasePoint3D alpha22, BasePoint3D beta11, BasePoint3D beta12, BasePoint3D beta21, bool isSymSteps = true) {
			return CornerPointSolver.CalculatePoint(lcses, alpha21, alpha22, beta11, beta12, beta21, isSymSteps);
		}

		private static Vector3 ToVector(TFlex.Model.Model3D.LCS lcs) {
			TFlex.Model.Model3D.Geometry.ModelPoint3D origin = lcs?.Geometry?.Origin;
			// A missing frame, geometry or origin is treated as the world origin (0,0,0) instead
			// of failing.
			if (origin is null) {
				return new Vector3(0, 0, 0);
			}

			return new Vector3(origin.X, origin.Y, origin.Z);
		}

		private static Vector3 ToVector(TFlex.Model.Model3D.Geometry.BasePoint3D point) {
			// A null point becomes (0,0,0), so a missing input silently takes part in the
			// calculation as the origin.
			if (point is null) {
				return new Vector3(0, 0, 0);
			}

			return new Vector3(point.X, point.Y, point.Z);
		}
	}
}
