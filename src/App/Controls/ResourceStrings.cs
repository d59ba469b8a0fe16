using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using Resources2;

namespace App.Controls
{
	[GeneratedCode("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
	[DebuggerNonUserCode]
	public class ResourceStrings
	{
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static ResourceManager ResourceManager
		{
			get
			{
				if (ResourceStrings.resourceMan == null)
				{
					ResourceStrings.resourceMan = new global::System.Resources.ResourceManager(Labels.I(), typeof(ResourceStrings).Assembly);
				}
				return ResourceStrings.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static CultureInfo Culture
		{
			get
			{
				return ResourceStrings.resourceCulture;
			}
			set
			{
				ResourceStrings.resourceCulture = value;
			}
		}

		public static string GetResourceText01()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.i(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText02()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.J(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText03()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.j(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText04()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.K(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText05()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.k(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText06()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.L(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText07()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.l(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText08()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.M(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText09()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.m(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText10()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.N(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText11()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.n(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText12()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.O(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText13()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.o(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText14()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.P(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText15()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.p(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText16()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.Q(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText17()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.q(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText18()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.R(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText19()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.r(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText20()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.S(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText21()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.s(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText22()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.T(), ResourceStrings.resourceCulture);
		}

		public static string GetResourceText23()
		{
			return ResourceStrings.ResourceManager.GetString(Labels.t(), ResourceStrings.resourceCulture);
		}

		internal ResourceStrings()
		{
		}

		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;
	}
}
