/*
 * XML-serializable area record: a link to an area material by integer ID, sheet dimensions and
 * rotation, a clip hole value, its own Material and a contour of edges. XmlSerializer maps each
 * public property to a child element, except ID, which is written as an attribute.
 */
namespace WELBETOR.RalreRio.Plugins.Import.TmfFiles {
	using System.Xml.Serialization;
	
	[System.SerializableAttribute()]
	[System.Reflection.Obfuscation(Exclude=true)]
	public partial class Area3D {
		
		private int linkAreaMaterialIDField;
		
		private double frameDistanceField;
		
		private bool frameDistanceFieldSpecified;
		
		private double thicknessField;
		
		private double holeSheetRotationField;
		
		private int clipHoleField;
		
		private bool clipHoleFieldSpecified;
		
		private Material materialField;
		
		private Edge[] contourField;
		
		private int idField;
		
		/// <summary>
		/// This int has no Specified flag, so it is always written and reads as 0 when its element
		/// is missing, the same as an explicit 0.
		/// </summary>
		public int LinkAreaMaterialID
		{
			get
			{
				return this.linkAreaMaterialIDField;
			}
			set
			{
				this.linkAreaMaterialIDField = value;
			}
		}
		
		public double FrameDistance
		{
			get
			{
				return this.frameDistanceField;
			}
			set
			{
				this.frameDistanceField = value;
			}
		}
		
		/// <summary>
		/// XmlSerializer writes FrameDistance only while this flag is true and sets the flag to
		/// true when it reads the element. A caller who assigns FrameDistance must also set this
		/// flag, or the value is dropped on save.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool FrameDistanceSpecified
		{
			get
			{
				return this.frameDistanceFieldSpecified;
			}
			set
			{
				this.frameDistanceFieldSpecified = value;
			}
		}
		
		public double Thickness
		{
			get
			{
				return this.thicknessField;
			}
			set
			{
				this.thicknessField = value;
			}
		}
		
		public double HoleSheetRotation
		{
			get
			{
				return this.holeSheetRotationField;
			}
			set
			{
				this.holeSheetRotationField = value;
			}
		}
		
		public int ClipHole
		{
			get
			{
				return this.clipHoleField;
			}
			set
			{
				this.clipHoleField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ClipHoleSpecified
		{
			get
			{
				return this.clipHoleFieldSpecified;
			}
			set
			{
				this.clipHoleFieldSpecified = value;
			}
		}
		
		public Material Material
		{
			get
			{
				return this.materialField;
			}
			set
			{
				this.materialField = value;
			}
		}
		
		/// <summary>
		/// Serialized as a Contour element that wraps one Edge element per item. Null entries are
		/// skipped rather than written as nil elements.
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
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int ID
		{
			get
			{
				return this.idField;
			}
			set
			{
				this.idField = value;
			}
		}
	}
}
