/*
 * Forwards each numbered string accessor to the accessor with the same number in
 * DocumentAccess.Resources.ResourceStrings. The class is internal and partial. Inside
 * ProfileViewModels, a bare ResourceStrings reference binds to this class rather than to the
 * imported DocumentAccess.Resources type, so the view models reach those strings through it.
 */
namespace ProfileViewModels
{
    /// <summary>
    /// The hidden strings the profile view models name through this resource class: 033's hidden table
    /// (DocumentAccess.Resources.ResourceStrings), whose accessors return their own names.
    /// </summary>
    internal partial class ResourceStrings
    {
        /// <summary>
        /// ProfileSelectionViewModel passes the results of 33, 34 and 35 to
        /// DependencyProperty.Register as the names of its DescriptionIsVisible, ComboBoxItems and
        /// Description properties. WPF throws on a second registration of the same name for one
        /// owner type, so these three must return distinct strings.
        /// </summary>
        public static string GetString33() => DocumentAccess.Resources.ResourceStrings.GetString33();
        public static string GetString34() => DocumentAccess.Resources.ResourceStrings.GetString34();
        public static string GetString35() => DocumentAccess.Resources.ResourceStrings.GetString35();
        /// <summary>
        /// Like those above, each accessor adds no caching or checks: every call reaches the
        /// DocumentAccess accessor and returns its result unchanged.
        /// </summary>
        public static string GetString38() => DocumentAccess.Resources.ResourceStrings.GetString38();
        public static string GetString39() => DocumentAccess.Resources.ResourceStrings.GetString39();
        public static string GetString40() => DocumentAccess.Resources.ResourceStrings.GetString40();
        public static string GetString41() => DocumentAccess.Resources.ResourceStrings.GetString41();
        public static string GetString42() => DocumentAccess.Resources.ResourceStrings.GetString42();
        public static string GetString43() => DocumentAccess.Resources.ResourceStrings.GetString43();
        public static string GetString44() => DocumentAccess.Resources.ResourceStrings.GetString44();
        public static string GetString45() => DocumentAccess.Resources.ResourceStrings.GetString45();
        public static string GetString46() => DocumentAccess.Resources.ResourceStrings.GetString46();
        public static string GetString47() => DocumentAccess.Resources.ResourceStrings.GetString47();
        public static string GetString48() => DocumentAccess.Resources.ResourceStrings.GetString48();
        public static string GetString49() => DocumentAccess.Resources.ResourceStrings.GetString49();
        public static string GetString50() => DocumentAccess.Resources.ResourceStrings.GetString50();
        public static string GetString51() => DocumentAccess.Resources.ResourceStrings.GetString51();
        public static string GetString52() => DocumentAccess.Resources.ResourceStrings.GetString52();
        public static string GetString53() => DocumentAccess.Resources.ResourceStrings.GetString53();
        public static string GetString54() => DocumentAccess.Resources.ResourceStrings.GetString54();
        public static string GetString55() => DocumentAccess.Resources.ResourceStrings.GetString55();
    }
}
