/*
 * XML-serializable metal rod: string identifiers and texts, an optional profile type and parameter
 * count, a ParaList string, and three contours of separate types with the same shape. ID is
 * serialized as an attribute, apart from the string MetalRodID element.
 */
namespace WELBETOR.RalreRio.Plugins.Import.TmfFiles {
	using System.Xml.Serialization;
	
	[System.SerializableAttribute()]
	[System.Reflection.Obfuscation(Exclude=true)]
	public partial class MetalRod {
		
		private string metalRodIDField;
		
		private string descriptionField;
		
		private string shortDescriptionField;
		
		private string normField;
		
		private int profileTypeField;
		
		private bool profileTypeFieldSpecified;
		
		private int paraCountField;
		
		private bool paraCountFieldSpecified;
		
		private string paraListField;
		
		private ContourFine contourFineField;
		
		private ContourMedium contourMediumField;
		
		private ContourCoarse contourCoarseField;
		
		private int idField;
		
		public string MetalRodID
		{
			get
			{
				return this.metalRodIDField;
			}
			set
			{
				this.metalRodIDField = value;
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
		
		public int ProfileType
		{
			get
			{
				return this.profileTypeField;
			}
			set
			{
				this.profileTypeField = value;
			}
		}
		
		/// <summary>
		/// ProfileType is written only while this flag is true, and reading a ProfileType element
		/// sets it to true. Without the element, the profile type reads as 0.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ProfileTypeSpecified
		{
			get
			{
				return this.profileTypeFieldSpecified;
			}
			set
			{
				this.profileTypeFieldSpecified = value;
			}
		}
		
		public int ParaCount
		{
			get
			{
				return this.paraCountField;
			}
			set
			{
				this.paraCountField = value;
			}
		}
		
		/// <summary>
		/// ParaCount follows the same flag rule. ParaList is a single string, and nothing here
		/// checks that it agrees with ParaCount.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ParaCountSpecified
		{
			get
			{
				return this.paraCountFieldSpecified;
			}
			set
			{
				this.paraCountFieldSpecified = value;
			}
		}
		
		public string ParaList
		{
			get
			{
				return this.paraListField;
			}
			set
			{
				this.paraListField = value;
			}
		}
		
		/// <summary>
		/// Each of the three contours is null when its element is absent, so any of them may be
		/// missing independently of the others.
		/// </summary>
		public ContourFine ContourFine
		{
			get
			{
				return this.contourFineField;
			}
			set
			{
				this.contourFineField = value;
			}
		}
		
		public ContourMedium ContourMedium
		{
			get
			{
				return this.contourMediumField;
			}
			set
			{
				this.contourMediumField = value;
			}
		}
		
		public ContourCoarse ContourCoarse
		{
			get
			{
				return this.contourCoarseField;
			}
			set
			{
				this.contourCoarseField = value;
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
