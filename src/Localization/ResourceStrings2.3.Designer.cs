namespace Localization {
    /// <summary>
    ///    Строго типизированный класс ресурса для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Для добавления или удаления члена измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой VS-проект.
    public partial class ResourceStrings2 {
        public static string DocCategory() => ResourceManager.GetString(Localization2.ResourceStrings.vK(), resourceCulture);
        public static string DocFilter() => ResourceManager.GetString(Localization2.ResourceStrings.vk(), resourceCulture);
        public static string DxfCategory() => ResourceManager.GetString(Localization2.ResourceStrings.vL(), resourceCulture);
        public static string DxfFilter() => ResourceManager.GetString(Localization2.ResourceStrings.vl(), resourceCulture);
        public static string WelbetorCategory() => ResourceManager.GetString(Localization2.ResourceStrings.vM(), resourceCulture);
        public static string WelbetorFilter() => ResourceManager.GetString(Localization2.ResourceStrings.vm(), resourceCulture);
        public static string ISM_STRING_ASSEMBLY_NCDZCR_SHEET() => ResourceManager.GetString(Localization2.ResourceStrings.vN(), resourceCulture);
        public static string ISM_STRING_ASSEMBLY_PROFILE_SHEET() => ResourceManager.GetString(Localization2.ResourceStrings.vn(), resourceCulture);
        public static string ISM_STRING_BEAM_NCDZCR_SHEET() => ResourceManager.GetString(Localization2.ResourceStrings.vO(), resourceCulture);
        public static string ISM_STRING_BEAM_PROFILE_SHEET() => ResourceManager.GetString(Localization2.ResourceStrings.vo(), resourceCulture);
        public static string ISM_STRING_CONSTRUCTION() => ResourceManager.GetString(Localization2.ResourceStrings.vP(), resourceCulture);
        public static string ISM_STRING_HOLE() => ResourceManager.GetString(Localization2.ResourceStrings.vp(), resourceCulture);
        public static string ISM_STRING_INCFLANGE_DOWN() => ResourceManager.GetString(Localization2.ResourceStrings.vQ(), resourceCulture);
        public static string ISM_STRING_INCFLANGE_INNER() => ResourceManager.GetString(Localization2.ResourceStrings.vq(), resourceCulture);
        public static string ISM_STRING_INCFLANGE_LEFT() => ResourceManager.GetString(Localization2.ResourceStrings.vR(), resourceCulture);
        public static string ISM_STRING_INCFLANGE_OUT() => ResourceManager.GetString(Localization2.ResourceStrings.vr(), resourceCulture);
        public static string ISM_STRING_INCFLANGE_RIGHT() => ResourceManager.GetString(Localization2.ResourceStrings.vS(), resourceCulture);
        public static string ISM_STRING_INCFLANGE_STD_INNER() => ResourceManager.GetString(Localization2.ResourceStrings.vs(), resourceCulture);
        public static string ISM_STRING_INCFLANGE_STD_OUT() => ResourceManager.GetString(Localization2.ResourceStrings.vT(), resourceCulture);
        public static string ISM_STRING_INCFLANGE_UP() => ResourceManager.GetString(Localization2.ResourceStrings.vt(), resourceCulture);
        public static string ISM_STRING_INCFLANGE_WB() => ResourceManager.GetString(Localization2.ResourceStrings.vU(), resourceCulture);
        public static string ISM_STRING_INCFLANGE_WB_2() => ResourceManager.GetString(Localization2.ResourceStrings.vu(), resourceCulture);
        public static string ISM_STRING_INCFLANGE_WORK_INNER() => ResourceManager.GetString(Localization2.ResourceStrings.vV(), resourceCulture);
        public static string ISM_STRING_INFO_ASSEMBLY_ALREADY_INSERTED() => ResourceManager.GetString(Localization2.ResourceStrings.vv(), resourceCulture);
        public static string ISM_STRING_INFO_ASSEMBLY_NOT_FOUND() => ResourceManager.GetString(Localization2.ResourceStrings.vW(), resourceCulture);
        public static string ISM_STRING_INFO_CAPTION() => ResourceManager.GetString(Localization2.ResourceStrings.vw(), resourceCulture);
        public static string ISM_STRING_INFO_MESSAGE() => ResourceManager.GetString(Localization2.ResourceStrings.vX(), resourceCulture);
        public static string ISM_STRING_MANDATORY() => ResourceManager.GetString(Localization2.ResourceStrings.vx(), resourceCulture);
        public static string ISM_STRING_MAT_INFLANGE_INNER() => ResourceManager.GetString(Localization2.ResourceStrings.vY(), resourceCulture);
        public static string ISM_STRING_MAT_INFLANGE_LIGHTBLUE() => ResourceManager.GetString(Localization2.ResourceStrings.vy(), resourceCulture);
        public static string ISM_STRING_MAT_INFLANGE_ORANGE() => ResourceManager.GetString(Localization2.ResourceStrings.vZ(), resourceCulture);
        public static string ISM_STRING_MAT_INFLANGE_PURPLE() => ResourceManager.GetString(Localization2.ResourceStrings.vz(), resourceCulture);
        public static string ISM_STRING_NCDZCR_SHEET() => ResourceManager.GetString(Localization2.ResourceStrings.WA(), resourceCulture);
        public static string ISM_STRING_NOTATION() => ResourceManager.GetString(Localization2.ResourceStrings.Wa(), resourceCulture);
        public static string ISM_STRING_NOT_MANT_INFLANGE_INNER() => ResourceManager.GetString(Localization2.ResourceStrings.WB(), resourceCulture);
        public static string ISM_STRING_NOT_MANT_INFLANGE_PINK() => ResourceManager.GetString(Localization2.ResourceStrings.Wb(), resourceCulture);
        public static string ISM_STRING_NOT_MANT_INFLANGE_PURPLE() => ResourceManager.GetString(Localization2.ResourceStrings.WC(), resourceCulture);
        public static string ISM_STRING_NOT_MANT_INFLANGE_WHITE() => ResourceManager.GetString(Localization2.ResourceStrings.Wc(), resourceCulture);
        public static string ISM_STRING_NOT_MANT_INFLANGE_YELLOW() => ResourceManager.GetString(Localization2.ResourceStrings.WD(), resourceCulture);
        public static string ISM_STRING_PROBLEM() => ResourceManager.GetString(Localization2.ResourceStrings.Wd(), resourceCulture);
        public static string ISM_STRING_PROFILELIST() => ResourceManager.GetString(Localization2.ResourceStrings.WE(), resourceCulture);
        public static string ISM_STRING_RETRIEVING_SNAPSHOT_DATA_ERROR_MESSAGE() => ResourceManager.GetString(Localization2.ResourceStrings.We(), resourceCulture);
        public static string ISM_STRING_WORK() => ResourceManager.GetString(Localization2.ResourceStrings.WF(), resourceCulture);
        public static string ISM_TABLE_EXPORT_DATE() => ResourceManager.GetString(Localization2.ResourceStrings.Wf(), resourceCulture);
        public static string ISM_TABLE_ROOT_MARK() => ResourceManager.GetString(Localization2.ResourceStrings.WG(), resourceCulture);
        public static string Width() => ResourceManager.GetString(Localization2.ResourceStrings.Wg(), resourceCulture);
        public static string XmlCategory() => ResourceManager.GetString(Localization2.ResourceStrings.WH(), resourceCulture);
        public static string XmlFilter() => ResourceManager.GetString(Localization2.ResourceStrings.Wh(), resourceCulture);
    }
}
