/*
 * XML-serializable holder for a single edge list. MetalRodElement keeps one in CutHeadlineStart
 * and one in CutHeadlineEnd.
 */
namespace WELBETOR.RalreRio.Plugins.Import.TmfFiles {
	using System.Xml.Serialization;
	
	[System.SerializableAttribute()]
	[System.Reflection.Obfuscation(Exclude=true)]
	public partial class CutHeadline {
		
		private Edge[] contourField;
		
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
	}
}
