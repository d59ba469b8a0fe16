/*
 * Gives typed static access to an embedded resource set. Each accessor looks up a key taken from
 * StringTable in one shared ResourceManager, using the culture set through Culture. The manager's
 * base name also comes from StringTable, so resource lookups depend on that table being readable
 * first.
 */
namespace Licensing
{
	#pragma warning disable 1591

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public class LocalizedResources {
		
		/// <summary>
		/// Created on first access to ResourceManager and then reused for every lookup.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		internal LocalizedResources() {
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Resources.ResourceManager ResourceManager {
			get {
				if ((resourceMan == null)) {
					// The resources are loaded from the assembly that contains this class.
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::Localization.StringTable.Text1(), typeof(LocalizedResources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		
		/// <summary>
		/// Each LocalizedTextN method follows one pattern: the key is StringTable.TextN and the
		/// lookup uses resourceCulture. GetString returns null when no resource has that key.
		/// </summary>
		public static string LocalizedText2() {
			return ResourceManager.GetString(global::Localization.StringTable.Text2(), resourceCulture);
		}
		
		public static string LocalizedText3() {
			return ResourceManager.GetString(global::Localization.StringTable.Text3(), resourceCulture);
		}
		
		public static string LocalizedText4() {
			return ResourceManager.GetString(global::Localization.StringTable.Text4(), resourceCulture);
		}
		
		public static string LocalizedText5() {
			return ResourceManager.GetString(global::Localization.StringTable.Text5(), resourceCulture);
		}
		
		public static string LocalizedText6() {
			return ResourceManager.GetString(global::Localization.StringTable.Text6(), resourceCulture);
		}
		
		public static string LocalizedText7() {
			return ResourceManager.GetString(global::Localization.StringTable.Text7(), resourceCulture);
		}
		
		public static string LocalizedText8() {
			return ResourceManager.GetString(global::Localization.StringTable.Text8(), resourceCulture);
		}
		
		public static string LocalizedText9() {
			return ResourceManager.GetString(global::Localization.StringTable.Text9(), resourceCulture);
		}
		
		public static string LocalizedText10() {
			return ResourceManager.GetString(global::Localization.StringTable.Text10(), resourceCulture);
		}
	}
}
