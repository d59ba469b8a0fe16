namespace PluginBindings
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;

    [GeneratedCode("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [DebuggerNonUserCode]
    internal class LocalizedStrings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal LocalizedStrings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::RodConnections.PlaceholderResourceManager(Strings.StringTable.GetString1(), typeof(LocalizedStrings).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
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

        internal static string AutomaticUpdatesText
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString2(), resourceCulture);
            }
        }

        internal static string UpdateFailedText
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString3(), resourceCulture);
            }
        }

        internal static string OverviewCheckBoxText
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString4(), resourceCulture);
            }
        }

        internal static string UpdatesAvailableMessage
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString5(), resourceCulture);
            }
        }

        internal static string OverviewButtonText
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString6(), resourceCulture);
            }
        }

        internal static Bitmap UpdateStatusIconImage
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(Strings.StringTable.GetString7(), resourceCulture);
            }
        }

        internal static string UpdatesCheckMessage
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString8(), resourceCulture);
            }
        }

        internal static string NoUpdatesText
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString9(), resourceCulture);
            }
        }

        internal static Bitmap OverviewIconImage
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(Strings.StringTable.GetString10(), resourceCulture);
            }
        }

        internal static Bitmap RibbonLargeIcon
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(Strings.StringTable.GetString12(), resourceCulture);
            }
        }

        internal static Bitmap RibbonSmallIcon
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(Strings.StringTable.GetString13(), resourceCulture);
            }
        }

        internal static Bitmap RibbonButtonImage
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(Strings.StringTable.GetString14(), resourceCulture);
            }
        }

        internal static string RibbonButtonText
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString15(), resourceCulture);
            }
        }
    }
}
