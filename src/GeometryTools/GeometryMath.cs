/*
 * Extension helpers for drawing points, 3D points and directions: Euclidean distances,
 * normalisation by magnitude, and parallel and perpendicular tests. The perpendicular test
 * normalises its inputs through Normalize first.
 */
using TFlex.Model.Model3D.Geometry;

namespace GeometryTools {
	public static class GeometryMath {
		/// <summary>
		/// Counts as parallel when the absolute product lies strictly between 0.9999 and 1.0001.
		/// Opposite directions therefore count too, and the test only suits unit-length inputs.
		/// </summary>
		public static bool IsParallelTo(this TFlex.Model.Model3D.Geometry.BaseDirection first, TFlex.Model.Model3D.Geometry.BaseDirection second) {
			double product = first * second;
			if (System.Math.Abs(product) < 1.0001 && System.Math.Abs(product) > 0.9999)
				return true;
			return false;
		}

		public static double DistanceTo(this TFlex.Drawing.Point first, TFlex.Drawing.Point second) {
			return System.Math.Sqrt(System.Math.Pow(first.X - second.X, 2) + System.Math.Pow(first.Y - second.Y, 2));
		}

		/// <summary>
		/// A zero magnitude gives infinite or NaN components.
		/// </summary>
		public static Direction Normalize(this TFlex.Model.Model3D.Geometry.BaseDirection direction) {
			double magnitude = direction.Magnitude;
			return new Direction(direction.X / magnitude, direction.Y / magnitude, direction.Z / magnitude);
		}

		public static double DistanceTo(this TFlex.Model.Model3D.Geometry.BasePoint3D first, TFlex.Model.Model3D.Geometry.BasePoint3D second) {
			return System.Math.Sqrt(System.Math.Pow(first.X - second.X, 2) + System.Math.Pow(first.Y - second.Y, 2) + System.Math.Pow(first.Z - second.Z, 2));
		}

		public enum ParallelState {
			Undefined = 0,
			Parallel = 1,
			Perpendicular = 2,
		}

		/// <summary>
		/// Returns a unit vector perpendicular to first, in the plane both directions span, built
		/// from two cross products. Returns null when 1 − |product| is at most 0.00001.
		/// </summary>
		public static Direction PerpendicularComponent(this TFlex.Model.Model3D.Geometry.BaseDirection first, TFlex.Model.Model3D.Geometry.BaseDirection second) {
			Direction perpendicular = null;
			first = Normalize(first);
			second = Normalize(second);
			double product = first * second;

			if (1 - System.Math.Abs(product) > 0.00001) {
				perpendicular = Normalize(Normalize(second.CrossProduct(first)).CrossProduct(first));
			}

			return perpendicular;
		}
	}
}
