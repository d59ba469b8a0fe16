namespace Configuration
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ImageResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ImageResources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ImageResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::Configuration.StringTable.TableString0(), typeof(ImageResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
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

        internal static System.Drawing.Bitmap Bitmap01()
        {
            object obj = ImageResourceManager.GetObject(global::Configuration.StringTable.TableString1(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Bitmap02()
        {
            object obj = ImageResourceManager.GetObject(global::Configuration.StringTable.TableString2(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Bitmap03()
        {
            object obj = ImageResourceManager.GetObject(global::Configuration.StringTable.TableString3(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Bitmap04()
        {
            object obj = ImageResourceManager.GetObject(global::Configuration.StringTable.TableString4(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Bitmap05()
        {
            object obj = ImageResourceManager.GetObject(global::Configuration.StringTable.TableString5(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Bitmap06()
        {
            object obj = ImageResourceManager.GetObject(global::Configuration.StringTable.TableString6(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Bitmap07()
        {
            object obj = ImageResourceManager.GetObject(global::Configuration.StringTable.TableString7(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Bitmap08()
        {
            object obj = ImageResourceManager.GetObject(global::Configuration.StringTable.TableString8(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Bitmap09()
        {
            object obj = ImageResourceManager.GetObject(global::Configuration.StringTable.TableString9(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Bitmap10()
        {
            object obj = ImageResourceManager.GetObject(global::Configuration.StringTable.TableString10(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Bitmap11()
        {
            object obj = ImageResourceManager.GetObject(global::Configuration.StringTable.TableString11(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Bitmap12()
        {
            object obj = ImageResourceManager.GetObject(global::Configuration.StringTable.TableString12(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Bitmap13()
        {
            object obj = ImageResourceManager.GetObject(global::Configuration.StringTable.TableString13(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Bitmap14()
        {
            object obj = ImageResourceManager.GetObject(global::Configuration.StringTable.TableString14(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Bitmap15()
        {
            object obj = ImageResourceManager.GetObject(global::Configuration.StringTable.TableString15(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap Bitmap16()
        {
            object obj = ImageResourceManager.GetObject(global::Configuration.StringTable.TableString16(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
}
