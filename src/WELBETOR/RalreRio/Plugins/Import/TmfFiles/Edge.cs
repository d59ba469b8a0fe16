/*
 * XML-serializable contour edge: a LineType plus fields for several edge shapes at once, namely
 * six points and six scalar radii and angles. Which members matter for a given edge is not decided
 * here. Every point is a reference that is null when absent, and each double is paired with a
 * Specified flag that records whether its element was present.
 */
namespace WELBETOR.RalreRio.Plugins.Import.TmfFiles {
	using System.Xml.Serialization;
	
	[System.SerializableAttribute()]
	[System.Reflection.Obfuscation(Exclude=true)]
	public partial class Edge {
		
		/// <summary>
		/// LineType has no Specified flag, so it is always written and holds the enum's zero value
		/// when absent on read.
		/// </summary>
		private LineType lineTypeField;
		
		private Vector3D startPointField;
		
		private Vector3D endPointField;
		
		private Vector3D vertex1Field;
		
		private Vector3D vertex2Field;
		
		private Vector3D arcPointField;
		
		private Vector3D centerPointField;
		
		private double radiusMajorField;
		
		private bool radiusMajorFieldSpecified;
		
		private double radiusMinorField;
		
		private bool radiusMinorFieldSpecified;
		
		private double startAngleField;
		
		private bool startAngleFieldSpecified;
		
		private double endAngleField;
		
		private bool endAngleFieldSpecified;
		
		private double radiusField;
		
		private bool radiusFieldSpecified;
		
		private double rotationAngleField;
		
		private bool rotationAngleFieldSpecified;
		
		private int idField;
		
		public LineType LineType
		{
			get
			{
				return this.lineTypeField;
			}
			set
			{
				this.lineTypeField = value;
			}
		}
		
		/// <summary>
		/// Null when the StartPoint element is missing. Passing it to the MetalExtensions helpers
		/// would then throw NullReferenceException, and the same holds for the other five points.
		/// </summary>
		public Vector3D StartPoint
		{
			get
			{
				return this.startPointField;
			}
			set
			{
				this.startPointField = value;
			}
		}
		
		public Vector3D EndPoint
		{
			get
			{
				return this.endPointField;
			}
			set
			{
				this.endPointField = value;
			}
		}
		
		public Vector3D Vertex1
		{
			get
			{
				return this.vertex1Field;
			}
			set
			{
				this.vertex1Field = value;
			}
		}
		
		public Vector3D Vertex2
		{
			get
			{
				return this.vertex2Field;
			}
			set
			{
				this.vertex2Field = value;
			}
		}
		
		public Vector3D ArcPoint
		{
			get
			{
				return this.arcPointField;
			}
			set
			{
				this.arcPointField = value;
			}
		}
		
		public Vector3D CenterPoint
		{
			get
			{
				return this.centerPointField;
			}
			set
			{
				this.centerPointField = value;
			}
		}
		
		public double RadiusMajor
		{
			get
			{
				return this.radiusMajorField;
			}
			set
			{
				this.radiusMajorField = value;
			}
		}
		
		/// <summary>
		/// XmlSerializer sets this to true when it reads RadiusMajor and writes RadiusMajor only
		/// while it is true. Assigning RadiusMajor without setting this flag loses the value on
		/// save.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RadiusMajorSpecified
		{
			get
			{
				return this.radiusMajorFieldSpecified;
			}
			set
			{
				this.radiusMajorFieldSpecified = value;
			}
		}
		
		public double RadiusMinor
		{
			get
			{
				return this.radiusMinorField;
			}
			set
			{
				this.radiusMinorField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RadiusMinorSpecified
		{
			get
			{
				return this.radiusMinorFieldSpecified;
			}
			set
			{
				this.radiusMinorFieldSpecified = value;
			}
		}
		
		public double StartAngle
		{
			get
			{
				return this.startAngleField;
			}
			set
			{
				this.startAngleField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool StartAngleSpecified
		{
			get
			{
				return this.startAngleFieldSpecified;
			}
			set
			{
				this.startAngleFieldSpecified = value;
			}
		}
		
		public double EndAngle
		{
			get
			{
				return this.endAngleField;
			}
			set
			{
				this.endAngleField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool EndAngleSpecified
		{
			get
			{
				return this.endAngleFieldSpecified;
			}
			set
			{
				this.endAngleFieldSpecified = value;
			}
		}
		
		/// <summary>
		/// Radius is separate from RadiusMajor and RadiusMinor, each with its own flag, so any
		/// combination of the three can be present.
		/// </summary>
		public double Radius
		{
			get
			{
				return this.radiusField;
			}
			set
			{
				this.radiusField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RadiusSpecified
		{
			get
			{
				return this.radiusFieldSpecified;
			}
			set
			{
				this.radiusFieldSpecified = value;
			}
		}
		
		public double RotationAngle
		{
			get
			{
				return this.rotationAngleField;
			}
			set
			{
				this.rotationAngleField = value;
			}
		}
		
		/// <summary>
		/// Follows the same pairing: RotationAngle is written only while this is true, so an absent
		/// angle can be told apart from an angle of 0.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RotationAngleSpecified
		{
			get
			{
				return this.rotationAngleFieldSpecified;
			}
			set
			{
				this.rotationAngleFieldSpecified = value;
			}
		}
		
		/// <summary>
		/// Written as an attribute on the Edge element rather than as a child element.
		/// </summary>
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
