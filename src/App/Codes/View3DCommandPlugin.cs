/*
 * Adds one command, CommandIds.BZT, to the host: it is listed under one tab, given a ribbon button
 * and a menu entry, enabled only while a 3D view is active, and when opened runs a contour edit
 * command inside a view command. Lifecycle and document event overrides do nothing.
 */
using System.Collections.Generic;
using D;
using E;
using M;
using N;
using j;
using m;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using App.Commands;
using App.Selection;
using PluginInfo = App.Selection.OrderAttribute;
using CommandContext = App.Commands.MainPlugin;
using DataStore = Profiles.IRecordRepository;
using DocumentEventArgs = TFlex.DocumentEventArgs;

namespace App.Codes
{
    [PluginInfo(6)]
    class View3DCommandPlugin : ApplicationModule
    {
        public View3DCommandPlugin(NLog.ILogger logger,
            CommandContext context, Bootstrap.IResolver commandContext, DataStore dataStore) :
            base(logger, context, commandContext, dataStore)
        {
            
        }

        public override void Start()
        {
        }

        public override void OnSessionInitialized(SessionInitializedEventArgs eventArgs)
        {
        }

        public override void Stop()
        {
        }

        public override void OnDocumentOpened(DocumentEventArgs eventArgs)
        {
        }

        public override void OnDocumentClosed(DocumentEventArgs eventArgs)
        {
            
        }

        public override void OnDocumentSaved(DocumentEventArgs eventArgs)
        {
            
        }

        public void OnDocumentActivated(DocumentEventArgs eventArgs)
        {

        }

        public void OnDocumentCreated(DocumentEventArgs eventArgs)
        {
            
        }

        public override void OpenDocument(Document document, int code)
        {
            // Other command codes are ignored, so only this module's own command is handled.
            if (code == CommandIds.BZT)
            {
                // The default execution mode is switched to Hide before the commands are built;
                // nothing here restores it.
                AppServices.GetModeDefault().SetMode(ExecutionMode.Hide);

                // The contour edit command gets the plugin, the value global::a.UnitScale.a
                // returns for the document, and the system storage, then becomes the view
                // command's state.
                var command = new ContourEditCommand(MainPlugin, global::a.UnitScale.a(document), SystemStorage);
                // Runs in the document's active view, which BindCommandUI only allows when that
                // view is a View3D.
                new ViewCommand(MainPlugin, document, command).Run(document.ActiveView);
            }
        }

        public override IEnumerable<IdentifiedLabel> FindCommands(string tabName)
        {
            // Only a tab named Captions.B() lists the command; for any other tab the enumeration
            // yields nothing.
            if (tabName == Captions.B())
            {
                yield return new IdentifiedLabel(CommandIds.BZT, ResourceLookup.k());
            }
        }

        /// <summary>
        /// Создание кнопок ленты
        /// </summary>
        public override void AddRibbonGroup(RibbonGroup group)
        {
            if (group.Caption == Captions.B())
            {
                // MainPlugin is cast because AddButton takes a Plugin; the cast throws if it is
                // not one.
                group.AddButton(CommandIds.BZT, (Plugin)MainPlugin, RibbonButtonStyle.SmallIconAndCaption);
            }
        }

        protected void OnActiveChanged(bool force)
        {

        }

        public override IEnumerable<ToolbarEntry> GetMenuItems()
        {
            // Always yields exactly one entry; both icons come from the same IconLoader.A result,
            // sized 16x16 and 32x32.
            yield return new ToolbarEntry(CommandIds.BZT, ResourceLookup.k(),
                new System.Drawing.Icon(global::c.IconLoader.A(CommandIcons.BJ()), new System.Drawing.Size(16, 16)),
                new System.Drawing.Icon(global::c.IconLoader.A(CommandIcons.BJ()), new System.Drawing.Size(32, 32)));
        }

        public override void BindCommandUI(CommandUI commandUi)
        {
            if (commandUi.ID == CommandIds.BZT)
            {
                // With no document the null check disables the command before ActiveView is read;
                // otherwise it depends on the view type.
                if (commandUi.Document != null && commandUi.Document.ActiveView is View3D) 
                {
                    commandUi.Enable(true);
                }
                else
                {
                    commandUi.Enable(false);
                }
            }
        }
    }
}
