namespace App.Codes
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using Localization;

    [GeneratedCode("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0"), DebuggerNonUserCode]
    internal class ResourceStrings
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal ResourceStrings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::RodConnections.PlaceholderResourceManager(LocalizedStrings.GetString0(), typeof(ResourceStrings).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo ResourceCulture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string GetResourceText1()
        {
            return ResourceManager.GetString(LocalizedStrings.GetString1(), resourceCulture);
        }

        internal static string GetResourceText2()
        {
            return ResourceManager.GetString(LocalizedStrings.GetString2(), resourceCulture);
        }

        internal static string GetResourceText3()
        {
            return ResourceManager.GetString(LocalizedStrings.GetString3(), resourceCulture);
        }

        internal static string GetResourceText4()
        {
            return ResourceManager.GetString(LocalizedStrings.GetString4(), resourceCulture);
        }

        internal static string GetResourceText5()
        {
            return ResourceManager.GetString(LocalizedStrings.GetString5(), resourceCulture);
        }

        internal static string GetResourceText6()
        {
            return ResourceManager.GetString(LocalizedStrings.GetString6(), resourceCulture);
        }

        internal static string GetResourceText7()
        {
            return ResourceManager.GetString(LocalizedStrings.GetString7(), resourceCulture);
        }

        internal static string GetResourceText8()
        {
            return ResourceManager.GetString(LocalizedStrings.GetString8(), resourceCulture);
        }

        internal static string GetResourceText9()
        {
            return ResourceManager.GetString(LocalizedStrings.GetString9(), resourceCulture);
        }

        internal static string GetResourceText10()
        {
            return ResourceManager.GetString(LocalizedStrings.GetString10(), resourceCulture);
        }

        internal static string GetResourceText11()
        {
            return ResourceManager.GetString(LocalizedStrings.GetString11(), resourceCulture);
        }

        internal static string GetResourceText12()
        {
            return ResourceManager.GetString(LocalizedStrings.GetString12(), resourceCulture);
        }
    }
}
