namespace Core {
	/// <summary>
	/// Bewegungsmatrizen
	/// </summary>
	public class AxisRotationMatrix : Geometry2.Matrix {
		/// <summary>
		/// Rotation axis, normalized in place by the constructor, so the caller's vector is
		/// modified as well when Vector is a reference type.
		/// </summary>
		private Geometry2.Vector axis;
		private double angle;
		/// <summary>
		/// Konstruktor für 3-Dimensionalen Vektor
		/// </summary>
		public AxisRotationMatrix (Geometry2.Vector axis, double angle) : base (4, 4) {
			this.axis = axis;
			this.angle = angle;
			this.axis.Normalize ();
			Build ();
		}
		/// <summary>
		/// Die 4x4 Bewegungsmatrix wird von der 3-dimensionalen Rotationsmatrix gebildet. Die Bewegungsmatrix ist also die Rotationsmatrix mit einer vierten Zeile und vierten Spalte, die außer der Diagonalen 1 mit Nullen belegt sind. 
		/// </summary>
		private void Build () {
			// Angle is taken in degrees; e.g. 90 becomes π/2.
			double radians = angle*3.141592653589793/180;
			// Rodrigues rotation terms: R = cosθ·I + (1−cosθ)·aaᵀ + sinθ·[a]×, which assumes a
			// unit axis.
			SetValue (0, 0, System.Math.Pow (axis[0], 2)*(1-System.Math.Cos (radians))+System.Math.Cos (radians));
			SetValue (0, 1, axis[0]*axis[1]*(1-System.Math.Cos (radians))-axis[2]*System.Math.Sin (radians));
			SetValue (0, 2, axis[0]*axis[2]*(1-System.Math.Cos (radians))+axis[1]*System.Math.Sin (radians));
			SetValue (0, 3, 0);
			SetValue (1, 0, axis[1]*axis[0]*(1-System.Math.Cos (radians))+axis[2]*System.Math.Sin (radians));
			SetValue (1, 1, System.Math.Pow (axis[1], 2)*(1-System.Math.Cos (radians))+System.Math.Cos (radians));
			SetValue (1, 2, axis[1]*axis[2]*(1-System.Math.Cos (radians))-axis[0]*System.Math.Sin (radians));
			SetValue (1, 3, 0);
			SetValue (2, 0, axis[2]*axis[0]*(1-System.Math.Cos (radians))-axis[1]*System.Math.Sin (radians));
			SetValue (2, 1, axis[2]*axis[1]*(1-System.Math.Cos (radians))+axis[0]*System.Math.Sin (radians));
			SetValue (2, 2, System.Math.Pow (axis[2], 2)*(1-System.Math.Cos (radians))+System.Math.Cos (radians));
			SetValue (2, 3, 0);
			// The last row and column stay identity, so there is no translation part.
			SetValue (3, 0, 0);
			SetValue (3, 1, 0);
			SetValue (3, 2, 0);
			SetValue (3, 3, 1);
		}
	}
}
