namespace Geometry2 {
	/// <summary>
	/// common parameters for arcs and circles
	/// </summary>
	[System.Obsolete ("muss neu strukturiert werden")]
	public abstract class OutlineBase {
		private bool isReversed;
		/// <summary>
		/// 0=DPKreis, 1=FPKreis.
		/// </summary>
		public abstract int Segments();
		public abstract void Index(int value);
		/// <summary>
		/// Anfangspunkt des Kreisbogens
		/// </summary>
		public abstract TFlex.Drawing.Point StartPoint();
		public abstract void StartPoint(TFlex.Drawing.Point value);
		/// <summary>
		/// Endpunkt des Kreisbogens
		/// </summary>
		public abstract TFlex.Drawing.Point EndPoint();
		public abstract void EndPoint(TFlex.Drawing.Point value);
		/// <summary>
		/// Länge des Kreisbogens
		/// </summary>
		public abstract double ArcLength();
		/// <summary>
		/// Erzeugt die Kontur auf der angegebenen Seite
		/// </summary>
		public abstract TFlex.Model.Model2D.Outline CreateOutline (TFlex.Model.Document document, TFlex.Model.Page page, TFlex.Model.Model2D.Node currentNode, out TFlex.Model.Model2D.Node nextNode, out TFlex.Model.Model2D.Node firstNode, TFlex.Model.Model2D.Node endNode = null);
		/// <summary>
		/// Kennung ob die Richtung umgekehrt ist
		/// </summary>
		public bool IsReversed() {
			return isReversed;
		}
		public void IsReversed(bool value) {
			isReversed = value;
		}
	}
}
