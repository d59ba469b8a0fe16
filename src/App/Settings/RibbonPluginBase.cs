using System.Collections.Generic;
using App.Commands;
using TFlex;
using TFlex.Command;
using TFlex.Model;

namespace App.Settings
{
    /// <summary>
    /// The grating plug-in's base: 042's ApplicationModule under the plug-in's names (GetMenuItems(group) = FindCommands,
    /// BuildRibbonGroup = AddRibbonGroup, GetButtons = GetMenuItems, Initialize = Start, UpdateCommandState =
    /// BindCommandUI, ExecuteCommand = OpenDocument, LoadSettings = OnSessionInitialized, AddPopupMenuItem =
    /// OnPopupMenuShowing, OnDocumentClosing = OnDocumentClosed).
    /// </summary>
    internal abstract class RibbonPluginBase : App.Selection.ApplicationModule
    {
        /// <summary>
        /// This overload takes a group name and backs FindCommands. The parameterless GetMenuItems
        /// further down is a different member: it is the base override and returns GetButtons.
        /// </summary>
        public abstract IEnumerable<IdentifiedLabel> GetMenuItems(string groupName);

        public override IEnumerable<IdentifiedLabel> FindCommands(string groupName) => GetMenuItems(groupName);

        public abstract void BuildRibbonGroup(RibbonGroup ribbonGroup);

        public override void AddRibbonGroup(RibbonGroup ribbonGroup) => BuildRibbonGroup(ribbonGroup);

        public abstract IEnumerable<App.Selection.ToolbarEntry> GetButtons();

        public override IEnumerable<App.Selection.ToolbarEntry> GetMenuItems() => GetButtons();

        public abstract void Initialize();

        public override void Start() => Initialize();

        public abstract void UpdateCommandState(CommandUI commandUi);

        public override void BindCommandUI(CommandUI commandUi) => UpdateCommandState(commandUi);

        public abstract void ExecuteCommand(Document document, int commandId);

        public override void OpenDocument(Document document, int commandId) => ExecuteCommand(document, commandId);

        public abstract void LoadSettings();

        /// <summary>
        /// The event arguments are dropped here, so LoadSettings cannot see anything they carry.
        /// </summary>
        public override void OnSessionInitialized(SessionInitializedEventArgs e) => LoadSettings();

        /// <summary>
        /// Empty by default, so a subclass that adds no popup items need not override it.
        /// </summary>
        public virtual void AddPopupMenuItem(TrackingContextPopupMenuEventArgs e)
        {
        }

        public override void OnPopupMenuShowing(TrackingContextPopupMenuEventArgs e) => AddPopupMenuItem(e);

        public virtual void OnDocumentClosing(DocumentEventArgs e)
        {
        }

        /// <summary>
        /// It is called only from OnDocumentClosed, whatever its own name suggests.
        /// </summary>
        public override void OnDocumentClosed(DocumentEventArgs e) => OnDocumentClosing(e);
    }
}
