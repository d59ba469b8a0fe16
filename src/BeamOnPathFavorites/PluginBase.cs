using System.Collections.Generic;
using App.Commands;
using App.Selection;
using TFlex;
using TFlex.Command;
using TFlex.Model;

namespace BeamOnPathFavorites
{
    /// <summary>
    /// 042's plug-in base (ApplicationModule: the host interface's members) under the names 037's BeamOnPathPlugin
    /// overrides (as 036's BeamsBasePlugin): the start is Initialize, a
    /// command's button state UpdateCommandState, a command sent on a document OnCommandExecute, the menu entries
    /// GetRibbonIcons, the commands of a group CreateCommandItems, the ribbon group AddRibbonButtons, the context menu
    /// AddContextMenuItems, the end Terminate. HostPlugin is the running plug-in the commands are given, Services the
    /// container.
    /// </summary>
    public abstract class PluginBase : ApplicationModule
    {
        protected PluginBase(NLog.ILogger logger, MainPlugin plugin, Bootstrap.IResolver services, Profiles.IRecordRepository catalogue)
            : base(logger, plugin, services, catalogue)
        {
        }

        protected MainPlugin HostPlugin => MainPlugin;

        protected Bootstrap.IResolver Services => SystemStorage;

        public abstract void Initialize();

        public abstract void UpdateCommandState(CommandUI ui);

        public abstract void Terminate();

        public virtual void OnDocumentSaving(DocumentEventArgs args)
        {
        }

        public virtual void OnDocumentActivated(DocumentEventArgs args)
        {
        }

        public abstract IEnumerable<ToolbarEntry> GetRibbonIcons();

        public virtual void AddContextMenuItems(TrackingContextPopupMenuEventArgs args)
        {
        }

        protected abstract void OnCommandExecute(Document document, int commandIndex);

        public abstract IEnumerable<IdentifiedLabel> CreateCommandItems(string subMenuCaption);

        protected abstract void AddRibbonButtons(RibbonGroup group);

        protected abstract void OnActivationChanged(bool needRestart);

        public override void Start() => Initialize();

        public override void Stop() => Terminate();

        public override void BindCommandUI(CommandUI ui) => UpdateCommandState(ui);

        public override void OpenDocument(Document document, int commandId) => OnCommandExecute(document, commandId);

        public override IEnumerable<ToolbarEntry> GetMenuItems() => GetRibbonIcons();

        public override IEnumerable<IdentifiedLabel> FindCommands(string groupName) => CreateCommandItems(groupName);

        public override void AddRibbonGroup(RibbonGroup group) => AddRibbonButtons(group);

        public override void OnPopupMenuShowing(TrackingContextPopupMenuEventArgs args) => AddContextMenuItems(args);
    }
}
