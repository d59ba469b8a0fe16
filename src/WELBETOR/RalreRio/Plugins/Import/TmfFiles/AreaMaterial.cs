/*
 * XML-serializable area material: string identifier and description texts, a hole sheet flag and a
 * nested HoleSheet, with ID written as an attribute.
 */
namespace WELBETOR.RalreRio.Plugins.Import.TmfFiles {
	using System.Xml.Serialization;
	
	[System.SerializableAttribute()]
	[System.Reflection.Obfuscation(Exclude=true)]
	public partial class AreaMaterial {
		
		private string areaMaterialIDField;
		
		private string descriptionField;
		
		private string shortDescriptionField;
		
		private string normField;
		
		private int holeSheetFlagField;
		
		private HoleSheet holeSheetField;
		
		private int idField;
		
		public string AreaMaterialID
		{
			get
			{
				return this.areaMaterialIDField;
			}
			set
			{
				this.areaMaterialIDField = value;
			}
		}
		
		public string Description
		{
			get
			{
				return this.descriptionField;
			}
			set
			{
				this.descriptionField = value;
			}
		}
		
		public string ShortDescription
		{
			get
			{
				return this.shortDescriptionField;
			}
			set
			{
				this.shortDescriptionField = value;
			}
		}
		
		public string Norm
		{
			get
			{
				return this.normField;
			}
			set
			{
				this.normField = value;
			}
		}
		
		/// <summary>
		/// HoleSheetFlag has no Specified flag, so it always serializes and reads as 0 when
		/// missing. Nothing here keeps it consistent with HoleSheet, which is null when its element
		/// is absent.
		/// </summary>
		public int HoleSheetFlag
		{
			get
			{
				return this.holeSheetFlagField;
			}
			set
			{
				this.holeSheetFlagField = value;
			}
		}
		
		public HoleSheet HoleSheet
		{
			get
			{
				return this.holeSheetField;
			}
			set
			{
				this.holeSheetField = value;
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
