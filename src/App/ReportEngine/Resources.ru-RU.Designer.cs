using App.Reports.Strings;

namespace App.ReportEngine
{
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class StringResources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources()
        {
        }

        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager Resources
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.GetText69(), typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo ResourceCulture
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

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string DecimalDigitsKey
        {
            get { return Resources.GetString(StringTable.GetText70(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextBLower
        {
            get { return Resources.GetString(StringTable.GetText71(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextC
        {
            get { return Resources.GetString(StringTable.GetText72(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextCLower
        {
            get { return Resources.GetString(StringTable.GetText73(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextD
        {
            get { return Resources.GetString(StringTable.GetText74(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextDLower
        {
            get { return Resources.GetString(StringTable.GetText75(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextE
        {
            get { return Resources.GetString(StringTable.GetText76(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextELower
        {
            get { return Resources.GetString(StringTable.GetText77(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextF
        {
            get { return Resources.GetString(StringTable.GetText78(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextFLower
        {
            get { return Resources.GetString(StringTable.GetText79(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextG
        {
            get { return Resources.GetString(StringTable.GetText80(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextGLower
        {
            get { return Resources.GetString(StringTable.GetText81(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextH
        {
            get { return Resources.GetString(StringTable.GetText82(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextHLower
        {
            get { return Resources.GetString(StringTable.GetText83(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextI
        {
            get { return Resources.GetString(StringTable.GetText84(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextILower
        {
            get { return Resources.GetString(StringTable.GetText85(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextJ
        {
            get { return Resources.GetString(StringTable.GetText86(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextJLower
        {
            get { return Resources.GetString(StringTable.GetText87(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextK
        {
            get { return Resources.GetString(StringTable.GetText88(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextKLower
        {
            get { return Resources.GetString(StringTable.GetText89(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextL
        {
            get { return Resources.GetString(StringTable.GetText90(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextLLower
        {
            get { return Resources.GetString(StringTable.GetText91(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextM
        {
            get { return Resources.GetString(StringTable.GetText92(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextMLower
        {
            get { return Resources.GetString(StringTable.GetText93(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextN
        {
            get { return Resources.GetString(StringTable.GetText94(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextNLower
        {
            get { return Resources.GetString(StringTable.GetText95(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextO
        {
            get { return Resources.GetString(StringTable.GetText96(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextOLower
        {
            get { return Resources.GetString(StringTable.GetText97(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextP
        {
            get { return Resources.GetString(StringTable.GetText98(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextPLower
        {
            get { return Resources.GetString(StringTable.GetText99(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string AlignStandardsKey
        {
            get { return Resources.GetString(StringTable.GetText100(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextQLower
        {
            get { return Resources.GetString(StringTable.GetText101(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextR
        {
            get { return Resources.GetString(StringTable.GetText102(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextRLower
        {
            get { return Resources.GetString(StringTable.GetText103(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextS
        {
            get { return Resources.GetString(StringTable.GetText104(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextSLower
        {
            get { return Resources.GetString(StringTable.GetText105(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextT
        {
            get { return Resources.GetString(StringTable.GetText106(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextTLower
        {
            get { return Resources.GetString(StringTable.GetText107(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextU
        {
            get { return Resources.GetString(StringTable.GetText108(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextULower
        {
            get { return Resources.GetString(StringTable.GetText109(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextV
        {
            get { return Resources.GetString(StringTable.GetText110(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextVLower
        {
            get { return Resources.GetString(StringTable.GetText111(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextW
        {
            get { return Resources.GetString(StringTable.GetText112(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextWLower
        {
            get { return Resources.GetString(StringTable.GetText113(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextX
        {
            get { return Resources.GetString(StringTable.GetText114(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string ShowHiddenEdgesKey
        {
            get { return Resources.GetString(StringTable.GetText115(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextY
        {
            get { return Resources.GetString(StringTable.GetText116(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextYLower
        {
            get { return Resources.GetString(StringTable.GetText117(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextZ
        {
            get { return Resources.GetString(StringTable.GetText118(), resourceCulture); }
        }

        /// <summary>
        ///   Поиск локализованной строки.
        /// </summary>
        public static string LocalizedTextZLower
        {
            get { return Resources.GetString(StringTable.GetText119(), resourceCulture); }
        }
    }
}
