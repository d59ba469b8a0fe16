/*
 * Puts two commands, BZq and Marks, into the application's ribbon, menu and command lookup, and
 * opens a command panel with a selection command when either is run. CommandIds and RibbonCaptions
 * are both aliases of BoltRibbon, so IDs and captions come from the same type. BindCommandUI lets
 * either command be used only while a document with a 3D view is active. OpenDocument passes the
 * shared plugin context, the document and the resolver into a DocumentCommandPanel that wraps the
 * chosen selection command. When the session is initialized, one GUID from a stored settings
 * section is copied into the shared BoltOptions.AppState.ZE.
 */
using WELBETOR.RalreRio.Plugins.BoltConnections.Controls.Favorite;
using System;
using System.Collections.Generic;
using App.Commands;
using App.Selection;
using TFlex.Command;

namespace ParameterDialogs
{
    using CommandIds = BoltRibbon;
    using RibbonCaptions = BoltRibbon;
    [Order(1)]
    internal class BoltArrayRibbonPlugin : ApplicationModule
        {
            /// <summary>
            /// Used as the context of every panel and selection command, and as the owner of both
            /// ribbon buttons.
            /// </summary>
            private readonly MainPlugin commandContext;

            /// <summary>
            /// Given unchanged to both SelectionCommand and MarkSelectionCommand.
            /// </summary>
            private readonly Bootstrap.IResolver boltArrayService;

            public BoltArrayRibbonPlugin(MainPlugin plugin, Bootstrap.IResolver commandPalettesProvider)
                { commandContext = plugin; boltArrayService = commandPalettesProvider; }

            public override void Start()
                {
                }

            public override void Dispose()
                {
                }

            public override void BindCommandUI(TFlex.Command.CommandUI cmdUI)
                {
                    // IDs other than these two are ignored here, so their enabled state is left as
                    // it was.
                    if (cmdUI.ID == CommandIds.BZq || cmdUI.ID == CommandIds.Marks)
                    {
                        // A null document, or an active view that is not a View3D, disables the
                        // command.
                        if (cmdUI.Document != null && cmdUI.Document.ActiveView is TFlex.Model.Model3D.View3D)
                            { cmdUI.Enable(); }
                        else
                            { cmdUI.Enable(false); };
                    }
                }


            /// <inheritdoc />
            public override void OpenDocument(TFlex.Model.Document document, int commandType)
                {
                    // The two checks are separate, but each call carries one commandType, so at
                    // most one panel is opened.
                    if (commandType == CommandIds.BZq)
                    {
                        // The panel owns the selection command, and Run starts it in the
                        // document's current active view.
                        DocumentCommandPanel commandPanel = new DocumentCommandPanel(commandContext, document, new SelectionCommand(commandContext, document, boltArrayService));
                        commandPanel.Run(document.ActiveView);
                    }
                    // The marking of a placed bolt: nothing else starts MarkSelectionCommand.
                    if (commandType == CommandIds.Marks)
                    {
                        new DocumentCommandPanel(commandContext, document, new MarkSelectionCommand(commandContext, document, boltArrayService)).Run(document.ActiveView);
                    }
                }


            public override IEnumerable<IdentifiedLabel> FindCommands(string ribbonTabCaption) {
                // Tabs with any other caption yield nothing, so the two commands appear on this
                // tab only.
                if (ribbonTabCaption == RibbonCaptions.C())
                {
                    yield return new IdentifiedLabel(CommandIds.BZq, Labels.CommandLabels.s());
                    yield return new IdentifiedLabel(CommandIds.Marks, Localization.StringTable.GetString123());
                }
            }

            public override void AddRibbonGroup(TFlex.RibbonGroup ribbonGroup)
                {
                    if (ribbonGroup.Caption == RibbonCaptions.C())
                    {
                        // Buttons are added in the same order and with the same labels that
                        // FindCommands yields.
                        ribbonGroup.AddButton(CommandIds.BZq, Labels.CommandLabels.s(), commandContext, default(TFlex.RibbonButtonStyle));
                        ribbonGroup.AddButton(CommandIds.Marks, Localization.StringTable.GetString123(), commandContext, default(TFlex.RibbonButtonStyle));
                    }
                }

            public override IEnumerable<ToolbarEntry> GetMenuItems() {
                // Both sizes are built from the same icon source, at 16 and at 32 pixels.
                yield return new ToolbarEntry(CommandIds.BZq, Labels.CommandLabels.s(), new System.Drawing.Icon(c.IconLoader.A(Layout.ApplicationPaths.C()), 16, 16), new System.Drawing.Icon(c.IconLoader.A(Layout.ApplicationPaths.C()), 32, 32));
                yield return new ToolbarEntry(CommandIds.Marks, Localization.StringTable.GetString123(), new System.Drawing.Icon(c.IconLoader.A(Layout.ApplicationPaths.C()), 16, 16), new System.Drawing.Icon(c.IconLoader.A(Layout.ApplicationPaths.C()), 32, 32));
            }

            public override void OnSessionInitialized(TFlex.SessionInitializedEventArgs eventArgs)
                {
                    // A missing section returns null, and then nothing is stored.
                    Dictionary<string, string> favoriteItems = ServiceRegistry.GetPickService().GetSection(Labels.SettingKeys.C());
                    if (favoriteItems == null)
                    {
                        return;
                    }
                    // The dictionary holds each key once, so at most one entry can match the key
                    // D().
                    foreach (var item in favoriteItems)
                    {
                        if (string.IsNullOrEmpty(item.Key))
                        {
                            continue;
                        }
                        if (item.Key == Labels.SettingKeys.D())
                        {
                            if (string.IsNullOrEmpty(item.Value))
                            {
                                continue;
                            }
                            // Text that is not a GUID leaves ZE as it was. A parsed GUID is stored
                            // in its default form, so braced or upper-case input such as "{AB...}"
                            // is saved as lower-case hyphenated text with no braces.
                            if (Guid.TryParse(item.Value, out Guid guid))
                            {
                                BoltOptions.AppState.ZE = guid.ToString();
                            }
                        }
                    }
                }

        }
}
