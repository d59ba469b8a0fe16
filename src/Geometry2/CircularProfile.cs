namespace Geometry2 {
	/// <summary>
	/// Klasse zur Kreisgeometrie
	/// </summary>
	[System.Obsolete ("muss neu strukturiert werden")]
	public class CircularProfile {
		private int sides;
		public int Sides {
			get {
				return sides;
			}
			set {
				sides = value;
			}
		}
		private TFlex.Drawing.Point center;
		/// <summary>
		/// Mittelpunkt des Kreises
		/// </summary>
		public TFlex.Drawing.Point Center {
			get {
				return center;
			}
			set {
				center = value;
			}
		}
		private double radius;
		/// <summary>
		/// Radius des Kreises
		/// </summary>
		public double Radius {
			get {
				return radius;
			}
			set {
				radius = value;
			}
		}
		private double circumference;
		/// <summary>
		/// Umfang des Kreises
		/// </summary>
		public double Circumference {
			get {
				// Recomputed on every read, so it always follows the current Radius.
				circumference = 2 * System.Math.PI * radius;
				return circumference;
			}
		}
		//------------------------Methods-------------------------------------------------------
		/// <summary>
		/// Zeichnet den Kreis auf der angegebenen Seite
		/// </summary>
		public TFlex.Model.Model2D.Outline CreateOutline (TFlex.Model.Document document, TFlex.Model.Page page) {
			TFlex.Model.Document targetDocument = document;
			TFlex.Drawing.Point centerPoint = this.Center;
			// Point coordinates become model Parameters; the node is regenerated before the circle
			// that refers to it is built.
			TFlex.Model.Parameter x = (TFlex.Model.Parameter)centerPoint.X;
			centerPoint = this.Center;
			TFlex.Model.Parameter y = (TFlex.Model.Parameter)centerPoint.Y;
			TFlex.Model.Model2D.FreeNode node = new TFlex.Model.Model2D.FreeNode (targetDocument, x, y);
			node.Page = page;
			node.Regenerate (false);
			// The circle takes the radius field as it is now; the Sides value is not used when
			// drawing.
			TFlex.Model.Model2D.CircleOutline outline = new TFlex.Model.Model2D.CircleOutline (document, node, radius);
			outline.Page = page;
			outline.Regenerate (false);
			return outline;
		}
		/// <summary>
		/// Erzeugt die Kreisgeometrie aus einer Kreisgeometrie des Modells
		/// </summary>
		public static CircularProfile FromCircleGeometry (TFlex.Model.Model2D.CircleGeometry geometry) {
			// Only the centre and radius are copied; Sides stays zero.
			return new CircularProfile () {
				center = new TFlex.Drawing.Point (geometry.CenterX, geometry.CenterY),
				radius = geometry.Radius
			};
		}
	}
}
