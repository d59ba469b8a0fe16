/*
 * XML-serializable hole sheet parameters nested in AreaMaterial: two integer type codes, then four
 * dimensions and a rotation. The integer codes are always serialized. Each double is paired with a
 * Specified flag that XmlSerializer reads and writes, so an absent dimension can be told from a
 * zero one.
 */
namespace WELBETOR.RalreRio.Plugins.Import.TmfFiles {
	using System.Xml.Serialization;
	
	[System.SerializableAttribute()]
	[System.Reflection.Obfuscation(Exclude=true)]
	public partial class HoleSheet {
		
		/// <summary>
		/// HoleType and SheetType have no Specified flag, so a missing element leaves them at 0,
		/// the same as an explicit 0.
		/// </summary>
		private int holeTypeField;
		
		private int sheetTypeField;
		
		private double horizontal_P1Field;
		
		private bool horizontal_P1FieldSpecified;
		
		private double vertical_P2Field;
		
		private bool vertical_P2FieldSpecified;
		
		private double width_WField;
		
		private bool width_WFieldSpecified;
		
		private double height_HField;
		
		private bool height_HFieldSpecified;
		
		private double holeRotationField;
		
		private bool holeRotationFieldSpecified;
		
		public int HoleType
		{
			get
			{
				return this.holeTypeField;
			}
			set
			{
				this.holeTypeField = value;
			}
		}
		
		public int SheetType
		{
			get
			{
				return this.sheetTypeField;
			}
			set
			{
				this.sheetTypeField = value;
			}
		}
		
		public double Horizontal_P1
		{
			get
			{
				return this.horizontal_P1Field;
			}
			set
			{
				this.horizontal_P1Field = value;
			}
		}
		
		/// <summary>
		/// When false, Horizontal_P1 is left out of the output even if it holds a nonzero value.
		/// Reading a file that contains the element sets this flag to true.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Horizontal_P1Specified
		{
			get
			{
				return this.horizontal_P1FieldSpecified;
			}
			set
			{
				this.horizontal_P1FieldSpecified = value;
			}
		}
		
		public double Vertical_P2
		{
			get
			{
				return this.vertical_P2Field;
			}
			set
			{
				this.vertical_P2Field = value;
			}
		}
		
		/// <summary>
		/// Vertical_P2, Width_W and Height_H follow the same rule, and each must have its flag set
		/// before saving for its value to be written.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Vertical_P2Specified
		{
			get
			{
				return this.vertical_P2FieldSpecified;
			}
			set
			{
				this.vertical_P2FieldSpecified = value;
			}
		}
		
		public double Width_W
		{
			get
			{
				return this.width_WField;
			}
			set
			{
				this.width_WField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Width_WSpecified
		{
			get
			{
				return this.width_WFieldSpecified;
			}
			set
			{
				this.width_WFieldSpecified = value;
			}
		}
		
		public double Height_H
		{
			get
			{
				return this.height_HField;
			}
			set
			{
				this.height_HField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Height_HSpecified
		{
			get
			{
				return this.height_HFieldSpecified;
			}
			set
			{
				this.height_HFieldSpecified = value;
			}
		}
		
		public double HoleRotation
		{
			get
			{
				return this.holeRotationField;
			}
			set
			{
				this.holeRotationField = value;
			}
		}
		
		/// <summary>
		/// HoleRotation uses the same flag rule. Area3D carries its own HoleSheetRotation, which
		/// this class does not read or combine.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool HoleRotationSpecified
		{
			get
			{
				return this.holeRotationFieldSpecified;
			}
			set
			{
				this.holeRotationFieldSpecified = value;
			}
		}
	}
}
