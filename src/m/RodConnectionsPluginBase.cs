using System.Collections.Generic;
using App.Commands;
using App.Selection;
using TFlex;
using TFlex.Command;
using TFlex.Model;

namespace m
{
    /// <summary>
    /// The rod connections' plug-in base: 042's ApplicationModule (the sub-plug-in a marked module binds to 042's host
    /// interface) under the names FragmentPlugin overrides: Initialize = Start, UpdateCommandState = BindCommandUI,
    /// RunCommand = OpenDocument, GetCommandDefinitions = GetMenuItems, BuildRibbon = AddRibbonGroup,
    /// FindCommandsByName = FindCommands (as 038's m.StraightBeamPluginBase maps its plug-in's names).
    /// </summary>
    public abstract class RodConnectionsPluginBase : ApplicationModule
    {
        public abstract IEnumerable<ToolbarCommand> GetCommandDefinitions();

        public abstract void Initialize();

        public abstract void UpdateCommandState(CommandUI commandUI);

        public abstract void RunCommand(Document document, int commandId);

        public abstract void BuildRibbon(RibbonGroup group);

        public abstract IEnumerable<M.MenuCommandLabel> FindCommandsByName(string caption);

        public sealed override void Start() => Initialize();

        public sealed override void BindCommandUI(CommandUI commandUI) => UpdateCommandState(commandUI);

        public sealed override void OpenDocument(Document document, int commandId) => RunCommand(document, commandId);

        public sealed override IEnumerable<ToolbarEntry> GetMenuItems() => GetCommandDefinitions();

        public sealed override void AddRibbonGroup(RibbonGroup group) => BuildRibbon(group);

        public sealed override IEnumerable<IdentifiedLabel> FindCommands(string caption) => FindCommandsByName(caption);
    }
}
