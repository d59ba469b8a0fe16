/*
 * Root of the XML-serializable export: a header plus arrays of area materials, areas, metal rods
 * and rod elements. Each array is null when its elements are absent, and MetalExtensions.IsEmpty
 * tests exactly these four.
 */
namespace WELBETOR.RalreRio.Plugins.Import.TmfFiles {
	using System.Xml.Serialization;
	
	[System.SerializableAttribute()]
	[System.Reflection.Obfuscation(Exclude=true)]
	public partial class MetalExportTo3D {
		
		private THeader _tHeader;
		
		private AreaMaterial[] areaMaterialsField;
		
		private Area3D[] areaField;

		private MetalRod[] metalRodsField;

		private MetalRodElement[] metalRodElementField;
		
		public THeader THeader {
			get {
				return this._tHeader;
			}
			set {
				this._tHeader = value;
			}
		}
		
		/// <summary>
		/// XmlArrayItem gives a wrapping AreaMaterials element with AreaMaterial children, and
		/// MetalRods uses the same layout.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("AreaMaterial", IsNullable=false)]
		public AreaMaterial[] AreaMaterials {
			get {
				return this.areaMaterialsField;
			}
			set {
				this.areaMaterialsField = value;
			}
		}
		
		/// <summary>
		/// XmlElement on an array drops the wrapper, so each Area3D is a repeated Area element
		/// directly under the root, as is each MetalRodElement.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Area")]
		public Area3D[] Area {
			get {
				return this.areaField;
			}
			set {
				this.areaField = value;
			}
		}
		
		[System.Xml.Serialization.XmlArrayItemAttribute("MetalRod", IsNullable=false)]
		public MetalRod[] MetalRods {
			get {
				return this.metalRodsField;
			}
			set {
				this.metalRodsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("MetalRodElement")]
		public MetalRodElement[] MetalRodElement {
			get {
				return this.metalRodElementField;
			}
			set {
				this.metalRodElementField = value;
			}
		}
	}
}
