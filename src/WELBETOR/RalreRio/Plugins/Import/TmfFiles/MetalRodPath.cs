/*
 * XML-serializable rod path with a start point and an edge list, held by MetalRodElement.
 */
namespace WELBETOR.RalreRio.Plugins.Import.TmfFiles {
	using System.Xml.Serialization;
	
	[System.SerializableAttribute()]
	[System.Reflection.Obfuscation(Exclude=true)]
	public partial class MetalRodPath {
		
		private Vector3D metalRodPathStartField;
		
		private Edge[] contourField;
		
		public Vector3D MetalRodPathStart {
			get {
				return this.metalRodPathStartField;
			}
			set {
				this.metalRodPathStartField = value;
			}
		}
		
		/// <summary>
		/// Serialized as a Contour wrapper around Edge items, the same layout the contour classes
		/// use.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("Edge", IsNullable=false)]
		public Edge[] Contour {
			get {
				return this.contourField;
			}
			set {
				this.contourField = value;
			}
		}
	}
}
