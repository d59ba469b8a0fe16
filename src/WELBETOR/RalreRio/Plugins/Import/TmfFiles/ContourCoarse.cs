/*
 * XML-serializable contour with a center point and an edge list. It has the same shape as
 * ContourFine and ContourMedium, and MetalRod holds one of each.
 */
namespace WELBETOR.RalreRio.Plugins.Import.TmfFiles {
	using System.Xml.Serialization;
	
	[System.SerializableAttribute()]
	[System.Reflection.Obfuscation(Exclude=true)]
	public partial class ContourCoarse {
		
		private Vector3D contourCenterPointField;
		
		private Edge[] contourField;
		
		public Vector3D ContourCenterPoint
		{
			get
			{
				return this.contourCenterPointField;
			}
			set
			{
				this.contourCenterPointField = value;
			}
		}
		
		/// <summary>
		/// Written as a Contour element that wraps Edge items. Null entries are skipped.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("Edge", IsNullable=false)]
		public Edge[] Contour
		{
			get
			{
				return this.contourField;
			}
			set
			{
				this.contourField = value;
			}
		}
	}
}
