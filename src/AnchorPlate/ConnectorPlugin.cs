/*
 * Adds anchor-plate commands to the host CAD menus, the ribbon and the context popup, and launches
 * an interactive anchor-plate command for them. When a context popup opens, the clicked or
 * selected objects are sorted into parts and holes. The matches are cached in instance fields, and
 * the popup gains menu items for them. Picking one of those items later calls OpenDocument, which
 * hands the cached list to CreateAnchorPlate, so the popup must run before the per-selection
 * modes. Start restores a large-hole settings identifier from saved plug-in state.
 */
namespace AnchorPlate
{
    using WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.ConnectorsConfiguration;

    using J;
    using c;
    using D;
    using E;
    using i;
    using I;
    using TFlex.Model;
    using M;
    using m;
    using l;
    using e;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using TFlex;
    using TFlex.Command;
    using TFlex.Model.Model3D;
    using Fragment3D = TFlex.Model.Model3D.Fragment3D;
    // 042's host plug-in layer under this part's names: the plug-in base and its ribbon entries, the running
    // plug-in, the container the command resolves its services from.
    using App.Commands;
    using MenuExtender = App.Selection.ApplicationModule;
    using TextMenuItem = App.Selection.ToolbarEntry;
    using GroupButton = App.Commands.IdentifiedLabel;
    using ModelContext = Bootstrap.IResolver;
    using IconSize = App.Config.IconSize;
    using Strings;

    using a;
    using G;
    using g;
    using j;
    using f;

    /// <inheritdoc />
    [Export(PluginType.Command)]
    internal class ConnectorPlugin : MenuExtender
    {
        private readonly ILogger logger;
        private readonly MainPlugin plugin;
        private readonly ModelContext busyStateManager;
        private readonly PlateBuilder options;

        /// <summary>
        /// The next popup replaces this with a new list rather than clearing it, so a list already
        /// given to a running command stays unchanged. It stays empty when the selected parts sit
        /// at different depths.
        /// </summary>
        private List<FragmentItem> parts = new();

        /// <summary>
        /// Cleared at the start of each popup, which is why OpenDocument hands out a copy.
        /// </summary>
        private readonly List<SourceFragment> fittingHoles = new();

        public ConnectorPlugin(ILogger logger, MainPlugin plugin, ModelContext busyStateManager, PlateBuilder options)
        {
            this.logger = logger;
            this.plugin = plugin;
            this.busyStateManager = busyStateManager;
            this.options = options;

            // Registers a delegate that builds a new connectors configuration window each time it
            // is invoked.
            Factory.AddBaseFactory(() => new ConnectorsConfigurationWindow());
        }

        /// <inheritdoc />
        public override void OpenDocument(Document document, int id)
        {
            this.logger.Debug(StringPool.LazyText0(), id);

            // The wait cursor and status text are set before any id check, so they appear even
            // when the id matches no command.
            TFlex.Application.ActiveMainWindow.StartWaitCursor();

            TFlex.Application.ActiveMainWindow.StatusBar.Command = Strings2.CommandProgress() + StringPool.LazyText1();


            // Plain ribbon command: no collected parts or holes, and primary mode is off.
            if (id == MenuCommandId.SketchGenerator)
            {
                CreateAnchorPlate(document, PrimaryMode.Off);
                return;
            }

            if (id == MenuCommandId.SketchGeneratorForSelectedFragment3D)
            {
                // Uses the parts cached by the last popup; this is the only branch that turns
                // primary mode on.
                CreateAnchorPlate(document, PrimaryMode.On, parts: parts);
                return;
            }

            if (id == MenuCommandId.SketchGeneratorForFittingHole)
            {
                // Copies the list because the next popup clears the shared field, which would
                // otherwise empty the list the running command holds.
                CreateAnchorPlate(document, PrimaryMode.Off, fittingHoles: new List<SourceFragment>(fittingHoles));
            }
        }

        /// <inheritdoc />
        public override void Start()
        {
            // Reads the saved key/value state for this plug-in; a null result means nothing was
            // saved, and the method ends.
            Dictionary<string, string> dataStorage = StateStorage.Create().Plugins().ForPluginState(Storage.StorageName());

            if (dataStorage == null)
            {
                return;
            }

            foreach (KeyValuePair<string, string> item in dataStorage)
            {
                if (string.IsNullOrEmpty(item.Key))
                {
                    continue;
                }

                // Dictionary keys are unique, so at most one entry passes this check.
                if (item.Key != Storage.AnchorPlatesHoleLargeSettingsForImport())
                {
                    continue;
                }

                if (string.IsNullOrEmpty(item.Value))
                {
                    continue;
                }

                // A value that is not a GUID is skipped, leaving the earlier identifier in place.
                if (!Guid.TryParse(item.Value, out Guid guid))
                {
                    continue;
                }

                // ToString normalizes the parsed value, so a braced or upper-case GUID is stored
                // in lower-case hyphenated form.
                LinkedFragment.LargeHoleSettingsId = guid.ToString();
            }
        }

        /// <inheritdoc />
        public override IEnumerable<TextMenuItem> GetMenuItems()
        {
            // One icon is rendered at 16 and 32 pixels for each of the three items, whose ids are
            // the ones OpenDocument checks.
            Icon icon = IconFactory.GetIcon(FormCaptions.AnchorPlateIcon());

            yield return new TextMenuItem(MenuCommandId.SketchGenerator, StringPool.LazyText231(), IconConverter.ToImage(icon, IconSize.Size16), IconConverter.ToImage(icon, IconSize.Size32));
            yield return new TextMenuItem(MenuCommandId.SketchGeneratorForSelectedFragment3D, Strings2.ForSelectedFragmentCaption(), IconConverter.ToImage(icon, IconSize.Size16), IconConverter.ToImage(icon, IconSize.Size32));
            yield return new TextMenuItem(MenuCommandId.SketchGeneratorForFittingHole, Strings2.ForFittingHoleCaption(), IconConverter.ToImage(icon, IconSize.Size16), IconConverter.ToImage(icon, IconSize.Size32));
        }

        /// <inheritdoc />
        public override void AddRibbonGroup(RibbonGroup group)
        {
            // Only the bolt-connections group gets the button; FindCommands applies the same
            // caption test.
            if (group.Caption != BoltConnections.TabName())
            {
                return;
            }

            group.AddButton(MenuCommandId.SketchGenerator, RibbonCaptions.AnchorPlateButton(), this.plugin);
        }

        /// <inheritdoc />
        public override IEnumerable<GroupButton> FindCommands(string groupName)
        {
            if (groupName == BoltConnections.TabName())
            {
                yield return new GroupButton(MenuCommandId.SketchGenerator, RibbonCaptions.AnchorPlateButton());
            }
        }

        /// <inheritdoc />
        public override void Stop()
        {
        }

        /// <inheritdoc />
        public override void BindCommandUI(CommandUI command)
        {
            // Only the plain command is gated here; the popup commands appear only when matching
            // objects were found.
            if (command.ID != MenuCommandId.SketchGenerator)
            {
                return;
            }

            // Enabled only with an open document whose active view is 3D; for example, a 2D
            // drawing view disables it.
            if (command.Document != null && command.Document.ActiveView is View3D)
            {
                command.Enable(true);
            }
            else
            {
                command.Enable(false);
            }
        }

        /// <inheritdoc />
        public override void OnSessionInitialized(SessionInitializedEventArgs args)
        {
        }

        /// <inheritdoc />
        public override void Dispose()
        {
        }

        private void CreateAnchorPlate(
            Document document, PrimaryMode tType, List<FragmentItem> parts = null, List<SourceFragment> fittingHoles = null)
        {
            // Builds the command state from a context over the document, the plug-in, the resolver
            // and the chosen mode.
            AnchorPlateCommand dependencies = new AnchorPlateCommand(Context.Create(document), this.plugin, busyStateManager, tType);

            // Parts take precedence: when both lists are given, the fitting holes are not set,
            // though OpenDocument passes at most one.
            if (parts != null)
            {
                dependencies.SetParts(parts);
            }
            else if (fittingHoles != null)
            {
                dependencies.SetFittingHoles(fittingHoles);
            }

            // The tool command wraps that state and runs in the document's active view.
            CustomCommand command = new ConnectorCommand(this.plugin, document, dependencies);

            command.Run(document.ActiveView);
        }

        /// <inheritdoc />
        public override void OnPopupMenuShowing(TrackingContextPopupMenuEventArgs eventArgs)
        {
            // Reset on every popup so entries from an earlier selection never leak into this menu.
            this.parts = new List<FragmentItem>();
            fittingHoles.Clear();

            List<FragmentItem> listParts = new List<FragmentItem>();

            // An object under the cursor takes priority; the selection is scanned only when there
            // is none.
            if (eventArgs.Object != null && eventArgs.Object is Operation)
            {
                Operation oFragment = eventArgs.Object as Operation;

                Operation fragment = null;

                // The classifier returns the resolved part through the ref argument, and that
                // resolved fragment, not the clicked one, is wrapped.
                GeometryKind gResult = GeometryClassifier.Classify(oFragment, ref fragment, true);

                if (gResult == GeometryKind.Part)
                {
                    listParts.Add(new LinkedFragment(fragment as Fragment3D, gResult));
                }

                Operation fragmentHole = null;

                // The same object is tested separately as a hole, so one object can yield both a
                // part entry and a hole entry.
                HoleResult gholeResult = HoleClassifier.Classify(oFragment, ref fragmentHole, true);

                // Only the plain, anchor-bolt and N-bolt hole results qualify; any other result
                // adds nothing.
                if (gholeResult == HoleResult.Hole || gholeResult == HoleResult.Hole_ANCHOR_BOLT || gholeResult == HoleResult.Hole_N_BOLT)
                {
                    // The hole source is built from the clicked operation itself, using the plate
                    // options.
                    fittingHoles.Add(HoleClassifier.CreateSourceFragment(oFragment, options, null));
                }
            }
            else
            {
                if (eventArgs.Document.Selection.GetSize() > 0)
                {
                    foreach (ModelObject model in eventArgs.Document.Selection.GetAllObjects())
                    {
                        Operation optionFragment3D = model as Operation;

                        // Поиск по фрагментам .

                        if (model is not null && model is Fragment3D)
                        {
                            Operation fragment = null;

                            GeometryKind gResult = GeometryClassifier.Classify(optionFragment3D, ref fragment, true);

                            if (gResult == GeometryKind.Part)
                            {
                                listParts.Add(new LinkedFragment(fragment as Fragment3D, gResult));
                            }
                        }

                        // Поиск по фрагментам Отверстий .

                        if (model is not null)
                        {
                            Operation fragmentHole = null;

                            HoleResult gholeResult = HoleClassifier.Classify(optionFragment3D, ref fragmentHole, true);

                            if (gholeResult == HoleResult.Hole || gholeResult == HoleResult.Hole_ANCHOR_BOLT || gholeResult == HoleResult.Hole_N_BOLT)
                            {
                                fittingHoles.Add(HoleClassifier.CreateSourceFragment(optionFragment3D, options, null));
                            }
                        }
                    }
                }
            }

            if (listParts.Count > 0)
            {
                bool bResult = true;

                // Every pair is compared, so the item is offered only when all parts share one
                // depth. For depths 1, 1 and 2, the pair (1, 2) fails and this.parts stays empty.
                if (listParts.Count > 1)
                {
                    for (int i = 0; i < listParts.Count - 1; i++)
                    {
                        for (int j = (i + 1); j < listParts.Count; j++)
                        {
                            if (listParts[i].GetDepth() != listParts[j].GetDepth())
                            {
                                bResult = false;
                            }
                        }
                    }
                }

                if (bResult)
                {
                    this.parts = listParts;
                    // Inserted at the top of the menu; the separator goes at the menu's end.
                    eventArgs.Menu.Insert(0, MenuCommandId.SketchGeneratorForSelectedFragment3D, Strings2.ForSelectedFragmentCaption(), this.plugin);
                    eventArgs.Menu.AppendSeparator();
                }
            }

            if (fittingHoles.Count > 0)
            {
                // Also inserted at index 0 after the part item, so when both items appear the hole
                // item comes first.
                eventArgs.Menu.Insert(0, MenuCommandId.SketchGeneratorForFittingHole, Strings2.ForFittingHoleCaption(), this.plugin);
                eventArgs.Menu.AppendSeparator();
            }
        }
    }
}
