/*
 * Holds plain mutable settings and a 2D line type. ProfileSettings and SweepSettings only store
 * values through get/set pairs with no checks, so any value is accepted, including zero or
 * negatives. Ray keeps a base point and a direction that is normalised on construction. It offers
 * point-along, foot-of-perpendicular, intersection and perpendicular-bisector operations, and
 * ThreePointArc uses the last two to find an arc centre.
 */
namespace Geometry2 {
   
	public sealed class ProfileSettings {
		/// <summary>
		/// Konstruktor
		/// </summary>
		public ProfileSettings () {
		}
		private double length;
		public double Length {
			get {
				return length;
			}
			set {
				length = value;
			}
		}
		private double height;
		public double Height {
			get {
				return height;
			}
			set {
				height = value;
			}
		}
		private double depth;
		public double Depth {
			get {
				return depth;
			}
			set {
				depth = value;
			}
		}
		private double thickness;
		public double Thickness {
			get {
				return thickness;
			}
			set {
				thickness = value;
			}
		}
		private bool isClosed;
		public bool IsClosed {
			get {
				return isClosed;
			}
			set {
				isClosed = value;
			}
		}
		private double clearance;
		public double Clearance {
			get {
				return clearance;
			}
			set {
				clearance = value;
			}
		}
		private int segments;
		public int Segments {
			get {
				return segments;
			}
			set {
				segments = value;
			}
		}
		private int divisions;
		public int Divisions {
			get {
				return divisions;
			}
			set {
				divisions = value;
			}
		}
		private int steps;
		public int Steps {
			get {
				return steps;
			}
			set {
				steps = value;
			}
		}
		private double tolerance;
		public double Tolerance {
			get {
				return tolerance;
			}
			set {
				tolerance = value;
			}
		}
		/// <summary>
		/// Kind and Limit are the only settings that start from non-default values; every other
		/// field starts at zero or false.
		/// </summary>
		private ItemState kind = ItemState.Active;
		public ItemState Kind {
			get {
				return kind;
			}
			set {
				kind = value;
			}
		}
		private int limit = 99;
		public int Limit {
			get {
				return limit;
			}
			set {
				limit = value;
			}
		}
	}
	public sealed class SweepSettings {
		/// <summary>
		/// The backing fields are declared in a different order from their properties, but each
		/// property reads and writes the field of its own name.
		/// </summary>
		private int count;
		private double scale;
		public int Count {
			get {
				return count;
			}
			set {
				count = value;
			}
		}
		private double offset;
		public double Scale {
			get {
				return scale;
			}
			set {
				scale = value;
			}
		}
		private double pitch;
		public double Offset {
			get {
				return offset;
			}
			set {
				offset = value;
			}
		}
		private double angle;
		public double Pitch {
			get {
				return pitch;
			}
			set {
				pitch = value;
			}
		}
		private double spacing;
		public double Angle {
			get {
				return angle;
			}
			set {
				angle = value;
			}
		}
		private double span;
		public double Spacing {
			get {
				return spacing;
			}
			set {
				spacing = value;
			}
		}
		private double gap;
		public double Span {
			get {
				return span;
			}
			set {
				span = value;
			}
		}
		public double Gap {
			get {
				return gap;
			}
			set {
				gap = value;
			}
		}
		private int index;
		public int Index {
			get {
				return index;
			}
			set {
				index = value;
			}
		}
	}
    
    [System.Obsolete ("muss neu strukturiert werden")]
    public struct Ray {
		private TFlex.Drawing.Point origin;
		private Vector2D direction;
		/// <summary>
		/// Punkt auf der Geraden als Stützpunkt
		/// </summary>
		public TFlex.Drawing.Point Origin {
			get {
				return origin;
			}
		}
		/// <summary>
		/// Normierter Einheitsvektor, der die Richtung der Geraden angibt
		/// </summary>
		public Vector2D Direction {
			get {
				return direction;
			}
		}
		/// <summary>
		/// Konstruktor für Gerade bestimmt durch Stützpunkt und Richtungsvektor
		/// </summary>
		public Ray (TFlex.Drawing.Point origin, Vector2D direction) {
			this.origin = origin;
			// Normalising here lets PointAlong treat its argument as a distance, and FromEndpoints
			// relies on this to reach the midpoint.
			this.direction = direction.Normalized ();
		}
		/// <summary>
		/// Negativer Wert des Parameters ist ein Punkt in Richtung entgesetzt des Vektors
		/// </summary>
		public TFlex.Drawing.Point PointAlong (double distance) {
			return origin + direction * distance;
		}
		/// <summary>
		/// Lotfußpunkt des Punktes auf der Geraden
		/// </summary>
		public TFlex.Drawing.Point PointTowards (TFlex.Drawing.Point point) {
			// The projection length is the distance to the point times the cosine of the angle
			// between the direction and the offset. Points behind the origin therefore get a
			// negative value.
			double distance = global::GeometryTools.GeometryMath.DistanceTo (point, origin);
			Vector2D offset = Vector2D.Difference (point, origin);
			double projection = System.Math.Cos (Vector2D.AngleBetween (direction, offset)) * distance;
			return this.PointAlong (projection);
		}
		/// <summary>
		/// Schnittpunkt zweier Geraden
		/// </summary>
		public static TFlex.Drawing.Point Intersect (Ray first, Ray second) {
			// Solves first.origin + s·d1 = second.origin + t·d2 for t using 2D cross products.
			// Example: first at (0,0) heading (1,0) and second at (2,-1) heading (0,1) give
			// numerator 1 and denominator 1, so the result is (2,0). Parallel directions make the
			// denominator zero, so the factor is not finite.
			double factor = (first.origin.Y - second.origin.Y) * first.direction.X + (second.origin.X * first.direction.Y - first.origin.X * first.direction.Y);
			factor = factor / (second.direction.Y * first.direction.X - second.direction.X * first.direction.Y);
			return second.origin + second.direction * factor;
		}
		/// <summary>
		/// Mittelsenkrechte zweier Punkte
		/// </summary>
		public static Ray FromEndpoints (TFlex.Drawing.Point start, TFlex.Drawing.Point end) {
			// Example: start (0,0) and end (4,0) give a unit direction of (1,0). Moving half the
			// length, 2, lands on the midpoint (2,0), and the direction is then turned
			// perpendicular.
			Ray ray = new Ray (start, new Vector2D (end.X - start.X, end.Y - start.Y));
			double halfLength = global::GeometryTools.GeometryMath.DistanceTo (start, end) / 2d;
			TFlex.Drawing.Point midPoint = ray.PointAlong (halfLength);
			ray.origin = midPoint;
			ray.direction = ray.direction.Perpendicular ();
			return ray;
		}
		/// <summary>
		/// Kopie der Geraden
		/// </summary>
		public Ray Clone () {
			// Builds a fresh point from the coordinates and passes the direction through Copy; the
			// constructor then normalises it again.
			return new Ray (new TFlex.Drawing.Point (origin.X, origin.Y), direction.Copy ());
		}
	}
    
}
