using System.Collections.Generic;
using App.Selection;
using TFlex;
using TFlex.Command;
using TFlex.Model;

namespace App.Options
{
    /// <summary>
    /// The base of 013's plug-in (SpiralStairsCommands): 042's ApplicationModule, the host interface's members under
    /// the names the plug-in overrides: Initialize is Start, UpdateCommand BindCommandUI, ExecuteAction OpenDocument
    /// (a command id sent on a document), GetCommands GetMenuItems, OnPopupMenu OnPopupMenuShowing.
    /// </summary>
    internal abstract class PluginCommandBase : ApplicationModule
    {
        public abstract void Initialize();

        public abstract void UpdateCommand(CommandUI commandUI);

        public abstract void ExecuteAction(Document document, int commandId);

        public abstract IEnumerable<ToolbarEntry> GetCommands();

        public virtual void OnPopupMenu(TrackingContextPopupMenuEventArgs e)
        {
        }

        public override void Start() => Initialize();

        public override void BindCommandUI(CommandUI commandUI) => UpdateCommand(commandUI);

        public override void OpenDocument(Document document, int commandId) => ExecuteAction(document, commandId);

        public override IEnumerable<ToolbarEntry> GetMenuItems() => GetCommands();

        public override void OnPopupMenuShowing(TrackingContextPopupMenuEventArgs e) => OnPopupMenu(e);
    }
}
