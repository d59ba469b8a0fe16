/*
 * XML-serializable rod placement: RodID, alignment, angles and overhangs at both ends, a detail
 * contour, a material, a path, start and end cut contours and an up vector. Unlike Edge and
 * HoleSheet, its doubles have no Specified flags, so every angle and overhang is always written
 * and reads as 0 when absent.
 */
namespace WELBETOR.RalreRio.Plugins.Import.TmfFiles {
	using System.Xml.Serialization;
	
	[System.SerializableAttribute()]
	[System.Reflection.Obfuscation(Exclude=true)]
	public partial class MetalRodElement {
		
		/// <summary>
		/// RodID is an integer child element, distinct from the ID attribute. Nothing in this class
		/// resolves it to a MetalRod.
		/// </summary>
		private int rodIDField;
		
		private Align alignField;
		
		private double eyeAngleField;
		
		private double cutAngleStartField;
		
		private double cutAngleEndField;
		
		private double cutRotAngleStartField;
		
		private double cutRotAngleEndField;
		
		private double overhangStartField;
		
		private double overhangEndField;
		
		private DetailCountour detailContourField;
		
		private Material materialField;
		
		private MetalRodPath metalRodPathField;
		
		private CutHeadline cutHeadlineStartField;
		
		private CutHeadline cutHeadlineEndField;
		
		private Vector3D upField;
		
		private int idField;
		
		public int RodID {
			get {
				return this.rodIDField;
			}
			set {
				this.rodIDField = value;
			}
		}
		
		public Align Align {
			get {
				return this.alignField;
			}
			set {
				this.alignField = value;
			}
		}
		
		public double EyeAngle {
			get {
				return this.eyeAngleField;
			}
			set {
				this.eyeAngleField = value;
			}
		}
		
		public double CutAngleStart {
			get {
				return this.cutAngleStartField;
			}
			set {
				this.cutAngleStartField = value;
			}
		}
		
		public double CutAngleEnd {
			get {
				return this.cutAngleEndField;
			}
			set {
				this.cutAngleEndField = value;
			}
		}
		
		public double CutRotAngleStart {
			get {
				return this.cutRotAngleStartField;
			}
			set {
				this.cutRotAngleStartField = value;
			}
		}
		
		public double CutRotAngleEnd {
			get {
				return this.cutRotAngleEndField;
			}
			set {
				this.cutRotAngleEndField = value;
			}
		}
		
		public double OverhangStart {
			get {
				return this.overhangStartField;
			}
			set {
				this.overhangStartField = value;
			}
		}
		
		public double OverhangEnd {
			get {
				return this.overhangEndField;
			}
			set {
				this.overhangEndField = value;
			}
		}
		
		/// <summary>
		/// The XML element name comes from the property name, DetailContour, not from the type
		/// name.
		/// </summary>
		public DetailCountour DetailContour {
			get {
				return this.detailContourField;
			}
			set {
				this.detailContourField = value;
			}
		}
		
		public Material Material {
			get {
				return this.materialField;
			}
			set {
				this.materialField = value;
			}
		}
		
		/// <summary>
		/// MetalRodPath, both CutHeadline members and Up are references that stay null when their
		/// elements are missing.
		/// </summary>
		public MetalRodPath MetalRodPath {
			get {
				return this.metalRodPathField;
			}
			set {
				this.metalRodPathField = value;
			}
		}
		
		public CutHeadline CutHeadlineStart {
			get {
				return this.cutHeadlineStartField;
			}
			set {
				this.cutHeadlineStartField = value;
			}
		}
		
		public CutHeadline CutHeadlineEnd {
			get {
				return this.cutHeadlineEndField;
			}
			set {
				this.cutHeadlineEndField = value;
			}
		}
		
		public Vector3D Up {
			get {
				return this.upField;
			}
			set {
				this.upField = value;
			}
		}
		
		/// <summary>
		/// ID is the only member of this class written as an XML attribute.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int ID {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
	}
}
