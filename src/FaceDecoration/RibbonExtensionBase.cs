using System.Collections.Generic;
using App.Commands;
using App.Selection;
using TFlex;
using TFlex.Command;
using TFlex.Model;

namespace FaceDecoration
{
    /// <summary>
    /// 042's plug-in base (ApplicationModule: the host interface's members) under the names 039's trim ribbon handler
    /// overrides (as 038's m.StraightBeamPluginBase): the start OnStartup, the end OnShutdown, a
    /// command's state UpdateCommandState, the buttons GetButtonIcons, the ribbon group AddRibbonButtons, a command sent on
    /// a document ExecuteCommand, a menu's items GetButtonDescriptors. The running plug-in is OwnerPlugin, the container
    /// StorageProfilesService, the profile catalogue RotationAngleGetter; planeStates are the items kept for the next
    /// command run (none is kept by the handler itself).
    /// </summary>
    internal abstract class RibbonExtensionBase : ApplicationModule
    {
        protected readonly List<global::f.Rod> planeStates = new List<global::f.Rod>();

        protected RibbonExtensionBase(NLog.ILogger logger, MainPlugin plugin, Bootstrap.IResolver resources, Bootstrap.IResolver services)
            : base(logger, plugin, services, services.Resolve<Profiles.IRecordRepository>())
        {
        }

        protected MainPlugin OwnerPlugin => MainPlugin;

        protected Bootstrap.IResolver StorageProfilesService => SystemStorage;

        protected Profiles.IRecordRepository RotationAngleGetter => CoordinateService;

        public abstract void OnStartup();

        public abstract void OnShutdown();

        public abstract void UpdateCommandState(CommandUI ui);

        public abstract IEnumerable<ToolbarEntry> GetButtonIcons();

        public abstract IEnumerable<IdentifiedLabel> GetButtonDescriptors(string caption);

        protected abstract void AddRibbonButtons(RibbonGroup group);

        protected abstract void OnEnabledStateChanged(bool isEnabled);

        protected abstract void ExecuteCommand(Document document, int buttonId);

        public virtual void OnDocumentActivated(DocumentEventArgs e)
        {
        }

        public virtual void OnDocumentDeactivated(DocumentEventArgs e)
        {
        }

        public sealed override void Start() => OnStartup();

        public sealed override void Stop() => OnShutdown();

        public sealed override void BindCommandUI(CommandUI ui) => UpdateCommandState(ui);

        public sealed override IEnumerable<ToolbarEntry> GetMenuItems() => GetButtonIcons();

        public sealed override void AddRibbonGroup(RibbonGroup group) => AddRibbonButtons(group);

        public sealed override void OpenDocument(Document document, int commandId) => ExecuteCommand(document, commandId);

        public sealed override IEnumerable<IdentifiedLabel> FindCommands(string caption) => GetButtonDescriptors(caption);
    }
}
