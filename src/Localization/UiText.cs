using Localization2;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Localization
{
	[GeneratedCode("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
	[DebuggerNonUserCode]
	public class UiText
	{
		internal UiText()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static ResourceManager Resources
		{
			get
			{
				if (UiText.resourceMan == null)
				{
					UiText.resourceMan = new ResourceManager(ResourceStrings.CachedText033(), typeof(UiText).Assembly);
				}
				return UiText.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static CultureInfo Culture
		{
			get
			{
				return UiText.resourceCulture;
			}
			set
			{
				UiText.resourceCulture = value;
			}
		}

		public static string GetFirstText()
		{
			return UiText.Resources.GetString(ResourceStrings.CachedText034(), UiText.resourceCulture);
		}

		public static string GetSecondText()
		{
			return UiText.Resources.GetString(ResourceStrings.CachedText035(), UiText.resourceCulture);
		}

		public static string GetThirdText()
		{
			return UiText.Resources.GetString(ResourceStrings.CachedText036(), UiText.resourceCulture);
		}

		public static string GetFourthText()
		{
			return UiText.Resources.GetString(ResourceStrings.CachedText037(), UiText.resourceCulture);
		}

		public static string GetFifthText()
		{
			return UiText.Resources.GetString(ResourceStrings.CachedText038(), UiText.resourceCulture);
		}

		public static string GetSixthText()
		{
			return UiText.Resources.GetString(ResourceStrings.CachedText039(), UiText.resourceCulture);
		}

		public static string GetSeventhText()
		{
			return UiText.Resources.GetString(ResourceStrings.CachedText040(), UiText.resourceCulture);
		}

		public static string GetEighthText()
		{
			return UiText.Resources.GetString(ResourceStrings.CachedText041(), UiText.resourceCulture);
		}

		public static string GetNinthText()
		{
			return UiText.Resources.GetString(ResourceStrings.CachedText042(), UiText.resourceCulture);
		}

		public static string GetTenthText()
		{
			return UiText.Resources.GetString(ResourceStrings.CachedText043(), UiText.resourceCulture);
		}

		public static string GetEleventhText()
		{
			return UiText.Resources.GetString(ResourceStrings.CachedText044(), UiText.resourceCulture);
		}

		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;
	}
}
