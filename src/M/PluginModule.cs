using System.Collections.Generic;
using System.Linq;
using App.Commands;
using App.Selection;
using TFlex;
using TFlex.Command;
using TFlex.Model;

namespace M
{
    /// <summary>
    /// The railings plug-in's base: 042's ApplicationModule (the plug-in base of sub-plug-ins) under the names 006's
    /// RailingCommands overrides: its start (Reload, when the host plug-in starts its hosts), command states
    /// (UpdateCommandState = BindCommandUI), a command run (Execute = OpenDocument), its commands with their icons
    /// (GetCommandDefinitions = GetMenuItems), its ribbon group (BuildRibbon = AddRibbonGroup), the commands listed under
    /// a group (GetRibbonItems = FindCommands) and the context menu (OnPopupMenu = OnPopupMenuShowing).
    /// </summary>
    public abstract class PluginModule : ApplicationModule
    {
        public virtual IEnumerable<CommandDefinition> GetCommandDefinitions() => Enumerable.Empty<CommandDefinition>();

        public virtual IEnumerable<RibbonItem> GetRibbonItems(string ribbonPanel) => Enumerable.Empty<RibbonItem>();

        public virtual void OnPopupMenu(TrackingContextPopupMenuEventArgs args)
        {
        }

        public virtual void Reload()
        {
        }

        public virtual void UpdateCommandState(CommandUI ui)
        {
        }

        public virtual void Execute(Document document, int command)
        {
        }

        public virtual void BuildRibbon(RibbonGroup ribbonGroup)
        {
        }

        public override void Start() => Reload();

        public override void BindCommandUI(CommandUI ui) => UpdateCommandState(ui);

        public override void OpenDocument(Document document, int command) => Execute(document, command);

        public override IEnumerable<ToolbarEntry> GetMenuItems() => GetCommandDefinitions();

        public override IEnumerable<IdentifiedLabel> FindCommands(string groupName) => GetRibbonItems(groupName);

        public override void AddRibbonGroup(RibbonGroup ribbonGroup) => BuildRibbon(ribbonGroup);

        public override void OnPopupMenuShowing(TrackingContextPopupMenuEventArgs e) => OnPopupMenu(e);
    }
}
