namespace ProfileDialogs
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using App.Strings;

    [GeneratedCode("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [DebuggerNonUserCode]
    public class ProfileResources
    {
        private static ResourceManager resourceManager;
        private static CultureInfo resourceCulture;

        internal ProfileResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager(StringTable.GetText0(), typeof(ProfileResources).Assembly);
                }
                return resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string ResourceText01() { return ResourceManager.GetString(StringTable.GetText1(), resourceCulture); }

        public static string ResourceText02() { return ResourceManager.GetString(StringTable.GetText2(), resourceCulture); }

        public static string ResourceText03() { return ResourceManager.GetString(StringTable.GetText3(), resourceCulture); }

        public static string ResourceText04() { return ResourceManager.GetString(StringTable.GetText4(), resourceCulture); }

        public static string ResourceText05() { return ResourceManager.GetString(StringTable.GetText5(), resourceCulture); }

        public static string ResourceText06() { return ResourceManager.GetString(StringTable.GetText6(), resourceCulture); }

        public static string ResourceText07() { return ResourceManager.GetString(StringTable.GetText7(), resourceCulture); }

        public static string ResourceText08() { return ResourceManager.GetString(StringTable.GetText8(), resourceCulture); }

        public static string ResourceText09() { return ResourceManager.GetString(StringTable.GetText9(), resourceCulture); }

        public static string ResourceText10() { return ResourceManager.GetString(StringTable.GetText10(), resourceCulture); }

        public static string ResourceText11() { return ResourceManager.GetString(StringTable.GetText11(), resourceCulture); }

        public static string ResourceText12() { return ResourceManager.GetString(StringTable.GetText12(), resourceCulture); }

        public static string ResourceText13() { return ResourceManager.GetString(StringTable.GetText13(), resourceCulture); }

        public static string ResourceText14() { return ResourceManager.GetString(StringTable.GetText14(), resourceCulture); }

        public static string ResourceText15() { return ResourceManager.GetString(StringTable.GetText15(), resourceCulture); }

        public static string ResourceText16() { return ResourceManager.GetString(StringTable.GetText16(), resourceCulture); }

        public static string ResourceText17() { return ResourceManager.GetString(StringTable.GetText17(), resourceCulture); }

        public static string ResourceText18() { return ResourceManager.GetString(StringTable.GetText18(), resourceCulture); }

        public static string ResourceText19() { return ResourceManager.GetString(StringTable.GetText19(), resourceCulture); }

        public static System.Drawing.Bitmap ResourceImage1() { return (System.Drawing.Bitmap)ResourceManager.GetObject(StringTable.GetText20(), resourceCulture); }

        public static string ResourceText21() { return ResourceManager.GetString(StringTable.GetText21(), resourceCulture); }

        public static string ResourceText22() { return ResourceManager.GetString(StringTable.GetText22(), resourceCulture); }

        public static string ResourceText23() { return ResourceManager.GetString(StringTable.GetText23(), resourceCulture); }

        public static string ResourceText24() { return ResourceManager.GetString(StringTable.GetText24(), resourceCulture); }

        public static string ResourceText25() { return ResourceManager.GetString(StringTable.GetText25(), resourceCulture); }

        public static string ResourceText26() { return ResourceManager.GetString(StringTable.GetText26(), resourceCulture); }

        public static string ResourceText27() { return ResourceManager.GetString(StringTable.GetText27(), resourceCulture); }

        public static string ResourceText28() { return ResourceManager.GetString(StringTable.GetText28(), resourceCulture); }

        public static string ResourceText29() { return ResourceManager.GetString(StringTable.GetText29(), resourceCulture); }

        public static string ResourceText30() { return ResourceManager.GetString(StringTable.GetText30(), resourceCulture); }

        public static string ResourceText31() { return ResourceManager.GetString(StringTable.GetText31(), resourceCulture); }

        public static string ResourceText32() { return ResourceManager.GetString(StringTable.GetText32(), resourceCulture); }

        public static System.Drawing.Bitmap ResourceImage2() { return (System.Drawing.Bitmap)ResourceManager.GetObject(StringTable.GetText33(), resourceCulture); }

        public static string ResourceText34() { return ResourceManager.GetString(StringTable.GetText34(), resourceCulture); }

        public static string ResourceText35() { return ResourceManager.GetString(StringTable.GetText35(), resourceCulture); }

        public static string ResourceText36() { return ResourceManager.GetString(StringTable.GetText36(), resourceCulture); }

        public static string ResourceText37() { return ResourceManager.GetString(StringTable.GetText37(), resourceCulture); }

        public static string ResourceText38() { return ResourceManager.GetString(StringTable.GetText38(), resourceCulture); }

        public static string ResourceText39() { return ResourceManager.GetString(StringTable.GetText39(), resourceCulture); }

        public static string ResourceText40() { return ResourceManager.GetString(StringTable.GetText40(), resourceCulture); }

        public static string ResourceText41() { return ResourceManager.GetString(StringTable.GetText41(), resourceCulture); }

        public static string ResourceText42() { return ResourceManager.GetString(StringTable.GetText42(), resourceCulture); }
    }
}
