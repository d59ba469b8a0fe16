using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using App.Resources;

namespace App.Commands
{
    [GeneratedCode("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [DebuggerNonUserCode]
    public class ResourceStrings
    {
        private static ResourceManager _resourceManager;
        private static CultureInfo _culture;

        internal ResourceStrings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager Resources
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new ResourceManager(StringTable.GetString20(), typeof(ResourceStrings).Assembly);
                }
                return _resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return _culture;
            }
            set
            {
                _culture = value;
            }
        }

        public static string TitleText
        {
            get
            {
                return Resources.GetString(StringTable.GetString21(), _culture);
            }
        }

        public static string DescriptionText
        {
            get
            {
                return Resources.GetString(StringTable.GetString22(), _culture);
            }
        }

        public static string LabelText
        {
            get
            {
                return Resources.GetString(StringTable.GetString23(), _culture);
            }
        }

        public static string TooltipText
        {
            get
            {
                return Resources.GetString(StringTable.GetString24(), _culture);
            }
        }

        public static string HintText
        {
            get
            {
                return Resources.GetString(StringTable.GetString25(), _culture);
            }
        }

        public static string MessageText
        {
            get
            {
                return Resources.GetString(StringTable.GetString26(), _culture);
            }
        }

        public static string ErrorText
        {
            get
            {
                return Resources.GetString(StringTable.GetString27(), _culture);
            }
        }
    }
}
