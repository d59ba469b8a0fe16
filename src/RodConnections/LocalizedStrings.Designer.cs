using App.Strings;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace RodConnections

{
	[GeneratedCode("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [DebuggerNonUserCode]
    internal class LocalizedStrings
    {
		internal LocalizedStrings()
        {
        }

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
        {
            get
            {
                if (LocalizedStrings.resourceManager == null)
                {
                    LocalizedStrings.resourceManager = new PlaceholderResourceManager(StringTable.GetString362(), typeof(LocalizedStrings).Assembly);
                }
                return LocalizedStrings.resourceManager;
            }
        }

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
        {
            get
            {
                return LocalizedStrings.culture;
            }
            set
            {
                LocalizedStrings.culture = value;
            }
        }

		internal static string GetExecutionTitle
        {
            get
            {
                return LocalizedStrings.ResourceManager.GetString(StringTable.GetString363(), LocalizedStrings.culture);
            }
        }

		internal static string GetEndPlateTitle
        {
            get
            {
                return LocalizedStrings.ResourceManager.GetString(StringTable.GetString364(), LocalizedStrings.culture);
            }
        }

		internal static string GetStiffenerTitle
        {
            get
            {
                return LocalizedStrings.ResourceManager.GetString(StringTable.GetString365(), LocalizedStrings.culture);
            }
        }

		internal static string GetExecutionHint
        {
            get
            {
                return LocalizedStrings.ResourceManager.GetString(StringTable.GetString366(), LocalizedStrings.culture);
            }
        }

		internal static string GetEndPlateHint
        {
            get
            {
                return LocalizedStrings.ResourceManager.GetString(StringTable.GetString367(), LocalizedStrings.culture);
            }
        }

		internal static string GetStiffenerHint
        {
            get
            {
                return LocalizedStrings.ResourceManager.GetString(StringTable.GetString368(), LocalizedStrings.culture);
            }
        }

		private static ResourceManager resourceManager;

		private static CultureInfo culture;
    }
}
