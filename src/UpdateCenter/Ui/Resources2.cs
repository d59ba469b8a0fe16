using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using StringTables;

namespace UpdateCenter.Ui
{
    [GeneratedCode("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [DebuggerNonUserCode]
    public class Resources2
    {
        private static ResourceManager _resourceManager;
        private static CultureInfo _resourceCulture;


        internal Resources2()
        {
        }


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new global::RodConnections.PlaceholderResourceManager(StringTable.GetString01(), typeof(Resources2).Assembly);
                }
                return _resourceManager;
            }
        }


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get => _resourceCulture;
            set => _resourceCulture = value;
        }


        public static string GetUpdateCheckingText()
        {
            return ResourceManager.GetString(StringTable.GetString02(), _resourceCulture);
        }


        public static string GetWindowTitleText()
        {
            return ResourceManager.GetString(StringTable.GetString03(), _resourceCulture);
        }


        public static string GetUpdateAvailableText()
        {
            return ResourceManager.GetString(StringTable.GetString04(), _resourceCulture);
        }


        public static string GetDownloadText()
        {
            return ResourceManager.GetString(StringTable.GetString05(), _resourceCulture);
        }


        public static string GetUpToDateText()
        {
            return ResourceManager.GetString(StringTable.GetString06(), _resourceCulture);
        }


        public static string GetReleaseNotesText()
        {
            return ResourceManager.GetString(StringTable.GetString07(), _resourceCulture);
        }


        public static string GetReleaseNotesUrl()
        {
            return ResourceManager.GetString(StringTable.GetString08(), _resourceCulture);
        }
    }
}
