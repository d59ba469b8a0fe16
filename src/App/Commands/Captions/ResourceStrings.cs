using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace App.Commands.Captions
{
    [GeneratedCode("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [DebuggerNonUserCode]
    public class ResourceStrings
    {
        private static ResourceManager resourceManager;
        private static CultureInfo resourceCulture;

        internal ResourceStrings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager Resources
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager(Resources2.Labels.BaseName(), typeof(ResourceStrings).Assembly);
                }
                return resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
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

        public static string GetPrimaryText()
        {
            return Resources.GetString(Resources2.Labels.PrimaryKey(), resourceCulture);
        }

        public static string GetSecondaryText()
        {
            return Resources.GetString(Resources2.Labels.SecondaryKey(), resourceCulture);
        }

        public static string GetTertiaryText()
        {
            return Resources.GetString(Resources2.Labels.TertiaryKey(), resourceCulture);
        }

        public static string GetQuaternaryText()
        {
            return Resources.GetString(Resources2.Labels.QuaternaryKey(), resourceCulture);
        }
    }
}
