/*
 * XML-serializable 3D point or vector with X, Y and Z child elements. Because it is a reference
 * type, an absent point reads as null, while absent coordinates read as 0.
 */
namespace WELBETOR.RalreRio.Plugins.Import.TmfFiles {
	using System.Xml.Serialization;
	
	[System.SerializableAttribute()]
	[System.Reflection.Obfuscation(Exclude=true)]
	public partial class Vector3D {
		
		private double xField;
		
		private double yField;
		
		private double zField;
		
		public double X {
			get {
				return this.xField;
			}
			set {
				this.xField = value;
			}
		}
		
		public double Y {
			get {
				return this.yField;
			}
			set {
				this.yField = value;
			}
		}
		
		public double Z {
			get {
				return this.zField;
			}
			set {
				this.zField = value;
			}
		}
	}
}
