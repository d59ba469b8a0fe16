using System.Collections.Generic;
using App.Commands;
using App.Selection;
using TFlex;
using TFlex.Command;
using TFlex.Model;

namespace WELBETOR.RalreRio.Plugins.Beams.Abstractions
{
    /// <summary>
    /// 042's plug-in base (ApplicationModule: the host interface's members) under the names 036's RibbonPlugin overrides
    /// (as 049's PluginBase does it): the start is Startup, a command's button
    /// state UpdateCommandState, a command sent on a document ExecuteCommand, the menu entries EnumerateButtons, the
    /// commands of a group EnumerateCommands, the ribbon group AddRibbonButtons, the end Terminate. Plugin is the running
    /// plug-in the commands are given, BeamType the container the placement command resolves its services from.
    /// </summary>
    public abstract class BeamsBasePlugin : ApplicationModule
    {
        protected BeamsBasePlugin(NLog.ILogger logger, MainPlugin plugin, Bootstrap.IResolver container, Profiles.IRecordRepository modelData)
            : base(logger, plugin, container, modelData)
        {
        }

        protected MainPlugin Plugin => MainPlugin;

        protected Bootstrap.IResolver BeamType => SystemStorage;

        protected abstract void AddRibbonButtons(RibbonGroup group);

        protected abstract void HandleActiveChanged(bool isSelected);

        public abstract void Startup();

        public abstract void UpdateCommandState(CommandUI menu_item);

        public abstract void Terminate();

        /// <summary>A document made active (the host interface has no member of its own for it).</summary>
        public virtual void OnDocumentActivated(DocumentEventArgs e)
        {
        }

        public abstract IEnumerable<ToolbarEntry> EnumerateButtons();

        protected abstract void ExecuteCommand(Document document, int method);

        public abstract IEnumerable<IdentifiedLabel> EnumerateCommands(string menu);

        public override void Start() => Startup();

        public override void Stop() => Terminate();

        public override void BindCommandUI(CommandUI ui) => UpdateCommandState(ui);

        public override void OpenDocument(Document document, int commandId) => ExecuteCommand(document, commandId);

        public override IEnumerable<ToolbarEntry> GetMenuItems() => EnumerateButtons();

        public override IEnumerable<IdentifiedLabel> FindCommands(string groupName) => EnumerateCommands(groupName);

        public override void AddRibbonGroup(RibbonGroup group) => AddRibbonButtons(group);
    }
}
