namespace Configuration
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class StringResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager StringResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::Configuration.StringTable.TableString17(), typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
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

        public static string StringResource01()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString18(), resourceCulture);
        }

        public static string StringResource02()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString19(), resourceCulture);
        }

        public static string StringResource03()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString20(), resourceCulture);
        }

        public static string StringResource04()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString21(), resourceCulture);
        }

        public static string StringResource05()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString22(), resourceCulture);
        }

        public static string StringResource06()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString23(), resourceCulture);
        }

        public static string StringResource07()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString24(), resourceCulture);
        }

        public static string StringResource08()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString25(), resourceCulture);
        }

        public static string StringResource09()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString26(), resourceCulture);
        }

        public static string StringResource10()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString27(), resourceCulture);
        }

        public static string StringResource11()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString28(), resourceCulture);
        }

        public static string StringResource12()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString29(), resourceCulture);
        }

        public static string StringResource13()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString30(), resourceCulture);
        }

        public static string StringResource14()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString31(), resourceCulture);
        }

        public static string StringResource15()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString32(), resourceCulture);
        }

        public static string StringResource16()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString33(), resourceCulture);
        }

        public static string StringResource17()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString34(), resourceCulture);
        }

        public static string StringResource18()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString35(), resourceCulture);
        }

        public static string StringResource19()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString36(), resourceCulture);
        }

        public static string StringResource20()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString37(), resourceCulture);
        }

        public static string StringResource21()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString38(), resourceCulture);
        }

        public static string StringResource22()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString39(), resourceCulture);
        }

        public static string StringResource23()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString40(), resourceCulture);
        }

        public static string StringResource24()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString41(), resourceCulture);
        }

        public static string StringResource25()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString42(), resourceCulture);
        }

        public static string StringResource26()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString43(), resourceCulture);
        }

        public static string StringResource27()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString44(), resourceCulture);
        }

        public static string StringResource28()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString45(), resourceCulture);
        }

        public static string StringResource29()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString46(), resourceCulture);
        }

        public static string StringResource30()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString47(), resourceCulture);
        }

        public static string StringResource31()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString48(), resourceCulture);
        }

        public static string StringResource32()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString49(), resourceCulture);
        }

        public static string StringResource33()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString50(), resourceCulture);
        }

        public static string StringResource34()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString51(), resourceCulture);
        }

        public static string StringResource35()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString52(), resourceCulture);
        }

        public static string StringResource36()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString53(), resourceCulture);
        }

        public static string StringResource37()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString54(), resourceCulture);
        }

        public static string StringResource38()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString55(), resourceCulture);
        }

        public static string StringResource39()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString56(), resourceCulture);
        }

        public static string StringResource40()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString57(), resourceCulture);
        }

        public static string StringResource41()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString58(), resourceCulture);
        }

        public static string StringResource42()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString59(), resourceCulture);
        }

        public static string StringResource43()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString60(), resourceCulture);
        }

        public static string StringResource44()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString61(), resourceCulture);
        }

        public static string StringResource45()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString62(), resourceCulture);
        }

        public static string StringResource46()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString63(), resourceCulture);
        }

        public static string StringResource47()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString64(), resourceCulture);
        }

        public static string StringResource48()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString65(), resourceCulture);
        }

        public static string StringResource49()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString66(), resourceCulture);
        }

        public static string StringResource50()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString67(), resourceCulture);
        }

        public static string StringResource51()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString68(), resourceCulture);
        }

        public static string StringResource52()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString69(), resourceCulture);
        }

        public static string StringResource53()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString70(), resourceCulture);
        }

        public static string StringResource54()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString71(), resourceCulture);
        }

        public static string StringResource55()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString72(), resourceCulture);
        }

        public static string StringResource56()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString73(), resourceCulture);
        }

        public static string StringResource57()
        {
            return StringResourceManager.GetString(global::Configuration.StringTable.TableString74(), resourceCulture);
        }
    }
}
