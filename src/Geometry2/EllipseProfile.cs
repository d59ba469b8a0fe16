/*
 * Holds an ellipse either as two foci or as a point plus a centre, together with a distance value,
 * and derives its semi-axes from these. Either constructor, or the SumDistance setter, fills
 * semiMinor and semiMajor with the smaller and the larger of the given distance and a measured
 * one. CreateOutline turns the stored points into page nodes and a TFlex ellipse outline. It keeps
 * that outline so BoundingBox can read its bounds afterwards.
 */
namespace Geometry2 {
	/// <summary>
	/// Geometrie Ellipse
	/// </summary>
	[System.Obsolete ("muss neu strukturiert werden")]
	public class EllipseProfile {
		private int count;
		/// <summary>
		/// ist die Ellipse aus der Vorlage oder der selbst berechneten
		/// </summary>
		public int Count {
			get {
				return count;
			}
			set {
				count = value;
			}
		}
		private TFlex.Drawing.Point focus1;
		public TFlex.Drawing.Point Focus1 {
			get {
				return focus1;
			}
			set {
				focus1 = value;
			}
		}
		private TFlex.Drawing.Point focus2;
		public TFlex.Drawing.Point Focus2 {
			get {
				return focus2;
			}
			set {
				focus2 = value;
			}
		}
		private TFlex.Drawing.Point center;
		public TFlex.Drawing.Point Center {
			get {
				return center;
			}
			set {
				center = value;
			}
		}
		private double sumDistance;
		public double SumDistance {
			get {
				return sumDistance;
			}
			set {
				sumDistance = value;
				// Setting the value recomputes the semi-axes, and the focus-to-centre pair is
				// tested first. For a profile built from two foci, the centre is their midpoint,
				// so both branches measure the same half distance.
				if ( focus1.ToString () != null && center.ToString () !=null) {
					double distance = global::GeometryTools.GeometryMath.DistanceTo (focus1, center);
					if (distance > value) {
						semiMinor = value;
						semiMajor = distance;
					} else {
						semiMinor = distance;
						semiMajor = value;
					}
				} else if (focus1.ToString () != null && focus2.ToString () != null) {
					double halfDistance = global::GeometryTools.GeometryMath.DistanceTo (focus1, focus2) /2;
					if (halfDistance > value) {
						semiMinor = value;
						semiMajor = halfDistance;
					} else {
						semiMinor = halfDistance;
						semiMajor = value;
					}
				}
			}
		}
		private double semiMinor;
		public double SemiMinor {
			get {
				return semiMinor;
			}
		}
		private double semiMajor;
		public double SemiMajor {
			get {
				return semiMajor;
			}
		}
		public double Eccentricity {
			get {
				// On a default-constructed profile both semi-axes are zero, so the quotient is
				// NaN.
				return semiMinor/semiMajor;
			}
		}
		private TFlex.Drawing.Rectangle boundingBox;
		public TFlex.Drawing.Rectangle BoundingBox {
			get {
				// With an outline present, the box keeps only the outline's width and height, with
				// corners at (0, height) and (width, 0). Without an outline, the last computed box
				// is returned, or the default rectangle if none was computed.
				if (outline != null) {
					TFlex.Drawing.Rectangle bounds = outline.BoundRect;
					double left = 0;
					TFlex.Drawing.Point topLeft;
					TFlex.Drawing.Rectangle rect = bounds;
					topLeft = new TFlex.Drawing.Point (left, rect.Height);
					bounds = outline.BoundRect;
					boundingBox = new TFlex.Drawing.Rectangle (topLeft, new TFlex.Drawing.Point ( bounds.Width, 0));
					return boundingBox;
				} else {
					return boundingBox;
				}
			}
		}
		private TFlex.Model.Model3D.Geometry.EllipseCurve curve;
		public TFlex.Model.Model3D.Geometry.EllipseCurve Curve {
			get {
				return curve;
			}
		}
		private TFlex.Model.Model2D.Outline outline; // outline of  eliplse
		/// <summary>
		/// Set only by the centre-based constructor; it makes CreateOutline skip the two-focus
		/// branch.
		/// </summary>
		private bool centerBased;
		/// <summary>
		/// Konstruktor
		/// </summary>
		public EllipseProfile () {
		}
		/// <summary>
		/// Konstruktor
		/// </summary>
		public EllipseProfile (Vector2D first, Vector2D second, double distance, bool fromCenter = false) {
			if ( fromCenter == false) {
				focus1 = (TFlex.Drawing.Point)first;
				focus2 = (TFlex.Drawing.Point)second;
				sumDistance = distance;
				// Example: foci (0,0) and (6,0) with distance 5 give halfDistance 3, so semiMinor
				// is 3, semiMajor is 5 and the centre is (3,0).
				double halfDistance = Vector2D.DistanceBetween ((TFlex.Drawing.Point) first, (TFlex.Drawing.Point) second) / 2;
				if (halfDistance >distance) {
					semiMinor = distance;
					semiMajor = halfDistance;
				} else {
					semiMinor = halfDistance;
					semiMajor = distance;
				}
				center = (TFlex.Drawing.Point)new Vector2D ((first.X+second.X)/2, (first.Y+second.Y)/2);
			} else {
				focus1 = (TFlex.Drawing.Point)first;
				center = (TFlex.Drawing.Point)second;
				centerBased = true;
				sumDistance = distance;
				// Here the distance from the first point to the centre takes the place of half the
				// focus distance, and the larger value again becomes semiMajor.
				double centerDistance = Vector2D.DistanceBetween ((TFlex.Drawing.Point) first, (TFlex.Drawing.Point) second);
				if (centerDistance > distance) {
					semiMinor = distance;
					semiMajor = centerDistance;
				} else {
					semiMinor = centerDistance;
					semiMajor = distance;
				}
			}
		}
		/// <summary>
		/// Zeichnet die Ellipse nach Vorgabe der Ellipsen-Geometrie
		/// </summary>
		public TFlex.Model.Model2D.Outline CreateOutline (TFlex.Model.Document document, TFlex.Model.Page page) {
			// The two-focus branch is taken unless the profile was built from a centre; a
			// zero sumDistance skips drawing and returns the previous outline, or null.
			if (!centerBased && focus1.ToString () != null && focus2.ToString () != null && sumDistance != 0) {
				TFlex.Model.Model2D.FreeNode firstNode = new TFlex.Model.Model2D.FreeNode (document, (TFlex.Model.Parameter)focus1.X, (TFlex.Model.Parameter)focus1.Y);
				firstNode.Page = page;
				firstNode.Regenerate (false);
				TFlex.Model.Model2D.FreeNode secondNode = new TFlex.Model.Model2D.FreeNode (document, (TFlex.Model.Parameter)focus2.X, (TFlex.Model.Parameter)focus2.Y);
				secondNode.Page = page;
				secondNode.Regenerate (false);
				// Both focus nodes are placed on the page and regenerated before the outline that
				// refers to them is built. The result is kept in the field so BoundingBox can use
				// it.
				outline = new TFlex.Model.Model2D.TwoPointEllipseOutline (document, firstNode, secondNode, sumDistance);
				outline.Page = page;
				outline.Regenerate (false);
			} else if (focus1.ToString () != null && center.ToString () != null && sumDistance != 0) {
				TFlex.Model.Model2D.FreeNode vertexNode = new TFlex.Model.Model2D.FreeNode (document, (TFlex.Model.Parameter)focus1.X, (TFlex.Model.Parameter)focus1.Y);
				vertexNode.Page = page;
				vertexNode.Regenerate (false);
				TFlex.Model.Model2D.FreeNode centerNode = new TFlex.Model.Model2D.FreeNode (document, (TFlex.Model.Parameter)center.X, (TFlex.Model.Parameter)center.Y);
				centerNode.Page = page;
				centerNode.Regenerate (false);
				// sumDistance is passed unchanged to either outline kind, so the semi-axes
				// computed earlier do not affect what is drawn.
				outline = new TFlex.Model.Model2D.EllipseOutline (document, centerNode, vertexNode, sumDistance);
				outline.Page = page;
				outline.Regenerate (false);
			}
			return outline;
		}
	}
}
