/*
 * Describes a circular arc by its start point, end point, a point on the arc and a centre, and
 * turns it into a TFlex three-point arc outline. FromThreePoints finds the centre where the
 * perpendicular bisectors of start–middle and middle–end meet. FromStartEndCenter takes the centre
 * as given, and FromCircleArc reads the three points from model geometry. CreateOutline links the
 * arc into a chain of outlines by reusing the caller's nodes, and it hands back the node the next
 * segment should start from.
 */
namespace Shapes {
	/// <summary>
	/// Drei Punkte winkel (Kreisbogen)
	/// </summary>
	[System.Obsolete ("muss neu strukturiert werden")]
	public class ThreePointArc : Geometry2.OutlineBase {
		private int segments;
		private TFlex.Drawing.Point startPoint;
		private TFlex.Drawing.Point endPoint;
		private TFlex.Drawing.Point arcPoint;
		private TFlex.Drawing.Point center;
		private double radius;
		private double startAngle;
		private double endAngle;
		private double arcLength;
		/// <summary>
		/// 0=DPKreis, 1=FPKreis.
		/// </summary>
		public override int Segments()
		{
			return segments;
		}

		/// <summary>
		/// Index writes the same field that Segments reads.
		/// </summary>
		public override void Index(int value)
		{
			segments = value;
		}
		/// <summary>
		/// Anfangspunkt des Kreisbogens
		/// </summary>
		public override TFlex.Drawing.Point StartPoint()
		{
			return startPoint;
		}

		public override void StartPoint(TFlex.Drawing.Point value)
		{
			startPoint = value;
		}
		/// <summary>
		/// Endpunkt des Kreisbogens
		/// </summary>
		public override TFlex.Drawing.Point EndPoint()
		{
			return endPoint;
		}

		public override void EndPoint(TFlex.Drawing.Point value)
		{
			endPoint = value;
		}
		/// <summary>
		/// Punkt auf dem Kreisbogen
		/// </summary>
		public new TFlex.Drawing.Point IsReversed {
			get {
				return arcPoint;
			}
			set {
				arcPoint = value;
			}
		}
		/// <summary>
		/// Mittelpunkt des Kreisbogens
		/// </summary>
		public TFlex.Drawing.Point Center {
			get {
				return center;
			}
			set {
				center = value;
			}
		}
		/// <summary>
		/// Radius des Kreisbogens
		/// </summary>
		public double Radius {
			get {
				return radius;
			}
			set {
				radius = value;
			}
		}
		/// <summary>
		/// Startwinkel des Kreisbogens
		/// </summary>
		public double StartAngle {
			get {
				return startAngle;
			}
			set {
				startAngle = value;
			}
		}
		/// <summary>
		/// Endwinkel des Kreisbogens
		/// </summary>
		public double EndAngle {
			get {
				return endAngle;
			}
			set {
				endAngle = value;
			}
		}
		/// <summary>
		/// Länge des Kreisbogens
		/// </summary>
		public override double ArcLength()
		{
			double angle = 0;
			Geometry2.Vector2D toStart = new Geometry2.Vector2D (startPoint.X-center.X, startPoint.Y-center.Y);
			Geometry2.Vector2D toEnd = new Geometry2.Vector2D (endPoint.X-center.X, endPoint.Y-center.Y);
			Geometry2.Vector2D startDirection = toStart.Normalized ();
			Geometry2.Vector2D endDirection = toEnd.Normalized ();
			// Acos of the dot product of the two unit vectors yields 0 to 180 degrees, so the
			// length is that of an arc spanning at most half a circle. Example: centre (0,0),
			// start (1,0) and end (0,1) give 90 degrees and radius 1, for a length of about 1.571.
			angle = System.Math.Acos (startDirection.X*endDirection.X+startDirection.Y*endDirection.Y)*180/System.Math.PI;
			// Radius is taken as the distance from the centre to the start point.
			double arcRadius = global::GeometryTools.GeometryMath.DistanceTo (center, startPoint);
			// The result is also stored in arcLength.
			arcLength = arcRadius*(System.Math.PI*angle/180);
			return arcLength;
		}
		/// <summary>
		/// Returns calculated three-points circular arc
		/// </summary>
		public static ThreePointArc FromThreePoints (TFlex.Drawing.Point start, TFlex.Drawing.Point end, TFlex.Drawing.Point middle) {
			Geometry2.Ray firstBisector = Geometry2.Ray.FromEndpoints (start, middle);
			Geometry2.Ray secondBisector = Geometry2.Ray.FromEndpoints (middle, end);
			// Example: start (1,0), middle (0,1) and end (-1,0) give bisectors through (0.5,0.5)
			// and (-0.5,0.5) that meet at (0,0). Collinear points give parallel bisectors. Radius
			// and angles are left unset.
			TFlex.Drawing.Point centerPoint = Geometry2.Ray.Intersect (firstBisector, secondBisector);
			return new ThreePointArc () {
					startPoint = start,
					endPoint = end,
					arcPoint = middle,
					center = centerPoint
				};
		}
		/// <summary>
		/// Kreisbogen aus Start-, End- und Mittelpunkt
		/// </summary>
		public static ThreePointArc FromStartEndCenter (TFlex.Drawing.Point start, TFlex.Drawing.Point end, TFlex.Drawing.Point centerPoint) {
			// The arc point is not set here; ArcLength needs only the start, end and centre.
			return new ThreePointArc () {
					startPoint = start,
					endPoint = end,
					center = centerPoint
				};
		}
		/// <summary>
		/// Methode ArcOutline
		/// </summary>
		/// <param name="document">Dokument, in dem der Bogen erzeugt wird.</param>
		/// <param name="page">Zeichnung</param>
		/// <param name="currentNode">Node, der Übergeben wird.</param> 
		/// <param name="nextNode">Endpunkt vom Bogen</param>
		/// <param name="firstNode">Startpunkt vom Bogen</param>
		/// <param name="endNode">Node am anderen Ende vom Bogen</param>
		public override TFlex.Model.Model2D.Outline CreateOutline (TFlex.Model.Document document, TFlex.Model.Page page, TFlex.Model.Model2D.Node currentNode, out TFlex.Model.Model2D.Node nextNode, out TFlex.Model.Model2D.Node firstNode, TFlex.Model.Model2D.Node endNode = null) {
			TFlex.Model.Model2D.Node startNode = currentNode;
			TFlex.Model.Model2D.Node finishNode = endNode;
			TFlex.Model.Model2D.Node middleNode = null;
			// When reversed, the caller's end node becomes the arc start and the current node
			// becomes the arc finish.
			if (base.IsReversed()) {
				startNode = endNode;
				finishNode = currentNode;
			}
			TFlex.Drawing.Point point;
			// A missing start or finish node is created as a free node at the stored StartPoint or
			// EndPoint, then placed on the page and regenerated. The middle node is always new and
			// is built from the arc point.
			if (startNode == null) {
				point = this.StartPoint();
				TFlex.Model.Parameter startX = (TFlex.Model.Parameter)point.X;
				point = this.StartPoint();
				startNode = new TFlex.Model.Model2D.FreeNode (document, startX, (TFlex.Model.Parameter)point.Y);
				startNode.Page = page;
				startNode.Regenerate (false);
			}
			if (finishNode == null) {
				point = this.EndPoint();
				TFlex.Model.Parameter endX = (TFlex.Model.Parameter)point.X;
				point = this.EndPoint();
				finishNode = new TFlex.Model.Model2D.FreeNode (document, endX, (TFlex.Model.Parameter)point.Y);
				finishNode.Page = page;
				finishNode.Regenerate (false);
			}
			if (middleNode == null) {
				point = this.IsReversed;
				TFlex.Model.Parameter middleX = (TFlex.Model.Parameter)point.X;
				point = this.IsReversed;
				middleNode = new TFlex.Model.Model2D.FreeNode (document, middleX, (TFlex.Model.Parameter)point.Y);
				middleNode.Page = page;
				middleNode.Regenerate (false);
			}
			TFlex.Model.Model2D.ThreePointArcOutline outline = new TFlex.Model.Model2D.ThreePointArcOutline (document, startNode, middleNode, finishNode);
			outline.Page = page;
			outline.Regenerate (false);
			// nextNode is the node the following segment should attach to. Example: with no
			// reversal, currentNode N and no endNode, the arc runs from N to a new node at
			// EndPoint, and that new node is returned.
			if (base.IsReversed()) {
				nextNode = startNode;
			} else {
				nextNode = finishNode;
			}
			firstNode = startNode;
			return outline;
		}
		/// <summary>
		/// Returns ThreePointArcGeometry
		/// </summary>
		public static ThreePointArc FromCircleArc (TFlex.Model.Model2D.CircleArcGeometry geometry) {
			double startX = 0;
			double startY = 0;
			double endX = 0;
			double endY = 0;
			double middleX = 0;
			double middleY = 0;
			// GetThreePoints yields start, middle, end, while FromThreePoints takes start, end,
			// middle, which is why the arguments are reordered.
			geometry.GetThreePoints ( out startX, out startY, out middleX, out middleY, out endX, out endY);
			return FromThreePoints ( new TFlex.Drawing.Point (startX, startY), new TFlex.Drawing.Point (endX, endY), new TFlex.Drawing.Point (middleX, middleY));
		}      
	}
}
