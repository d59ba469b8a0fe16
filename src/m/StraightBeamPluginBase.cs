using System.Collections.Generic;
using App.Commands;
using App.Selection;
using TFlex;
using TFlex.Command;
using TFlex.Model;

namespace m
{
    /// <summary>
    /// 042's plug-in base (ApplicationModule: the host interface's members) under the names 038's straight-beam plug-in
    /// overrides (as 049's PluginBase): the start is Initialize, the end
    /// OnUnload, a command's state UpdateCommandState, the ribbon's buttons GetRibbonButtons, the ribbon group
    /// AddRibbonButtons, a command sent on a document RunCommand, a menu's items GetMenuItems(caption). The running
    /// plug-in is bai, the container baJ, the objects picked for the last context menu baK.
    /// </summary>
    public abstract class StraightBeamPluginBase : ApplicationModule
    {
        protected readonly MainPlugin bai;
        protected readonly Bootstrap.IResolver baJ;
        protected readonly List<ModelObject> baK = new List<ModelObject>();

        protected StraightBeamPluginBase(NLog.ILogger logger, MainPlugin plugin, Bootstrap.IResolver services, Profiles.IRecordRepository profiles)
            : base(logger, plugin, services, profiles)
        {
            bai = plugin;
            baJ = services;
        }

        public abstract void Initialize();

        public abstract void UpdateCommandState(CommandUI activeState);

        public abstract void OnUnload();

        public abstract IEnumerable<ToolbarEntry> GetRibbonButtons();

        protected abstract void AddRibbonButtons(RibbonGroup group);

        protected abstract void OnActiveChanged(bool cancelled);

        protected abstract void RunCommand(Document document, int commandId);

        public abstract IEnumerable<IdentifiedLabel> GetMenuItems(string caption);

        public virtual void OnDocumentCreated(DocumentEventArgs e)
        {
        }

        public virtual void OnDocumentActivated(DocumentEventArgs e)
        {
        }

        public virtual void OnDocumentDeactivated(DocumentEventArgs e)
        {
        }

        public sealed override void Start() => Initialize();

        public sealed override void Stop() => OnUnload();

        public sealed override void BindCommandUI(CommandUI ui) => UpdateCommandState(ui);

        public sealed override IEnumerable<ToolbarEntry> GetMenuItems() => GetRibbonButtons();

        public sealed override void AddRibbonGroup(RibbonGroup group) => AddRibbonButtons(group);

        public sealed override void OpenDocument(Document document, int commandId) => RunCommand(document, commandId);

        public sealed override IEnumerable<IdentifiedLabel> FindCommands(string caption) => GetMenuItems(caption);
    }
}
