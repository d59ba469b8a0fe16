/*
 * Registers nineteen automenu icons through CustomCommand.RegisterAutomenuIcon. Each one pairs a
 * Guid parsed from a string resource with an image, and the integer returned by the registration
 * is kept in a field. All registration happens in static field initializers, which run once, in
 * textual order, before any of these fields is first read. The class has no other code, so callers
 * only read the stored integers.
 */
namespace App.BeamSpacing
{
    using TFlex.Command;
    /// <summary>
    /// The class has no static constructor, so the runtime may run the initializers at or before
    /// the first field access rather than exactly at it. Callers must not rely on registration
    /// happening at a particular moment.
    /// </summary>
    public static class AutomenuIcons
    {
        /// <summary>
        /// The Guid constructor throws FormatException on a badly formed string. Inside these
        /// initializers that surfaces as TypeInitializationException, and after it every access to
        /// any field of this class fails for the rest of the process.
        /// </summary>
        public static readonly int AutomenuIcon01 = CustomCommand.RegisterAutomenuIcon(new System.Guid(global::Resources.BeamPanels.StringTable.ResourceString248()), c.IconLoader.A(UiResources.ResourceImage112()));
        public static readonly int AutomenuIcon02 = CustomCommand.RegisterAutomenuIcon(new System.Guid(global::Resources.BeamPanels.StringTable.ResourceString249()), c.IconLoader.A(UiResources.ResourceImage111()));
        public static readonly int AutomenuIcon03 = CustomCommand.RegisterAutomenuIcon(new System.Guid(global::Resources.BeamPanels.StringTable.ResourceString250()), c.IconLoader.A(UiResources.ResourceImage015()));
        public static readonly int AutomenuIcon04 = CustomCommand.RegisterAutomenuIcon(new System.Guid(global::Resources.BeamPanels.StringTable.ResourceString251()), c.IconLoader.A(UiResources.ResourceImage017()));
        public static readonly int AutomenuIcon05 = CustomCommand.RegisterAutomenuIcon(new System.Guid(global::Resources.BeamPanels.StringTable.ResourceString252()), c.IconLoader.A(UiResources.ResourceImage018()));
        /// <summary>
        /// Unlike most entries, this image comes from E.IconCatalog instead of c.IconLoader, as
        /// does entry 10.
        /// </summary>
        public static readonly int AutomenuIcon06 = CustomCommand.RegisterAutomenuIcon(new System.Guid(global::Resources.BeamPanels.StringTable.ResourceString253()), E.IconCatalog.Bg());
        public static readonly int AutomenuIcon07 = CustomCommand.RegisterAutomenuIcon(new System.Guid(global::Resources.BeamPanels.StringTable.ResourceString254()), c.IconLoader.A(UiResources.ResourceImage172()));
        public static readonly int AutomenuIcon08 = CustomCommand.RegisterAutomenuIcon(new System.Guid(global::Resources.BeamPanels.StringTable.ResourceString255()), c.IconLoader.A(UiResources.ResourceImage174()));
        public static readonly int AutomenuIcon09 = CustomCommand.RegisterAutomenuIcon(new System.Guid(global::Resources.BeamPanels.StringTable.ResourceString256()), c.IconLoader.A(UiResources.ResourceImage176()));
        public static readonly int AutomenuIcon10 = CustomCommand.RegisterAutomenuIcon(new System.Guid(global::Resources.BeamPanels.StringTable.ResourceString257()), E.IconCatalog.aq());
        public static readonly int AutomenuIcon11 = CustomCommand.RegisterAutomenuIcon(new System.Guid(global::Resources.BeamPanels.StringTable.ResourceString258()), c.IconLoader.A(UiResources.ResourceImage006()));
        public static readonly int AutomenuIcon12 = CustomCommand.RegisterAutomenuIcon(new System.Guid(global::Resources.BeamPanels.StringTable.ResourceString259()), c.IconLoader.A(UiResources.ResourceImage107()));
        public static readonly int AutomenuIcon13 = CustomCommand.RegisterAutomenuIcon(new System.Guid(global::Resources.BeamPanels.StringTable.ResourceString260()), c.IconLoader.A(UiResources.ResourceText145()));
        public static readonly int AutomenuIcon14 = CustomCommand.RegisterAutomenuIcon(new System.Guid(global::Resources.BeamPanels.StringTable.ResourceString261()), c.IconLoader.A(UiResources.ResourceImage052()));
        public static readonly int AutomenuIcon15 = CustomCommand.RegisterAutomenuIcon(new System.Guid(global::Resources.BeamPanels.StringTable.ResourceString262()), c.IconLoader.A(UiResources.ResourceImage051()));
        public static readonly int AutomenuIcon16 = CustomCommand.RegisterAutomenuIcon(new System.Guid(global::Resources.BeamPanels.StringTable.ResourceString263()), c.IconLoader.A(UiResources.ResourceImage001()));
        public static readonly int AutomenuIcon17 = CustomCommand.RegisterAutomenuIcon(new System.Guid(global::Resources.BeamPanels.StringTable.ResourceString264()), c.IconLoader.A(UiResources.ResourceImage119()));
        /// <summary>
        /// Entries 18 and 19 pass the same image resource, so one picture is registered under two
        /// different GUIDs.
        /// </summary>
        public static readonly int AutomenuIcon18 = CustomCommand.RegisterAutomenuIcon(new System.Guid(global::Resources.BeamPanels.StringTable.ResourceString265()), c.IconLoader.A(UiResources.ResourceImage156()));
        public static readonly int AutomenuIcon19 = CustomCommand.RegisterAutomenuIcon(new System.Guid(global::Resources.BeamPanels.StringTable.ResourceString266()), c.IconLoader.A(UiResources.ResourceImage156()));
    }
}
