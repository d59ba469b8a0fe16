/*
 * XML-serializable header of the export root, with an object name element and two string
 * attributes.
 */
namespace WELBETOR.RalreRio.Plugins.Import.TmfFiles {
	using System.Xml.Serialization;
	
	[System.SerializableAttribute()]
	[System.Reflection.Obfuscation(Exclude=true)]
	public partial class THeader {
		
		private string objectNameField;
		
		private string xMLVersionField;
		
		private string productNameField;
		
		public string ObjectName {
			get {
				return this.objectNameField;
			}
			set {
				this.objectNameField = value;
			}
		}
		
		/// <summary>
		/// XMLVersion and ProductName are attributes on the THeader element, while ObjectName is a
		/// child element. All three are null when absent.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string XMLVersion {
			get {
				return this.xMLVersionField;
			}
			set {
				this.xMLVersionField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ProductName {
			get {
				return this.productNameField;
			}
			set {
				this.productNameField = value;
			}
		}
	}
}
