/*
 * XML-serializable material with a string ID, a description and a density. Area3D and
 * MetalRodElement each hold one.
 */
namespace WELBETOR.RalreRio.Plugins.Import.TmfFiles {
	using System.Xml.Serialization;
	
	[System.SerializableAttribute()]
	[System.Reflection.Obfuscation(Exclude=true)]
	public partial class Material {
		
		private string materialIDField;
		
		private string descriptionField;
		
		private double densityField;
		
		public string MaterialID
		{
			get
			{
				return this.materialIDField;
			}
			set
			{
				this.materialIDField = value;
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
		
		/// <summary>
		/// Density has no Specified flag, so it always serializes and reads as 0 when its element
		/// is missing.
		/// </summary>
		public double Density
		{
			get
			{
				return this.densityField;
			}
			set
			{
				this.densityField = value;
			}
		}
	}
}
