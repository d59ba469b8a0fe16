/*
 * Runs an interactive command that assembles a bolt connection in a 3D document from picked nodes,
 * an axis, two faces, parts and bolt fragments. OnObjectPicked routes each pick by the current
 * menu level in menuContext.Source to a handler. The handler records the choice in the shared
 * BoltConnectionEditor and adds a highlighted entry to the marks list, which is pushed to
 * MarkManager. After every pick or setting change, UpdateLevel picks the next step, UpdateStatus
 * rebuilds the automenu and prompt, and UpdatePreview reopens a document change and redraws the
 * preview inside it. Finish commits or cancels that change and resets all state. Exit cancels it,
 * restores the view's draw style and disposes the properties window, so OnInitialize must have run
 * first to create the editor, menu builder and window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using AssemblyTools;
using BoltEnums;
using BoltLayouts;
using BoltOptions;
using BoltVariables;
using CommandCore;
using DialogFactories;
using GeometryTools;
using ParameterDialogs.Labels;
using ParameterDialogs.Localization;
using Marks;
using OperationTools;
using ParameterModel;
using Results;

namespace ParameterDialogs
{
    using CommandBase = App.Commands.SelectionCommand;
    using CommandContext = App.Commands.MainPlugin;
    using BoltArrayService = Bootstrap.IResolver;
    using SelectionArgs = App.Selection.PickEventArgs;
    using KeyInputArgs = App.Commands.KeyPressArgs;
    using BoltData = Sessions.OperationLink;
    using AssemblyPartEntry = Sessions.ReferenceLink;
    using PartEntry = Sessions.FragmentRecord;
    using NodeEntry = Sessions.ObjectLink;
    using PreviewConnection = Sessions.FragmentResult;
    using ArrangementKind = Sessions.ChangeMode;
    using MarkObject = J.PickResult;
    using AssemblyMark = J.PickResult;
    using MarkParameters = Attachments.ReferenceHandle;
    using BoltMode = States.Visibility;
    using ThreadKind = States.ActiveState;
    using OperationResult = G.ResolveStatus;
    using ExitEventArgs = TFlex.Command.ExitEventArgs;

    /// <summary>
    /// Handlers call each other recursively: node, face, part and fragment selection can each
    /// trigger the others. The SelectionKind argument tells each callee where a call came from, so
    /// it can skip the step that started the chain.
    /// </summary>
    public class SelectionCommand : CommandBase
    {
        /// <summary>
        /// Cap on editor.BoltArray.RowCount for adding a new part by a plain part pick. Picks that
        /// carry a node or face id bypass it. When the cap is reached, re-picking a listed part
        /// with ModelIndex 1 removes that part instead of adding one.
        /// </summary>
        public static int MaxSelectionCount = 3;

        /// <summary>
        /// Evaluated once, when the class is first used, and passed to document.BeginChanges. Every
        /// preview change this command opens carries this undo text.
        /// </summary>
        public static string UndoDescription = CommandActions.UndoText();

        private Document document;

        private MenuBuilder menuBuilder;

        private MenuContext menuContext;

        private MenuFlags menuFlags;

        /// <summary>
        /// Stage of the part being added. TrySelectPart sets it to 0, 1 or 2 before calling
        /// SelectFragment, where 0 selects the full fragment placement branch and any other value
        /// attaches bolt data to an existing part. The hole helpers use it as an index into
        /// BoreHoles and HoleRows. Finish and the fragment branch of SelectNode reset it to 0.
        /// </summary>
        private int selectionStage;

        /// <summary>
        /// Value selectionStage held before its last change. TrySelectPart and SelectNode save it
        /// before assigning a new stage, and it is forwarded to the hole-setting helpers.
        /// </summary>
        private int previousStage;

        /// <summary>
        /// Set by TrySelectPart for each new part and read again later by SelectFragment's
        /// hole-setting calls. It is true when the array had no rows yet, for a plain part pick, or
        /// for a pick made through the current second face.
        /// </summary>
        private bool isFirstPart;

        /// <summary>
        /// Obtained in OnInitialize. Until then it is null, and most handlers dereference it
        /// without a check, so picks and keys must not arrive before initialization.
        /// </summary>
        private BoltConnectionEditor editor;

        /// <summary>
        /// Receives the whole marks list after every change through Add. Cleanup calls Remove when
        /// the command ends.
        /// </summary>
        private MarkManager markManager;

        /// <summary>
        /// Semitransparent flag of the 3D view at start. Exit writes it back if
        /// ToggleSemitransparent changed it in the meantime.
        /// </summary>
        private bool semitransparentMode;

        /// <summary>
        /// Stays null when the active view was not a View3D at initialization.
        /// ToggleSemitransparent and Exit then skip all draw-style work.
        /// </summary>
        private View3D view;

        /// <summary>
        /// Every highlighted object with its style. Removal helpers find entries by comparing the
        /// Key with the Object3D instance, so an object is matched only through the instance
        /// returned by the document lookups.
        /// </summary>
        private List<KeyValuePair<Object3D, MarkManager.Style>> marks;

        /// <summary>
        /// Subset of marks that belongs to the current preview. UpdatePreview removes these entries
        /// from marks before drawing again, so preview highlights do not pile up across redraws.
        /// </summary>
        private List<KeyValuePair<Object3D, MarkManager.Style>> previewMarks;

        /// <summary>
        /// Properties window of the command. Its events (changed, refreshed, closing, validated,
        /// applied) call back into this class, and most of them end by redrawing the preview.
        /// </summary>
        private LinearBoltArrayFavoriteWindow window;

        public override string GetName()
        {
            return StringTable.GetString110();
        }

        /// <summary>
        /// Exposes selectionStage without any side effects. Setting it does not update
        /// previousStage or the UI.
        /// </summary>
        public int GetSelectionStage()
        {
            return this.selectionStage;
        }

        public void SetSelectionStage(int stage)
        {
            this.selectionStage = stage;
        }

        /// <summary>
        /// The level starts at Step2, the node-picking step. The empty marks list is registered
        /// right away, and multiple selection is enabled on the document so several objects can be
        /// picked in one go.
        /// </summary>
        public SelectionCommand(CommandContext context, Document document, BoltArrayService service) : base(context, ViewAdapter.GetModel(document), service)
        {
            this.document = document;
            this.menuContext = new MenuContext(Level.Step2);
            this.menuFlags = new MenuFlags();
            this.selectionStage = 0;
            this.previousStage = 0;
            this.markManager = new MarkManager();
            this.marks = new List<KeyValuePair<Object3D, MarkManager.Style>>();
            this.previewMarks = new List<KeyValuePair<Object3D, MarkManager.Style>>();
            this.markManager.Add(this.marks);
            this.document.Selection.EnableMultipleSelection(true);
        }

        /// <summary>
        /// Order matters here. The editor must exist before MenuBuilder reads
        /// editor.BoltArray.Settings, and before CreateWindow hands editor.BoltArray to the window.
        /// Filters are added before the first status update. The view is captured last, so a non-3D
        /// active view returns early and leaves view null.
        /// </summary>
        public override void OnInitialize(InitializeEventArgs args)
        {
            base.OnInitialize(args);

            this.document.Selection.DeselectAll();

            this.editor = AppState.GetEditor(this.document);

            this.menuBuilder = new MenuBuilder(this.menuContext, this.editor.BoltArray.Settings, this.menuFlags);

            this.BuildUi();

            bool isLoading = this.window.GetIsLoading();

            this.window.SetIsLoading(true);
            this.window.SetIsLoading(isLoading);
            this.AddFilters();

            this.UpdateStatus();

            // When the active view is not 3D, view and semitransparentMode keep their defaults,
            // and the draw-style toggling and restoring are skipped later.
            if (!(this.document.ActiveView is View3D))
            {
                return;
            }

            this.view = this.document.ActiveView as View3D;

            // Saved so that Exit can put back the user's setting after ToggleSemitransparent flips
            // it.
            this.semitransparentMode = this.view.GetParameters().DrawStyle.SemitransparentMode;
        }

        /// <summary>
        /// The window must be created and wired to its handlers before it is installed as the base
        /// PropertiesWindow.
        /// </summary>
        public void BuildUi()
        {
            this.CreateWindow();
            this.AttachWindow();
        }

        private void CreateWindow()
        {
            // The window works on editor.BoltArray directly, so settings edited in the window
            // become visible to the preview and to the parameter dialog without any copying here.
            this.window = new LinearBoltArrayFavoriteWindow(this.services, this.editor.BoltArray);

            this.window.AddChanged(this.OnChanged);
            this.window.AddRefreshed(this.OnRefreshed);
            this.window.AddClosing(this.OnClosing);
            this.window.AddValidated(this.OnValidated);
            this.window.AddApplied(this.OnApplied);
        }

        /// <summary>
        /// Rebinds the array parameters through ParameterBinder.Restore, stores the window's
        /// favorite state and then redraws the preview with the restored values.
        /// </summary>
        private void OnRefreshed(object sender, EventArgs e)
        {
            ParameterBinder.Restore(this.editor.BoltArray);
            this.window.PushFavoriteState();
            this.UpdatePreview();
        }

        /// <summary>
        /// Restyles the marks of listed parts. A part whose ModelIndex equals ModelCount - 1 gets
        /// style 16 and every other part gets style 64. For example, with ModelCount 3 the part
        /// with ModelIndex 2 takes style 16. Parts without an existing mark stay unmarked. When
        /// RowCount is 0 the loop body never runs and the list is pushed unchanged.
        /// </summary>
        private void OnApplied(object sender, EventArgs e)
        {
            for (int i = 0; i < this.editor.BoltArray.RowCount; i++)
            {
                foreach (PartEntry part in this.editor.Parts)
                {
                    Object3D partObject = GeometryFactory.GetObject3D(this.document, part.PartId);

                    // The entry is found by comparing the Key with the Object3D that
                    // GeometryFactory resolves from the part id.
                    int index = this.marks.FindIndex((KeyValuePair<Object3D, MarkManager.Style> _) => _.Key == partObject);

                    MarkManager.Style style = (MarkManager.Style)64;

                    if (this.editor.BoltArray.ModelCount - 1 == part.ModelIndex)
                    {
                        style = (MarkManager.Style)16;
                    }

                    if (index >= 0)
                    {
                        this.marks[index] = new KeyValuePair<Object3D, MarkManager.Style>(partObject, style);
                    }
                }
            }
            this.markManager.Add(this.marks);
        }

        /// <summary>
        /// Collects the rows for the parameter dialog. An empty list is returned when there is no
        /// editor or array, or when the parameters are still empty after an attempt to build them
        /// from the nodes, both faces and the parts.
        /// </summary>
        private List<ParameterRow> GetParameterRows()
        {
            List<ParameterRow> list = new List<ParameterRow>();

            if (this.editor == null || this.editor.BoltArray == null)
            {
                return list;
            }

            if (this.editor.BoltArray.Parameters == null || this.editor.BoltArray.Parameters.Count == 0)
            {
                // Parameters are built lazily here, so the dialog gets rows even when no first
                // part has triggered the rebuild in TrySelectPart.
                this.editor.BoltArray.Parameters = ParameterBinder.BuildParameters(this.document, this.editor.Nodes, this.editor.FirstFace, this.editor.SecondFace, this.editor.Parts);
            }
            if (this.editor.BoltArray.Parameters == null || this.editor.BoltArray.Parameters.Count == 0)
            {
                return list;
            }
            // Rows are looked up by RowNumber, from 0 up to RowCount - 1. With RowCount 3, rows 0,
            // 1 and 2 are requested. A missing number is skipped, and a failure on one row is
            // swallowed so the remaining rows are still collected.
            for (int i = 0; i < this.editor.BoltArray.RowCount; i++)
            {
                try
                {
                    ParameterRow row = this.editor.BoltArray.Parameters.Find((ParameterRow _) => _.RowNumber == i);
                    if (row != null)
                    {
                        ParameterRow value = new ParameterRow(row);
                        // Rows in Auto mode are flagged for highlighting only while the array has
                        // not been edited yet.
                        if (!this.editor.BoltArray.IsEdited && value.Mode == BoltMode.Auto)
                        {
                            value.Highlight = true;
                        }
                        list.Add(value);
                    }
                }
                catch
                {
                }
            }
            return list;
        }

        /// <summary>
        /// Shows the parameter dialog with the row count, the fragment parameters and the rows.
        /// When the dialog is confirmed, its fragment becomes the array fragment and is applied,
        /// and the favorite is updated only if the fragment differs from the previous one. The
        /// fragment is then reset to a fresh FragmentParams before the preview is redrawn.
        /// </summary>
        private void OnValidated(object sender, EventArgs e)
        {
            ParameterBinder.Restore(this.editor.BoltArray);

            // The assembly operation's major axis angle is carried into the fragment shown in the
            // dialog, unless it equals -1.0.
            if (this.editor.BoltArray.AssemblyOperation != null && this.editor.BoltArray.AssemblyOperation.MajorAxisAngle != -1.0)
            {
                this.editor.BoltArray.Fragment.MajorAxisAngle = this.editor.BoltArray.AssemblyOperation.MajorAxisAngle;
            }

            ParameterDialog<BoltConnectionParams> dialog = DialogFactory.GetParameterDialog().Invoke();

            dialog.AddParameter(StringTable.GetString111(), this.editor.BoltArray.RowCount);
            dialog.AddParameter(StringTable.GetString112(), this.editor.BoltArray.Fragment.Parameters);
            dialog.AddParameter(StringTable.GetString113(), this.GetParameterRows());

            bool? dialogResult = dialog.ShowDialog();
            // A cancelled dialog returns null or false, and both cases leave the array untouched.
            if (dialogResult != true)
            {
                return;
            }

            this.editor.SetGenerated(true);
            // The comparison has to happen before the assignment below. Afterwards the fragment
            // would be compared with itself.
            bool changed = !this.editor.BoltArray.Fragment.Matches(dialog.Result.Fragment);
            this.editor.BoltArray.Fragment = dialog.Result.Fragment;
            ParameterBinder.Apply(this.editor.BoltArray);
            this.window.RefreshPanels();
            this.window.OnDeactivated();
            if (changed)
            {
                this.window.UpdateFavorite(this.editor.BoltArray);
            }
            // After the dialog result is applied, the fragment is replaced by fresh defaults, and
            // the assembly operation's axis angles take those defaults too. The next dialog
            // therefore starts from default values, apart from the major angle copied in at the
            // start of this method.
            this.editor.BoltArray.Fragment = new FragmentParams();
            this.editor.BoltArray.AssemblyOperation.MajorAxisAngle = this.editor.BoltArray.Fragment.MajorAxisAngle;
            this.editor.BoltArray.AssemblyOperation.MinorAxisAngle = this.editor.BoltArray.Fragment.MinorAxisAngle;
            this.UpdatePreview();
        }

        private void OnChanged(object sender, EventArgs e)
        {
            this.UpdatePreview();
        }

        /// <summary>
        /// Closing the window can switch the axis back to the recorded LCS. The Active flag is
        /// therefore recomputed after that switch and before the menu is rebuilt.
        /// </summary>
        private void OnClosing(object sender, EventArgs e)
        {
            this.ResetAxisSelection();
            this.menuFlags.Active = this.IsLcsAxisSelected();
            this.UpdateStatus();
            this.UpdatePreview();
        }

        /// <summary>
        /// Restores LCS mode when the edited array has an LCS id recorded but the axis is currently
        /// in another mode. The two point marks and the edge mark are dropped, the edge id is
        /// cleared and the LCS is marked again with style 16. In every other case the method
        /// returns without changes.
        /// </summary>
        private void ResetAxisSelection()
        {
            if (!this.editor.BoltArray.IsEdited
                || this.editor.Axis == null
                || this.editor.Axis.LcsId == 0UL
                || this.editor.Axis.Mode == AxisSelection.Mode.Lcs)
            {
                return;
            }
            this.UnmarkObject(this.editor.FirstPointId);
            this.UnmarkObject(this.editor.SecondPointId);
            this.UnmarkById(this.editor.Axis.EdgeId);
            this.editor.SetAxisEdge(0UL);
            this.editor.Axis.Mode = AxisSelection.Mode.Lcs;
            this.marks.Add(new KeyValuePair<Object3D, MarkManager.Style>(this.document.GetObjectById((ObjectId)this.editor.Axis.LcsId) as Object3D, (MarkManager.Style)16));
            this.markManager.Add(this.marks);
            // Recomputes the selection level, because clearing the edge can change which step is
            // still missing.
            this.UpdateLevel(this.menuContext.Source, false);
        }

        private void AttachWindow()
        {
            base.PropertiesWindow = this.window;
        }

        /// <summary>
        /// The base handler runs first. Exit then cancels any open preview change and releases the
        /// window.
        /// </summary>
        public override void OnExit(ExitEventArgs args)
        {
            base.OnExit(args);
            this.Exit();
        }

        /// <summary>
        /// The automenu is built first and the command id is taken from the current level, then the
        /// prompt matching that level is shown.
        /// </summary>
        internal void UpdateStatus()
        {
            this.UpdateAutomenu();
            base.SetCurrentCommand((int)this.menuContext.Source);
            this.UpdatePrompt();
        }

        /// <summary>
        /// The status bar is unlocked around the prompt change and locked again afterwards. A level
        /// missing from the switch keeps the previous prompt.
        /// </summary>
        private void UpdatePrompt()
        {
            TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
            switch (this.menuContext.Source)
            {
                case Level.Step1:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = CommandActions.PromptStep1();
                    break;
                case Level.Step2:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = CommandActions.PromptStep2();
                    break;
                case Level.Step3:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = CommandActions.PromptStep3();
                    break;
                case Level.Step4:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = CommandActions.PromptStep4();
                    break;
                case Level.Step5:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = CommandActions.PromptStep5();
                    break;
                case Level.Step6:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = CommandActions.PromptStep6();
                    break;
                case Level.Step7:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = CommandActions.PromptStep7();
                    break;
                case Level.Step8:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = CommandActions.PromptStep8();
                    break;
            }
            TFlex.Application.ActiveMainWindow.StatusBar.LockProgress();
        }

        /// <summary>
        /// Rebuilds the menu from the builder. The builder reads the settings, menu context and
        /// menu flags it was constructed with, so changes to these show up in the next call.
        /// </summary>
        internal void UpdateAutomenu()
        {
            this.Automenu = this.menuBuilder.BuildMenu();
            base.Command.Automenu = this.Automenu;
        }

        /// <summary>
        /// The base handler runs first. Each code listed below switches the selection level, flips
        /// an array setting, refreshes the preview, shows help, finishes or cancels. Two codes both
        /// cancel, and every other code is ignored.
        /// </summary>
        protected override void OnKeyEvent(KeyInputArgs args)
        {
            base.OnKeyEvent(args);
            int key = (int)args.GetKeyCode();

            switch (key)
            {
                case 68:
                    this.SelectStep7();
                    return;
                case 69:
                    this.SelectStep5();
                    return;
                case 70:
                    this.SelectStep6();
                    return;
                case 71:
                    this.ToggleBoltType();
                    return;
                case 74:
                    this.SelectStep8();
                    return;
                case 76:
                    this.ToggleMountingDirection();
                    return;
                case 79:
                    this.ToggleAlignment();
                    return;
                case 80:
                    this.SelectStep2();
                    return;
                case 82:
                    this.UpdatePreview();
                    return;
                case 83:
                    this.SelectStep4();
                    return;
                case 84:
                    this.ToggleSemitransparent();
                    return;
                case 88:
                    this.SelectStep3();
                    return;
                case 1009:
                    TFlex.Application.ShowHelp();
                    return;
                case 1014:
                    this.Finish();
                    return;
                case 1021:
                case 10001:
                    this.Cancel();
                    return;
            }
        }

        /// <summary>
        /// When the editor reports a complete connection, the window is refreshed and the
        /// connections are created, with the preview run first if none has been drawn yet. The open
        /// change is committed only when at least one connection was created. Otherwise it is
        /// cancelled. All selection state then returns to node picking at Step2.
        /// </summary>
        private void Finish()
        {
            List<PreviewConnection> list = new List<PreviewConnection>();

            if (this.editor != null && this.menuFlags.Checked)
            {
                this.window.ForceRefresh();
                // UpdatePreview sets Visible only after it has drawn at least one connection.
                // Without that, Preview is run here before Create.
                if (!this.menuFlags.Visible)
                {
                    this.editor.Preview(this.document);
                }
                list.AddRange(this.editor.Create(this.document));
            }

            // Example: if Create returns an empty list, CancelChanges discards the change that
            // UpdatePreview opened, so the document keeps no preview objects.
            if (this.document.IsChanging())
            {
                if (list.Count > 0)
                {
                    this.document.EndChanges();
                }
                else
                {
                    this.document.CancelChanges();
                }
            }

            // The reset clears the editor, both stages, the window and the Checked flag, and drops
            // all marks. This leaves the command ready for a new connection without exiting.
            this.editor.Reset();
            this.selectionStage = 0;
            this.previousStage = 0;
            this.window.Reset();
            this.window.ApplyLoadingState(false);
            this.menuFlags.Checked = false;
            this.menuContext.Source = Level.Step2;
            this.marks.Clear();
            this.markManager.Add(this.marks);
            this.document.Selection.DeselectAll();

            this.UpdateStatus();
        }

        /// <summary>
        /// Cancelling ends the whole command through Exit, and the open change is discarded there.
        /// </summary>
        private void Cancel()
        {
            this.Exit();
        }

        /// <summary>
        /// Rebuilds the menu before redrawing, so the menu item shows the new alignment.
        /// </summary>
        private void ToggleAlignment()
        {
            this.SwitchAlignment();
            this.UpdateStatus();
            this.UpdatePreview();
        }

        /// <summary>
        /// Swaps First and Second. Any other alignment value stays as it is.
        /// </summary>
        private void SwitchAlignment()
        {
            if (this.menuBuilder.Settings.IsFirst)
            {
                this.menuBuilder.Settings.Alignment = AlignmentValue.Second;
                return;
            }
            if (!this.menuBuilder.Settings.IsSecond)
            {
                return;
            }
            this.menuBuilder.Settings.Alignment = AlignmentValue.First;
        }

        /// <summary>
        /// Cancels the change opened by the previous call, drops the old preview marks and opens a
        /// new change. A preview is drawn only when the editor exists and menuFlags.Checked is set.
        /// Each returned connection root is marked with style 4 and remembered in previewMarks, so
        /// the next call can remove it again.
        /// </summary>
        private void UpdatePreview()
        {
            if (this.document.IsChanging())
            {
                this.document.CancelChanges();
            }
            // List.Remove compares each pair by its Key and its Value, so only the entry added for
            // this preview is removed, not another mark of the same object.
            foreach (KeyValuePair<Object3D, MarkManager.Style> key in this.previewMarks)
            {
                this.marks.Remove(key);
            }
            this.previewMarks.Clear();
            // The new change is opened before the early returns below. A change is therefore open
            // between picks even when nothing is previewed, and Finish and Exit check for it
            // before they commit or cancel.
            this.BeginChanges();
            if (this.editor == null || !this.menuFlags.Checked)
            {
                return;
            }
            ReadOnlyCollection<PreviewConnection> readOnlyCollection = this.editor.Preview(this.document);
            if (readOnlyCollection == null || readOnlyCollection.Count <= 0)
            {
                return;
            }
            foreach (PreviewConnection previewConnection in readOnlyCollection)
            {
                this.previewMarks.Add(new KeyValuePair<Object3D, MarkManager.Style>((Object3D)previewConnection.Root, (MarkManager.Style)4));
                this.marks.Add(this.previewMarks.Last<KeyValuePair<Object3D, MarkManager.Style>>());
            }
            this.markManager.Add(this.marks);
            // Set only when at least one connection was drawn. An empty preview leaves the flag as
            // it was.
            this.menuFlags.Visible = true;
        }

        private void UpdateRemappedMarks()
        {
            this.RemapMarks(this.marks, this.editor.GetIdMap());
            this.markManager.Add(this.marks);
        }

        private void RemapMarks(List<KeyValuePair<Object3D, MarkManager.Style>> markList, List<Tuple<ulong, ulong>> idMap)
        {
            bool flag = false;

            for (int i = 0; i < markList.Count; i++)
            {
                KeyValuePair<Object3D, MarkManager.Style> keyValuePair = markList[i];
                ulong objectId = (ulong)((ModelObject)keyValuePair.Key).ObjectId;
                for (int j = 0; j < idMap.Count; j++)
                {
                    if (objectId == idMap[j].Item1)
                    {
                        MarkManager.Style value = keyValuePair.Value;
                        Object3D replacement = GeometryFactory.GetObject3D(this.document, idMap[j].Item2);
                        markList.Remove(keyValuePair);
                        markList.Add(new KeyValuePair<Object3D, MarkManager.Style>(replacement, value));
                        flag = true;
                        break;
                    }
                }
                if (flag)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Guards against opening a second change while one is already open.
        /// </summary>
        private void BeginChanges()
        {
            if (this.document.IsChanging())
            {
                return;
            }
            this.document.BeginChanges(SelectionCommand.UndoDescription);
        }

        /// <summary>
        /// The SelectStep methods only switch the level and refresh the menu and prompt. Recorded
        /// selections, marks and the preview stay unchanged.
        /// </summary>
        private void SelectStep2()
        {
            this.menuContext.Source = Level.Step2;
            this.UpdateStatus();
        }

        private void SelectStep3()
        {
            this.menuContext.Source = Level.Step3;
            this.UpdateStatus();
        }

        private void SelectStep4()
        {
            this.menuContext.Source = Level.Step4;
            this.UpdateStatus();
        }

        private void SelectStep5()
        {
            this.menuContext.Source = Level.Step5;
            this.UpdateStatus();
        }

        private void SelectStep6()
        {
            this.menuContext.Source = Level.Step6;
            this.UpdateStatus();
        }

        private void SelectStep7()
        {
            this.menuContext.Source = Level.Step7;
            this.UpdateStatus();
        }

        private void SelectStep8()
        {
            this.menuContext.Source = Level.Step8;
            this.UpdateStatus();
        }

        /// <summary>
        /// Flips BoltType between 0 and 1. Any other value stays as it is, but the status and the
        /// preview are still refreshed.
        /// </summary>
        private void ToggleBoltType()
        {
            if (this.editor.BoltArray.BoltType == 0)
            {
                this.editor.BoltArray.BoltType = 1;
            }
            else if (this.editor.BoltArray.BoltType == 1)
            {
                this.editor.BoltArray.BoltType = 0;
            }
            this.UpdateStatus();
            this.UpdatePreview();
        }

        /// <summary>
        /// Changes only the draw style of the view and not the model. Exit restores the mode saved
        /// at initialization.
        /// </summary>
        private void ToggleSemitransparent()
        {
            if (this.view == null)
            {
                return;
            }
            View3D.Parameters parameters = this.view.GetParameters();
            parameters.DrawStyle.SemitransparentMode = !parameters.DrawStyle.SemitransparentMode;
            this.view.SetParameters(parameters);
        }

        private void ToggleSide()
        {
            if (this.editor.BoltArray.Side == 0)
            {
                this.editor.BoltArray.Side = 1;
            }
            else if (this.editor.BoltArray.Side == 1)
            {
                this.editor.BoltArray.Side = 0;
            }
            this.UpdateStatus();
            this.UpdatePreview();
        }

        /// <summary>
        /// Flips MountingDirection between 0 and 1 like ToggleBoltType. Other values stay as they
        /// are, and the preview is redrawn either way.
        /// </summary>
        private void ToggleMountingDirection()
        {
            if (this.editor.BoltArray.MountingDirection == 0)
            {
                this.editor.BoltArray.MountingDirection = 1;
            }
            else if (this.editor.BoltArray.MountingDirection == 1)
            {
                this.editor.BoltArray.MountingDirection = 0;
            }
            this.UpdateStatus();
            this.UpdatePreview();
        }

        /// <summary>
        /// Routes the pick by the current level. A pick at Step1 changes nothing but still gets the
        /// refresh below. Afterwards the document selection is cleared, so only this command's
        /// marks show what was chosen. The menu flags are then updated from the editor before the
        /// status and the preview are refreshed.
        /// </summary>
        protected override void OnObjectPicked(SelectionArgs args)
        {
            base.OnObjectPicked(args);
            ModelObject selectedObject = args.GetKeyArgs().SelectedObject;

            switch (this.menuContext.Source)
            {
                case Level.Step2:
                    this.SelectNode(selectedObject, args, 0UL, SelectionKind.Manual);
                    break;
                case Level.Step3:
                    this.SelectAxis(selectedObject, SelectionKind.Manual);
                    break;
                case Level.Step4:
                    this.SelectFirstPoint(selectedObject);
                    break;
                case Level.Step5:
                    this.SelectSecondPoint(selectedObject);
                    break;
                case Level.Step6:
                    this.SelectFirstFace(selectedObject, 0UL, 0UL, args, SelectionKind.Manual, null);
                    break;
                case Level.Step7:
                    this.SelectSecondFace(selectedObject, 0UL, 0UL, args, SelectionKind.Manual, null);
                    break;
                case Level.Step8:
                    this.TrySelectPart(selectedObject, 0UL, 0UL, args, SelectionKind.Manual, null);
                    break;
            }
            this.document.Selection.DeselectAll();
            this.markManager.Add(this.marks);
            // Checked mirrors editor.IsComplete. Finish creates connections and UpdatePreview
            // draws only while it is set.
            this.menuFlags.Checked = this.editor.IsComplete;
            this.menuFlags.Locked = this.editor.IsLocked;
            this.menuFlags.Active = this.IsLcsAxisSelected();
            this.UpdateStatus();
            this.UpdatePreview();
        }

        /// <summary>
        /// True only when all of these hold: the array is edited, it has a threaded part, the axis
        /// is in LCS mode with a non-zero id, and that id resolves to an LCS object.
        /// </summary>
        private bool IsLcsAxisSelected()
        {
            bool result = false;

            if (this.editor.BoltArray.IsEdited
                && this.editor.BoltArray.HasThreadedPart
                && this.editor.Axis.Mode == AxisSelection.Mode.Lcs
                && this.editor.Axis.LcsId != 0UL)
            {
                ModelObject modelObject = this.document.GetObjectById((ObjectId)this.editor.Axis.LcsId);

                if (modelObject != null && modelObject is LCS)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Adds or removes a part and returns whether the part is now in use. A new part is added,
        /// marked with style 64 and linked to fragment data, and the method returns true. A listed
        /// part reached by a plain pick may be removed and returns false. A listed part reached
        /// through a node or face changes nothing and returns true, so callers can still record the
        /// face.
        /// </summary>
        private bool TrySelectPart(ModelObject selected, ulong nodeId, ulong faceId, SelectionArgs args, SelectionKind kind, MarkParameters markParameters)
        {
            if (selected == null)
            {
                return false;
            }
            // The part id stays 0 when the pick is not an Operation, and later lookups then use id
            // 0.
            ObjectId value = (ObjectId)0u;

            ulong node = nodeId;

            if (selected is Operation)
            {
                value = ((ModelObject)(selected as Operation)).ObjectId;
            }
            // Whether this operation is already listed as a part. This decides between adding it
            // and the toggle and removal branch.
            bool flag = this.editor.Parts.Exists((PartEntry _) => _.PartId == (uint)value);

            // Example with the cap at 3: when RowCount is 3 and a plain pick of a new part
            // arrives, the method returns false and changes nothing. Picks that carry a node or
            // face id are not capped.
            if (this.editor.BoltArray.RowCount >= SelectionCommand.MaxSelectionCount && node == 0UL && faceId == 0UL && !flag)
            {
                return false;
            }
            bool result = false;

            if (!flag)
            {
                ModelObject part = this.document.GetObjectById(value);

                if (part != null && part is Object3D)
                {
                    // Default stage 0 applies to parts that arrive through a node or the first
                    // face.
                    int stage = 0;
                    this.isFirstPart = false;
                    if (this.editor.BoltArray.RowCount == 0)
                    {
                        this.isFirstPart = true;
                    }
                    // A plain part pick gets stage 1. Existing ModelIndex 1 entries that already
                    // have a face are moved to index 2.
                    if (faceId == 0UL && nodeId == 0UL)
                    {
                        List<PartEntry> firstModels = this.editor.Parts.FindAll((PartEntry _) => _.ModelIndex == 1);
                        if (firstModels != null && firstModels.Count > 0)
                        {
                            foreach (PartEntry entry in firstModels)
                            {
                                if (entry.FaceId != 0UL)
                                {
                                    entry.ModelIndex = 2;
                                }
                            }
                        }
                        stage = 1;
                        this.isFirstPart = true;
                    }
                    // A pick through the current second face gets stage 2 when some part already
                    // has ModelIndex 1, and stage 1 otherwise. For example, with one ModelIndex 1
                    // part the stage is 2.
                    if (this.editor.SecondFace != null && this.editor.SecondFace.FaceId != 0UL && this.editor.SecondFace.FaceId == faceId)
                    {
                        List<PartEntry> firstModels = this.editor.Parts.FindAll((PartEntry _) => _.ModelIndex == 1);
                        stage = firstModels == null || firstModels.Count <= 0 ? 1 : 2;
                        this.isFirstPart = true;
                    }
                    // The hole helpers run before selectionStage is updated below, so they see the
                    // stage of the previous part and not the new one.
                    SelectionCommand.CopyHoleSettings(this.editor, this.selectionStage, this.previousStage, this.isFirstPart);
                    SelectionCommand.ApplyMarkSettings(this.editor, null, this.selectionStage, this.previousStage, this.isFirstPart);
                    ParameterBinder.Apply(this.editor.BoltArray);
                    this.window.PushFavoriteState();
                    // The coupling operation is created only for a first part. The mounting
                    // fragment is rebuilt every time.
                    this.RebuildFragments(this.isFirstPart);
                    this.previousStage = this.selectionStage;
                    this.selectionStage = stage;
                    // Manual picks add a Manual part that needs clearance. Automatic and assembly
                    // picks that carry mark parameters add an Auto part, and that part needs
                    // clearance only when the thread kind is not Threaded.
                    BoltMode mode = BoltMode.Manual;
                    bool needsClearance = true;
                    if (kind == SelectionKind.Automatic || kind == SelectionKind.Assembly)
                    {
                        if (markParameters != null)
                        {
                            mode = BoltMode.Auto;
                            needsClearance = !(markParameters.Layout.Thread.Kind == ThreadKind.Threaded);
                        }
                    }
                    this.editor.AddPart((ulong)value, node, faceId, stage, mode, needsClearance);
                    this.editor.SetCurrentPart(this.editor.Parts.Last<PartEntry>());
                    this.marks.Add(new KeyValuePair<Object3D, MarkManager.Style>(part as Object3D, (MarkManager.Style)64));
                    this.markManager.Add(this.marks);
                    // Manual picks reach SelectFragment as Part, so its later-stage branch finds
                    // the entry by part id. Automatic and assembly kinds make SelectFragment
                    // return false at once, which ends the chain of nested calls.
                    SelectionKind fragmentKind = kind;
                    if (kind == SelectionKind.Manual)
                    {
                        fragmentKind = SelectionKind.Part;
                    }
                    // Only node-driven picks link the newest fragment data to the newest part, and
                    // only when SelectFragment actually recorded data.
                    if (this.SelectFragment(selected, args, nodeId, fragmentKind) && kind == SelectionKind.Node)
                    {
                        this.editor.LinkData(this.editor.Fragments.Last<BoltData>(), this.editor.Parts.Last<PartEntry>());
                    }
                    // For a first part, the parameters are rebuilt from the current nodes, faces
                    // and parts and merged into the fragment. The fragment's major axis angle then
                    // takes the assembly operation's value.
                    if (this.isFirstPart)
                    {
                        this.editor.BoltArray.Parameters = ParameterBinder.BuildParameters(this.document, this.editor.Nodes, this.editor.FirstFace, this.editor.SecondFace, this.editor.Parts);
                        this.editor.BoltArray.Fragment = ParameterBinder.Merge(this.editor.BoltArray.Fragment, this.editor.BoltArray.Parameters);
                        this.editor.BoltArray.Fragment.MajorAxisAngle = this.editor.BoltArray.AssemblyOperation.MajorAxisAngle;
                    }
                    this.window.ReloadModel();
                    this.window.RefreshPanels();
                    this.UpdateLevel(this.menuContext.Source, false);
                    result = true;
                }
            }
            else if (node == 0UL && faceId == 0UL)
            {
                PartEntry entry = this.editor.Parts.Find((PartEntry _) => _.PartId == (uint)value);
                if (entry != null && entry.FaceId != this.editor.SecondFace.FaceId && entry.FaceId != this.editor.FirstFace.FaceId)
                {
                    int modelIndex = entry.ModelIndex;
                    if (this.editor.BoltArray.RowCount >= SelectionCommand.MaxSelectionCount && modelIndex == 1)
                    {
                        this.RemovePart(value, 0UL, 0UL);
                        this.RefreshParts();
                        this.window.ReloadModel();
                        this.window.PushFavoriteState();
                        this.UpdateLevel(this.menuContext.Source, false);
                    }
                }
            }
            else
            {
                // A listed part reached through a node or face returns true without changes, so
                // the caller still stores the part id on the face.
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Removes a part and everything tied to it. When a node or face id is given, the entry
        /// must match one of them, or nothing happens. For example, with node 0 and face F only an
        /// entry whose FaceId equals F is removed. The removal resets the threaded parameters,
        /// renumbers models and drops the part's marks, its face, its fragment data and its
        /// assembly entry.
        /// </summary>
        private void RemovePart(ObjectId partId, ulong nodeId, ulong faceId)
        {
            ObjectId parameter = partId;
            ModelObject modelObject = this.document.GetObjectById(parameter);

            if (modelObject == null || !(modelObject is Object3D))
            {
                return;
            }
            PartEntry entry = this.editor.Parts.Find((PartEntry _) => _.PartId == (uint)parameter);
            // The filter applies only when a node id or a face id is non-zero. With both ids 0,
            // any entry for the part passes.
            if (entry == null || (nodeId != 0UL || faceId != 0UL)
                && (nodeId == 0UL || entry.NodeId != nodeId)
                && (faceId == 0UL || entry.FaceId != faceId))
            {
                return;
            }
            this.editor.BoltArray.ResetThreadedParameters();
            // Removing a part with a non-zero ModelIndex recreates the clearance parameters.
            // Removing the last part with ModelIndex 0 does the same.
            if (entry.ModelIndex != 0)
            {
                this.editor.BoltArray.CreateClearanceParameters();
                if (entry.ModelIndex == 1)
                {
                    // When the ModelIndex 1 part goes, every entry with index 2 becomes index 1,
                    // so no part keeps index 2 without one at index 1.
                    List<PartEntry> list = this.editor.Parts.FindAll((PartEntry _) => _.ModelIndex == 2);

                    if (list != null)
                    {
                        foreach (PartEntry other in list)
                        {
                            other.ModelIndex = 1;
                        }
                    }
                }
            }
            else
            {
                List<PartEntry> list2 = this.editor.Parts.FindAll((PartEntry _) => _.ModelIndex == 0);

                if (list2 != null && list2.Count == 1)
                {
                    this.editor.BoltArray.CreateClearanceParameters();
                }
            }
            ListTools.Remove(this.editor.Parts, (ulong)parameter);
            ListTools.Remove(this.marks, modelObject as Object3D);
            this.markManager.Add(this.marks);

            // A face is cleared only if the removed part owned it. The first face is checked
            // before the second.
            if (entry != null && entry.FaceId == this.editor.FirstFace.FaceId)
            {
                ListTools.Remove(this.marks, this.document.GetObjectById((ObjectId)this.editor.FirstFace.FaceId) as Object3D);
                this.editor.FirstFace.Clear();
            }
            else if (entry != null && entry.FaceId == this.editor.SecondFace.FaceId)
            {
                ListTools.Remove(this.marks, this.document.GetObjectById((ObjectId)this.editor.SecondFace.FaceId) as Object3D);
                this.editor.SecondFace.Clear();
            }
            // Only the first fragment entry and the first assembly entry owned by the part are
            // removed.
            BoltData data = this.editor.Fragments.Find((BoltData _) => _.OwnerId == (uint)parameter);

            if (data != null)
            {
                this.editor.Fragments.Remove(data);
            }
            AssemblyPartEntry assemblyPart = this.editor.AssemblyParts.Find((AssemblyPartEntry _) => _.OwnerId == (uint)parameter);

            if (assemblyPart == null)
            {
                return;
            }
            this.editor.AssemblyParts.Remove(assemblyPart);
        }

        /// <summary>
        /// When withCoupling is set, the coupling operation is created before the mounting
        /// fragment, and the editor's fragments are refreshed afterwards. The favorite state is
        /// stored last, so it includes both.
        /// </summary>
        private void RebuildFragments(bool withCoupling)
        {
            if (withCoupling)
            {
                this.editor.BoltArray.CreateCouplingOperation();
            }
            this.editor.BoltArray.CreateMountingFragment();
            this.editor.RefreshFragments();

            this.window.PushFavoriteState();
        }

        private void RefreshParts()
        {
            this.editor.RefreshParts();
        }

        /// <summary>
        /// Takes either a workplane, which is used by its own id, or a valid face reference.
        /// Re-picking the current second face does nothing. The old second face and its part are
        /// dropped before the new face is recorded with style 64. For a face, the part that owns it
        /// is then added, and its id is stored on the face only if TrySelectPart succeeds.
        /// </summary>
        private void SelectSecondFace(ModelObject selected, ulong nodeId, ulong partId, SelectionArgs args, SelectionKind kind, MarkParameters markParameters)
        {
            ObjectId parameter = (ObjectId)0u;

            TopolReference topolReference = selected as TopolReference;
            ModelTopol modelTopol = null;
            if (selected is Workplane)
            {
                parameter = selected.ObjectId;
            }
            else if (topolReference != null)
            {
                modelTopol = topolReference.Topol;

                if (modelTopol != null && modelTopol is ModelFace)
                {
                    TopolReference value = modelTopol.CreateReference(this.document);

                    // A fresh reference is created from the face, and the picked reference must
                    // pass the validity check with a tolerance of 1E-05. Otherwise the id stays 0
                    // and the pick is ignored.
                    if (value != null && ((ModelObject)value).ObjectId != (ObjectId)null && GeometryFactory.IsValidReference(topolReference, 1E-05))
                    {
                        parameter = ((ModelObject)value).ObjectId;
                    }
                }
            }

            if (parameter == (ObjectId)0u || this.editor.SecondFace == null || this.editor.SecondFace.FaceId == (uint)parameter)
            {
                return;
            }

            ModelObject value2 = this.document.GetObjectById(parameter);

            if (value2 != null && value2 is Object3D)
            {
                // When a second face is being replaced, its mark is removed and it is deselected.
                // Its part is removed too, but only the entry tied to that face.
                if (this.editor.SecondFace.FaceId != 0UL)
                {
                    ModelObject modelObject = this.document.GetObjectById((ObjectId)this.editor.SecondFace.FaceId);
                    int index = this.marks.FindIndex((KeyValuePair<Object3D, MarkManager.Style> _) => _.Key == modelObject);

                    if (index >= 0)
                    {
                        this.marks.RemoveAt(index);
                    }
                    this.document.Selection.Deselect(modelObject);
                    if (this.editor.SecondFace.PartId != 0UL)
                    {
                        this.RemovePart((ObjectId)this.editor.SecondFace.PartId, 0UL, this.editor.SecondFace.FaceId);
                    }
                    this.editor.SecondFace.Clear();
                }
                this.editor.SetSecondFace((ulong)parameter, nodeId, partId);
                this.marks.Add(new KeyValuePair<Object3D, MarkManager.Style>(value2 as Object3D, (MarkManager.Style)64));
                this.markManager.Add(this.marks);
                this.UpdateLevel(this.menuContext.Source, false);
            }
            // Workplane picks end here, because they carry no topology whose owner could supply a
            // part.
            if (topolReference == null || modelTopol == null || !(modelTopol is ModelFace))
            {
                return;
            }
            TopolReference topolReference2 = modelTopol.CreateReference(this.document);
            if (topolReference2 == null)
            {
                return;
            }
            ModelTopol topol = topolReference2.Topol;
            if (topol == null || topol.Owner == null)
            {
                return;
            }
            // Manual picks reach TrySelectPart as SecondFace, so the later-stage branch of
            // SelectFragment looks the part up by the second face id.
            SelectionKind partKind = kind;
            if (kind == SelectionKind.Manual)
            {
                partKind = SelectionKind.SecondFace;
            }
            if (!this.TrySelectPart((ModelObject)topol.Owner, nodeId, (ulong)parameter, args, partKind, markParameters))
            {
                return;
            }
            this.editor.SecondFace.PartId = (ulong)((ModelObject)topol.Owner).ObjectId;
        }

        /// <summary>
        /// Accepts only valid face references. Re-picking the current first face does nothing. The
        /// new face is marked with style 32. Its part comes from partId when one is given, or else
        /// from the face owner. Only when TrySelectPart succeeds are the face's PartId and the
        /// editor link set.
        /// </summary>
        private void SelectFirstFace(ModelObject selected, ulong nodeId, ulong partId, SelectionArgs args, SelectionKind kind, MarkParameters markParameters)
        {
            ObjectId value = (ObjectId)0u;
            TopolReference topolReference = selected as TopolReference;
            if (topolReference == null)
            {
                return;
            }
            ModelTopol topol = topolReference.Topol;
            if (topol != null && topol is ModelFace)
            {
                TopolReference topolReference2 = topol.CreateReference(this.document);
                if (topolReference2 != null && ((ModelObject)topolReference2).ObjectId != (ObjectId)null && GeometryFactory.IsValidReference(topolReference, 1E-05))
                {
                    value = ((ModelObject)topolReference2).ObjectId;
                }
            }
            if (value == (ObjectId)0u || this.editor.FirstFace == null || this.editor.FirstFace.FaceId == (uint)value)
            {
                return;
            }
            ModelObject value2 = this.document.GetObjectById(value);
            if (value2 == null || !(value2 is Object3D))
            {
                return;
            }
            // When a first face is replaced and no node id is passed, the new face keeps the old
            // face's node. For example, if the old face had node N and the call passes 0,
            // SetFirstFace receives N.
            ulong id = nodeId;
            if (this.editor.FirstFace.FaceId != 0UL)
            {
                if (id == 0UL)
                {
                    id = this.editor.FirstFace.NodeId;
                }
                ModelObject modelObject = this.document.GetObjectById((ObjectId)this.editor.FirstFace.FaceId);
                int index = this.marks.FindIndex((KeyValuePair<Object3D, MarkManager.Style> _) => _.Key == modelObject);

                if (index >= 0)
                {
                    this.marks.RemoveAt(index);
                }
                this.document.Selection.Deselect(modelObject);
                if (this.editor.FirstFace.PartId != 0UL)
                {
                    this.RemovePart((ObjectId)this.editor.FirstFace.PartId, 0UL, this.editor.FirstFace.FaceId);
                }
                this.editor.FirstFace.Clear();
            }
            // The face is recorded with part id 0 first. The part id is filled in below, only
            // after the part has been accepted.
            this.editor.SetFirstFace((ulong)value, id, 0UL);
            this.marks.Add(new KeyValuePair<Object3D, MarkManager.Style>(value2 as Object3D, (MarkManager.Style)32));
            this.markManager.Add(this.marks);
            this.UpdateLevel(this.menuContext.Source, false);
            if (partId != 0UL)
            {
                SelectionKind partKind = kind;
                if (kind == SelectionKind.Manual)
                {
                    partKind = SelectionKind.FirstFace;
                }
                if (!this.TrySelectPart(GeometryFactory.GetObject3D(this.document, partId), id, (ulong)value, args, partKind, markParameters))
                {
                    return;
                }
                this.editor.FirstFace.PartId = partId;
                this.editor.LinkFace(partId, (ulong)value);
                return;
            }
            else
            {
                if (topolReference == null || topol == null || !(topol is ModelFace))
                {
                    return;
                }
                TopolReference ownerReference = topol.CreateReference(this.document);
                if (ownerReference == null)
                {
                    return;
                }
                ModelTopol topol2 = ownerReference.Topol;
                if (topol2 == null || topol2.Owner == null)
                {
                    return;
                }
                SelectionKind partKind = kind;
                if (kind == SelectionKind.Manual)
                {
                    partKind = SelectionKind.FirstFace;
                }
                if (!this.TrySelectPart((ModelObject)topol2.Owner, id, (ulong)value, args, partKind, markParameters))
                {
                    return;
                }
                this.editor.FirstFace.PartId = (ulong)((ModelObject)topol2.Owner).ObjectId;
                this.editor.LinkFace((ulong)((ModelObject)topol2.Owner).ObjectId, (ulong)value);
                return;
            }
        }

        /// <summary>
        /// Sets the next step from the first requirement still missing, in this order: nodes, axis
        /// or points, second point, first face, second face. With everything present the level
        /// becomes Step1. For example, one node, an edge axis and both faces lead to Step1, while a
        /// missing first face gives Step6. UpdateLevel never chooses Step4 or Step8.
        /// </summary>
        private void UpdateLevel(Level current, bool resetToNodes)
        {
            // With resetToNodes set, having more than one node returns the level to Step2.
            // Successive node picks therefore stay on node picking.
            if (this.editor.Nodes.Count == 0 || this.editor.Nodes.Count > 1 && resetToNodes)
            {
                this.menuContext.Source = Level.Step2;
                return;
            }
            // An axis counts as missing only when neither an edge nor an LCS is set. Even then, a
            // recorded point makes the check fall through to the point checks.
            if (this.editor.Axis == null || this.editor.Axis.EdgeId == 0UL && this.editor.Axis.LcsId == 0UL)
            {
                if (this.editor.FirstPointId == 0UL && this.editor.SecondPointId == 0UL)
                {
                    this.menuContext.Source = Level.Step3;
                    return;
                }
            }
            if (this.editor.FirstPointId != 0UL && this.editor.SecondPointId == 0UL)
            {
                this.menuContext.Source = Level.Step5;
                return;
            }
            if (this.editor.FirstFace == null || this.editor.FirstFace.FaceId == 0UL)
            {
                this.menuContext.Source = Level.Step6;
                return;
            }
            if (this.editor.SecondFace == null || this.editor.SecondFace.FaceId == 0UL)
            {
                this.menuContext.Source = Level.Step7;
                return;
            }
            // A complete setup still stays on node picking while the user is there and more than
            // one node exists.
            if (current == Level.Step2 && this.editor.Nodes.Count > 1)
            {
                this.menuContext.Source = Level.Step2;
                return;
            }
            this.menuContext.Source = Level.Step1;
        }

        /// <summary>
        /// Records either a valid edge or an LCS as the axis. Re-picking the current edge or LCS
        /// does nothing. The marks of the old edge, the old LCS and both points are removed, and
        /// the new axis is marked with style 16.
        /// </summary>
        private void SelectAxis(ModelObject selected, SelectionKind kind)
        {
            TopolReference topolReference = selected as TopolReference;
            if (topolReference == null)
            {
                if (!(selected is LCS))
                {
                    return;
                }
            }
            else
            {
                ModelTopol topol = topolReference.Topol;
                if (topol == null || !(topol is ModelEdge))
                {
                    return;
                }
                TopolReference edgeReference = topol.CreateReference(this.document);
                // The edge reference must pass the edge validity check with a tolerance of 1E-05.
                // Otherwise the pick is ignored.
                if (edgeReference == null || ((ModelObject)edgeReference).ObjectId == (ObjectId)null || !GeometryFactory.IsValidEdgeReference(topolReference, 1E-05))
                {
                    return;
                }
                ObjectId edgeId = ((ModelObject)edgeReference).ObjectId;
                if (edgeId == (ObjectId)0u || this.editor.Axis.EdgeId == (uint)edgeId)
                {
                    return;
                }
                ModelObject edge = this.document.GetObjectById(edgeId);
                if (edge == null || !(edge is Object3D))
                {
                    return;
                }
                if (this.editor.Axis != null)
                {
                    this.UnmarkById(this.editor.Axis.EdgeId);
                    this.UnmarkById(this.editor.Axis.LcsId);
                }
                this.UnmarkObject(this.editor.FirstPointId);
                this.UnmarkObject(this.editor.SecondPointId);
                this.editor.SetAxisEdge((ulong)edgeId);
                this.marks.Add(new KeyValuePair<Object3D, MarkManager.Style>(edge as Object3D, (MarkManager.Style)16));
                this.markManager.Add(this.marks);
                this.UpdateLevel(this.menuContext.Source, false);
                return;
            }
            // This part is reached only for LCS picks, because other objects without a topology
            // reference returned earlier.
            ObjectId lcsId = selected.ObjectId;
            if (!(lcsId == (ObjectId)0u) && this.editor.Axis.LcsId != (uint)lcsId)
            {
                ModelObject lcs = this.document.GetObjectById(lcsId);
                if (lcs != null && lcs is Object3D)
                {
                    if (this.editor.Axis != null)
                    {
                        this.UnmarkById(this.editor.Axis.EdgeId);
                        this.UnmarkById(this.editor.Axis.LcsId);
                    }
                    this.UnmarkObject(this.editor.FirstPointId);
                    this.UnmarkObject(this.editor.SecondPointId);
                    this.editor.SetAxisLcs((ulong)lcsId);
                    this.marks.Add(new KeyValuePair<Object3D, MarkManager.Style>(lcs as Object3D, (MarkManager.Style)16));
                    this.markManager.Add(this.marks);
                    this.UpdateLevel(this.menuContext.Source, false);
                }
            }
        }

        /// <summary>
        /// Removes the first mark of the object with this id and deselects the object. Id 0 and ids
        /// that resolve to nothing are ignored.
        /// </summary>
        private void UnmarkById(ulong id)
        {
            if (id == 0UL)
            {
                return;
            }
            ModelObject target = this.document.GetObjectById((ObjectId)id);
            if (target == null)
            {
                return;
            }
            int index = this.marks.FindIndex((KeyValuePair<Object3D, MarkManager.Style> _) => _.Key == target);
            if (index >= 0)
            {
                this.marks.RemoveAt(index);
            }
            this.document.Selection.Deselect(target);
        }

        /// <summary>
        /// Records bolt data for a picked fragment or assembly and returns true when a new entry
        /// was added in the stage-0 branch. Automatic and assembly kinds return false at once, so
        /// the nested calls started here do not re-enter fragment handling. Picking an operation
        /// that is already registered removes it again.
        /// </summary>
        private bool SelectFragment(ModelObject selected, SelectionArgs args, ulong nodeId, SelectionKind kind)
        {
            bool result = false;
            if (kind == SelectionKind.Automatic || kind == SelectionKind.Assembly)
            {
                return result;
            }
            Operation fragmentOperation = null;
            Operation assemblyOperation = null;
            ArrangementKind arrangement = ArrangementKind.None;
            // Only Fragment and Assembly results continue here. Any other result falls through to
            // the assembly-document lookup below.
            OperationResult lookup = OperationLookup.Resolve(selected as Operation, out fragmentOperation, true);
            if (lookup == OperationResult.Fragment || lookup == OperationResult.Assembly)
            {
                if (lookup == OperationResult.Fragment)
                {
                    arrangement = ArrangementKind.Fragment;
                }
                else if (lookup == OperationResult.Assembly)
                {
                    arrangement = ArrangementKind.Assembly;
                }
                if (fragmentOperation != null && fragmentOperation is Fragment3D)
                {
                    Fragment3D fragment = fragmentOperation as Fragment3D;
                    if (!this.editor.Fragments.Exists((BoltData _) => _.OwnerId == (uint)((ModelObject)fragmentOperation).ObjectId))
                    {
                        // A mark resolved from the pick arguments takes precedence. Otherwise one
                        // is created from the operation.
                        MarkObject mark = null;
                        if (args != null)
                        {
                            mark = args.ResolveObject<MarkObject>();
                        }
                        if (mark == null)
                        {
                            mark = OperationLookup.CreateMark(fragmentOperation, null);
                        }
                        // For a plain fragment, the layout offsets are set to zero.
                        if (arrangement == ArrangementKind.Fragment)
                        {
                            mark.Parameters.Layout.OffsetX = (Parameter)0;
                            mark.Parameters.Layout.OffsetY = (Parameter)0;
                        }
                        // When called from TrySelectPart, selectionStage already holds the new
                        // part's stage, so a plain part pick (stage 1) takes the attach branch
                        // below.
                        if (this.selectionStage == 0)
                        {
                            if (this.IsCompatible(mark, kind))
                            {
                                // The origin node is looked up by a different name for fragment
                                // arrangement than for assembly arrangement. A node id passed in
                                // takes precedence over that origin.
                                string nodeName = StringTable.GetString114();
                                if (arrangement == ArrangementKind.Fragment)
                                {
                                    nodeName = NodeNames.FragmentOrigin;
                                }
                                ReferenceNode3D originNode = GeometryFactory.FindReference(fragment, nodeName) as ReferenceNode3D;
                                Node3D node = nodeId != 0UL ? this.document.GetObjectById((ObjectId)nodeId) as Node3D : originNode;
                                ModelFace face = null;
                                ulong selectedNodeId = nodeId;
                                ulong faceId = 0UL;
                                if (selectedNodeId == 0UL && node != null)
                                {
                                    selectedNodeId = (ulong)((ModelObject)node).ObjectId;
                                }
                                ulong lcsId = 0UL;
                                LCS lcs = LcsFactory.FindLcs(fragment, LcsNames.Mounting);
                                if (lcs != null)
                                {
                                    lcsId = (ulong)((ModelObject)lcs).ObjectId;
                                }
                                // A face is searched for only while no first face is set. The
                                // search starts from the node's point, along the mounting LCS Z
                                // direction when such an LCS exists.
                                if (this.editor.FirstFace == null || this.editor.FirstFace.FaceId == 0UL)
                                {
                                    BaseDirection direction = null;
                                    if (lcs != null)
                                    {
                                        direction = lcs.Geometry.DirectionZ;
                                    }
                                    face = GeometryFactory.FindFace(fragmentOperation, PointLocator.GetPoint(node), direction);
                                }
                                TopolReference faceReference = null;
                                if (face != null)
                                {
                                    if (this.editor.FirstFace == null || this.editor.FirstFace.FaceId == 0UL)
                                    {
                                        faceReference = face.CreateReference(this.document);
                                        faceId = (ulong)((ModelObject)faceReference).ObjectId;
                                    }
                                }
                                // Recorded before the nested selections below, because those read
                                // editor.Fragments.
                                this.editor.AddData(new BoltData(mark, (ulong)selected.ObjectId, faceId, selectedNodeId, (ulong)selected.ObjectId, lcsId, this.selectionStage, arrangement));
                                result = true;
                                // A node is selected only when the call did not come from a node,
                                // face or part selection. A chain that started at a node therefore
                                // does not select the node again.
                                if (node != null && kind != SelectionKind.FirstFace && kind != SelectionKind.SecondFace && kind != SelectionKind.Part && kind != SelectionKind.Node)
                                {
                                    this.SelectNode(node, args, (ulong)selected.ObjectId, SelectionKind.Automatic);
                                }
                                if (lcs != null)
                                {
                                    this.SelectAxis(lcs, SelectionKind.Automatic);
                                }
                                if (faceReference != null)
                                {
                                    this.SelectFirstFace(faceReference, selectedNodeId, (ulong)selected.ObjectId, args, SelectionKind.Automatic, mark.Parameters);
                                }
                                // The part is added with the Automatic kind, so its own
                                // SelectFragment call returns at once instead of handling this
                                // fragment a second time.
                                this.TrySelectPart(selected, selectedNodeId, faceId, args, SelectionKind.Automatic, mark.Parameters);
                                // The threaded flag is set once, at stage 0, for a threaded mark
                                // whose node coincides with the origin within 1E-05 or when both
                                // are fragment reference nodes. The window then loads the newest
                                // fragment data.
                                if (this.selectionStage == 0 && this.IsThreaded(mark) && !this.editor.BoltArray.HasThreadedPart)
                                {
                                    if (SelectionCommand.IsSameNode(node, originNode) || SelectionCommand.AreFragmentNodes(node, originNode))
                                    {
                                        this.editor.BoltArray.HasThreadedPart = true;
                                        this.window.SetData(this.editor.Fragments.Last<BoltData>());
                                        this.window.ApplyData(this.window.GetData());
                                    }
                                }
                                this.window.OnDeactivated();
                            }
                            else
                            {
                                // An incompatible fragment only raises a warning, and nothing is
                                // recorded.
                                MessageBox.Show(CommandActions.IncompatibleBoltsMessage(), CommandActions.WarningCaption(), MessageBoxButton.OK);
                            }
                        }
                        else
                        {
                            // Attach branch: the data is tied to the part found through the second
                            // face or through the pick itself, with no node or LCS. A matching
                            // entry switches to Auto. A threaded mark clears the clearance flag
                            // and applies the hole settings, even after the incompatibility
                            // warning.
                            ulong faceId = 0UL;
                            ulong partId = 0UL;
                            PartEntry entry = null;
                            switch (kind)
                            {
                                case SelectionKind.SecondFace:
                                    faceId = this.editor.SecondFace.FaceId;
                                    entry = this.editor.Parts.Find((PartEntry _) => _.FaceId == faceId);
                                    if (entry != null)
                                    {
                                        partId = entry.PartId;
                                    }
                                    break;
                                case SelectionKind.Part:
                                    partId = (ulong)selected.ObjectId;
                                    entry = this.editor.Parts.Find((PartEntry _) => _.PartId == partId);
                                    break;
                            }
                            this.editor.AddData(new BoltData(mark, partId, faceId, 0UL, partId, 0UL, this.selectionStage, arrangement));
                            if (entry != null)
                            {
                                entry.Mode = BoltMode.Auto;
                                bool needsClearance = !this.IsThreaded(mark);
                                entry.NeedsClearance = needsClearance;
                                if (!needsClearance)
                                {
                                    if (!this.IsCompatible(mark, kind))
                                    {
                                        MessageBox.Show(CommandActions.IncompatibleBoltsMessage(), CommandActions.WarningCaption(), MessageBoxButton.OK);
                                    }
                                    SelectionCommand.CopyHoleSettings(this.editor, this.selectionStage, this.previousStage, this.isFirstPart);
                                    SelectionCommand.ApplyMarkSettings(this.editor, mark, this.selectionStage, this.previousStage, this.isFirstPart);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A fragment that is already registered is deselected together with its
                        // node, axis, part and faces.
                        this.RemoveFragmentPart(selected, fragmentOperation);
                    }
                }
            }
            else if (AssemblyLookup.Resolve(selected as Operation, ref assemblyOperation, true) == AssemblyResult.Found && assemblyOperation != null && assemblyOperation is Fragment3D)
            {
                Fragment3D assembly = assemblyOperation as Fragment3D;
                if (!this.editor.AssemblyParts.Exists((AssemblyPartEntry _) => _.OwnerId == (uint)((ModelObject)assemblyOperation).ObjectId))
                {
                    Document assemblyDocument = TFlex.Application.OpenFragmentDocument(assembly.FullFilePath, true, true);
                    if (assemblyDocument != null)
                    {
                        AssemblyMark assemblyMark = AssemblyLookup.CreateMark((Operation)assembly, null);
                        foreach (Operation operation in Document3D.GetOperations(assemblyDocument))
                        {
                            if (this.IsVisibleOperation(operation))
                            {
                                Operation innerOperation = null;
                                if (OperationLookup.Resolve(operation, out innerOperation, true) == OperationResult.Fragment && innerOperation != null && innerOperation is Fragment3D && !this.editor.Fragments.Exists((BoltData _) => _.SourceId == (uint)((ModelObject)innerOperation).ObjectId))
                                {
                                    MarkObject innerMark = OperationLookup.CreateMark(innerOperation, null);
                                    if (this.selectionStage == 0)
                                    {
                                        if (this.IsCompatible(innerMark, kind))
                                        {
                                            ReferenceNode3D innerNode = null;
                                            ReferenceNode3D assemblyNode = null;
                                            // Nodes are looked up only when no node id is given.
                                            // The assembly node is found by the inner node's
                                            // display name.
                                            if (nodeId == 0UL)
                                            {
                                                innerNode = GeometryFactory.FindReference(innerOperation as Fragment3D, StringTable.GetString114()) as ReferenceNode3D;
                                                assemblyNode = GeometryFactory.FindReference(assemblyOperation as Fragment3D, ((ModelObject)innerNode).DisplayName) as ReferenceNode3D;
                                            }
                                            ModelFace assemblyFace = null;
                                            if (this.editor.FirstFace == null || this.editor.FirstFace.FaceId == 0UL)
                                            {
                                                ModelFace innerFace = GeometryFactory.FindFace(innerOperation, PointLocator.GetPoint(innerNode), null);
                                                if (innerFace != null)
                                                {
                                                    // The first face found inside the fragment is
                                                    // matched among the assembly solid's faces by
                                                    // Identify. If several faces match, the last one
                                                    // wins.
                                                    foreach (object body in assemblyOperation.Geometry.Solid)
                                                    {
                                                        foreach (ModelFace candidate in ((BaseBody)body).Faces)
                                                        {
                                                            if (candidate.Identify == innerFace.Identify)
                                                            {
                                                                assemblyFace = candidate;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            LCS innerLcs = LcsFactory.FindLcs(innerOperation as Fragment3D, LcsNames.Mounting);
                                            // The assembly LCS is found by the display name of the
                                            // inner mounting LCS.
                                            LCS assemblyLcs = LcsFactory.FindLcs(assemblyOperation as Fragment3D, ((ModelObject)innerLcs).DisplayName);
                                            TopolReference faceReference = null;
                                            ulong selectedNodeId = 0UL;
                                            ulong faceId = 0UL;
                                            ulong lcsId = 0UL;
                                            // The assembly reference node is preferred. The
                                            // assembly LCS is used as the node only when no node
                                            // was found and no node id was passed.
                                            if (assemblyNode != null)
                                            {
                                                this.SelectNode(assemblyNode, null, (ulong)selected.ObjectId, SelectionKind.Assembly);
                                                selectedNodeId = (ulong)((ModelObject)assemblyNode).ObjectId;
                                            }
                                            else if (assemblyLcs != null && nodeId == 0UL)
                                            {
                                                this.SelectNode(assemblyLcs, null, (ulong)selected.ObjectId, SelectionKind.Assembly);
                                                selectedNodeId = (ulong)((ModelObject)assemblyLcs).ObjectId;
                                            }
                                            if (assemblyLcs != null)
                                            {
                                                this.SelectAxis(assemblyLcs, SelectionKind.Assembly);
                                                lcsId = (ulong)((ModelObject)assemblyLcs).ObjectId;
                                            }
                                            if (assemblyFace != null)
                                            {
                                                faceReference = assemblyFace.CreateReference(this.document);
                                            }
                                            if (faceReference != null)
                                            {
                                                this.SelectFirstFace(faceReference, selectedNodeId, (ulong)selected.ObjectId, null, SelectionKind.Assembly, innerMark.Parameters);
                                                faceId = (ulong)((ModelObject)faceReference).ObjectId;
                                            }
                                            else if (this.editor.FirstFace == null || this.editor.FirstFace.FaceId != 0UL)
                                            {
                                                faceId = this.editor.FirstFace.FaceId;
                                            }
                                            // Both a fragment data entry and an assembly part
                                            // entry are recorded for the inner operation with the
                                            // same face, node and LCS ids.
                                            this.editor.AddData(new BoltData(innerMark, (ulong)((ModelObject)innerOperation).ObjectId, faceId, selectedNodeId, (ulong)selected.ObjectId, lcsId, this.selectionStage, arrangement));
                                            this.editor.AddAssemblyPart(new AssemblyPartEntry(assemblyMark, innerMark, (ulong)((ModelObject)innerOperation).ObjectId, faceId, selectedNodeId, (ulong)selected.ObjectId, lcsId, this.selectionStage));
                                            result = true;
                                            // The part face is set only when the part was
                                            // accepted.
                                            if (this.TrySelectPart(selected, selectedNodeId, faceId, null, SelectionKind.Assembly, innerMark.Parameters))
                                            {
                                                this.editor.SetPartFace((ulong)selected.ObjectId, selectedNodeId, faceId, this.selectionStage);
                                            }
                                            // For assemblies, the threaded flag is set only when
                                            // no node id was passed. There is no node comparison
                                            // here.
                                            if (this.selectionStage == 0 && this.IsThreaded(innerMark) && !this.editor.BoltArray.HasThreadedPart && nodeId == 0UL)
                                            {
                                                this.editor.BoltArray.HasThreadedPart = true;
                                                this.window.SetData(this.editor.Fragments.Last<BoltData>());
                                                this.window.ApplyData(this.window.GetData());
                                            }
                                            this.window.OnDeactivated();
                                        }
                                    }
                                    else
                                    {
                                        // Attach branch for assemblies. It mirrors the fragment
                                        // attach branch above but also records an assembly part
                                        // entry.
                                        ulong faceId = 0UL;
                                        ulong partId = 0UL;
                                        PartEntry entry = null;
                                        switch (kind)
                                        {
                                            case SelectionKind.SecondFace:
                                                faceId = this.editor.SecondFace.FaceId;
                                                entry = this.editor.Parts.Find((PartEntry _) => _.FaceId == faceId);
                                                if (entry != null)
                                                {
                                                    partId = entry.PartId;
                                                }
                                                break;
                                            case SelectionKind.Part:
                                                partId = (ulong)selected.ObjectId;
                                                entry = this.editor.Parts.Find((PartEntry _) => _.PartId == partId);
                                                break;
                                        }
                                        this.editor.AddData(new BoltData(innerMark, partId, faceId, 0UL, partId, 0UL, this.selectionStage, arrangement));
                                        this.editor.AddAssemblyPart(new AssemblyPartEntry(assemblyMark, innerMark, partId, faceId, 0UL, partId, 0UL, this.selectionStage));
                                        if (entry != null)
                                        {
                                            entry.Mode = BoltMode.Auto;
                                            bool needsClearance = !this.IsThreaded(innerMark);
                                            entry.NeedsClearance = needsClearance;
                                            if (!needsClearance)
                                            {
                                                if (!this.IsCompatible(innerMark, kind))
                                                {
                                                    MessageBox.Show(CommandActions.IncompatibleBoltsMessage(), CommandActions.WarningCaption(), MessageBoxButton.OK);
                                                }
                                                SelectionCommand.CopyHoleSettings(this.editor, this.selectionStage, this.previousStage, this.isFirstPart);
                                                SelectionCommand.ApplyMarkSettings(this.editor, innerMark, this.selectionStage, this.previousStage, this.isFirstPart);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Re-picking an assembly that is already registered removes its entry and
                    // everything tied to it.
                    this.RemoveAssemblyPart(selected, assemblyOperation);
                }
            }
            return result;
        }

        /// <summary>
        /// Operations that are hidden in the scene or suppressed are skipped when an assembly is
        /// scanned.
        /// </summary>
        private bool IsVisibleOperation(Operation operation)
        {
            return operation.VisibleInScene && !operation.Suppression.Suppress;
        }

        /// <summary>
        /// Nodes count as the same when they are the same object or their points lie closer than
        /// 1E-05.
        /// </summary>
        private static bool IsSameNode(Node3D node, ReferenceNode3D reference)
        {
            return node != null && reference != null && (node == reference || node.Geometry.Point.Distance(((Node3D)reference).Geometry.Point) < 1E-05);
        }

        /// <summary>
        /// True only when the node is itself a reference node and both nodes belong to a fragment
        /// operation.
        /// </summary>
        private static bool AreFragmentNodes(Node3D node, ReferenceNode3D reference)
        {
            ReferenceNode3D nodeReference = node as ReferenceNode3D;
            return nodeReference != null && SelectionCommand.IsFragmentNode(nodeReference) && SelectionCommand.IsFragmentNode(reference);
        }

        private static bool IsFragmentNode(ReferenceNode3D node)
        {
            Operation operation;
            if (OperationLookup.Resolve(node.Owner, out operation, true) == OperationResult.Fragment)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shifts hole settings for a first part. At stage 0, only BoreHoles[0] loses its bore
        /// type. At stage s &gt; 0 with rows present, BoreHoles[s] is copied into BoreHoles[s+1]
        /// and BoreHoles[s] loses its bore type, and HoleRows[s+1] is copied into HoleRows[s+2]
        /// when those indexes exist. For example, s = 1 fills BoreHoles[2] and HoleRows[3]. Parts
        /// that are not first are left alone.
        /// </summary>
        private static void CopyHoleSettings(BoltConnectionEditor editor, int stage, int previous, bool isFirst)
        {
            if (editor == null)
            {
                return;
            }
            if (isFirst && stage == 0)
            {
                editor.BoltArray.Fragment.BoreHoles[stage].BoreType = BoreHoleType.None;
                return;
            }
            if (!isFirst || stage == 0)
            {
                return;
            }
            if (isFirst && editor.BoltArray.RowCount > 0 && editor.BoltArray.Fragment.BoreHoles.Count<BoreHoleVars>() > stage + 1)
            {
                editor.BoltArray.Fragment.BoreHoles[stage + 1].BoreType = editor.BoltArray.Fragment.BoreHoles[stage].BoreType;
                editor.BoltArray.Fragment.BoreHoles[stage + 1].Machining = editor.BoltArray.Fragment.BoreHoles[stage].Machining;
                editor.BoltArray.Fragment.BoreHoles[stage + 1].IsEnabled = editor.BoltArray.Fragment.BoreHoles[stage].IsEnabled;
                editor.BoltArray.Fragment.BoreHoles[stage + 1].Diameter = editor.BoltArray.Fragment.BoreHoles[stage].Diameter;
                editor.BoltArray.Fragment.BoreHoles[stage].BoreType = BoreHoleType.None;
            }
            if (!isFirst || editor.BoltArray.RowCount <= 0 || editor.BoltArray.HoleRows.Count <= stage + 2)
            {
                return;
            }
            editor.BoltArray.HoleRows[stage + 2].Shape = editor.BoltArray.HoleRows[stage + 1].Shape;
            editor.BoltArray.HoleRows[stage + 2].Kind = editor.BoltArray.HoleRows[stage + 1].Kind;
        }

        /// <summary>
        /// Applies a threaded mark to stage s &gt; 0 of a first part. BoreHoles[s] takes the thread
        /// diameter, with bore type and machining set to None and the hole disabled. HoleRows[s+1]
        /// becomes a round through hole. For example, s = 1 updates BoreHoles[1] and HoleRows[2]. A
        /// null mark or stage 0 changes nothing.
        /// </summary>
        private static void ApplyMarkSettings(BoltConnectionEditor editor, MarkObject mark, int stage, int previous, bool isFirst)
        {
            if (editor == null || !isFirst || stage == 0)
            {
                return;
            }
            if (mark != null && editor.BoltArray.RowCount > 0 && editor.BoltArray.Fragment.BoreHoles.Count<BoreHoleVars>() > stage)
            {
                editor.BoltArray.Fragment.BoreHoles[stage].Diameter = mark.Parameters.Layout.Thread.Diameter.Value;
                editor.BoltArray.Fragment.BoreHoles[stage].BoreType = BoreHoleType.None;
                editor.BoltArray.Fragment.BoreHoles[stage].Machining = MachiningType.None;
                editor.BoltArray.Fragment.BoreHoles[stage].IsEnabled = false;
            }
            if (mark == null || editor.BoltArray.RowCount <= 0 || editor.BoltArray.HoleRows.Count <= stage + 1)
            {
                return;
            }
            editor.BoltArray.HoleRows[stage + 1].Shape = HoleShape.Round;
            editor.BoltArray.HoleRows[stage + 1].Kind = CircularHoleKind.Through;
        }

        /// <summary>
        /// Returns the first data entry whose thread kind is Threaded, or null for a null or empty
        /// list or when no entry matches.
        /// </summary>
        private static BoltData FindThreadedData(List<BoltData> dataList)
        {
            if (dataList == null || dataList.Count == 0)
            {
                return null;
            }
            foreach (BoltData data in dataList)
            {
                if (data.Mark.Parameters.Layout.Thread.Kind == ThreadKind.Threaded)
                {
                    return data;
                }
            }
            return null;
        }

        /// <summary>
        /// Compatibility rules: a null mark is never compatible. With no fragments, exactly one
        /// node and a Node or FirstFace kind, any mark passes. With no fragments and some nodes,
        /// only a threaded mark equal to the array's current mark passes. Otherwise a clearance
        /// mark passes, a threaded mark passes when there are no fragments, and it also passes when
        /// it equals every recorded mark. For example, two nodes, no fragments and a clearance mark
        /// give false.
        /// </summary>
        private bool IsCompatible(MarkObject mark, SelectionKind kind)
        {
            if (mark != null)
            {
                if (this.editor.Fragments.Count == 0 && this.editor.Nodes.Count == 1)
                {
                    if (kind == SelectionKind.Node || kind == SelectionKind.FirstFace)
                    {
                        return true;
                    }
                }
                if (this.editor.Fragments.Count == 0 && this.editor.Nodes.Count > 0)
                {
                    MarkParameters current = ParameterBinder.GetMark(this.editor.BoltArray);
                    if (mark.Parameters.Layout.Thread.Kind == ThreadKind.Threaded && MarkComparer.AreEqual(current, mark.Parameters))
                    {
                        return true;
                    }
                }
                else if (mark.Parameters.Layout.Thread.Kind == ThreadKind.Threaded && this.editor.Fragments.Count == 0
                    || (this.editor.Fragments.Count > 0 && mark.Parameters.Layout.Thread.Kind == ThreadKind.Threaded && this.editor.Fragments.All((BoltData _) => MarkComparer.AreEqual(_.Mark.Parameters, mark.Parameters))
                    || mark.Parameters.Layout.Thread.Kind == ThreadKind.Clearance))
                {
                    return true;
                }
            }
            return false;
        }

        private bool IsThreaded(MarkObject mark)
        {
            return mark != null && mark.Parameters.Layout.Thread.Kind == ThreadKind.Threaded;
        }

        /// <summary>
        /// Handles node picks. A fragment is replaced by its reference node, and an unknown
        /// fragment kind throws ArgumentOutOfRangeException. A vertex is added as a node. A Node3D
        /// or LCS toggles: it is added if new and removed otherwise. A new Node3D also selects its
        /// face and owning part. Any other object resets the stage to 0 and is treated as a
        /// fragment pick.
        /// </summary>
        private void SelectNode(ModelObject picked, SelectionArgs args, ulong operationId, SelectionKind kind)
        {
            ModelObject selected = picked;
            Fragment3D fragment = selected as Fragment3D;
            if (fragment != null)
            {
                Operation resolved;
                OperationResult lookup = OperationLookup.Resolve((Operation)fragment, out resolved, true);
                if (lookup == OperationResult.Fragment || lookup == OperationResult.Assembly)
                {
                    selected = SelectionCommand.FindReferenceNode(fragment);
                }
                else
                {
                    throw new ArgumentOutOfRangeException(string.Format(StringTable.GetString115(), lookup));
                }
            }
            if (selected is TopolReference)
            {
                TopolReference reference = (selected as TopolReference).Topol.CreateReference(this.document);
                // Vertex nodes are added without a duplicate check and without face or part
                // selection.
                if (reference != null && reference.Topol is ModelVertex && ((ModelObject)reference).ObjectId != (ObjectId)null && reference != null)
                {
                    this.editor.AddNode((ulong)((ModelObject)reference).ObjectId);
                    this.marks.Add(new KeyValuePair<Object3D, MarkManager.Style>((Object3D)reference, (MarkManager.Style)16));
                    this.markManager.Add(this.marks);
                }
            }
            else if (selected is Node3D)
            {
                if (!this.editor.Nodes.Exists((NodeEntry _) => _.ObjectId == (uint)selected.ObjectId))
                {
                    ModelObject modelObject = this.document.GetObjectById(selected.ObjectId);
                    if (modelObject != null && modelObject is Object3D)
                    {
                        this.editor.AddNode((ulong)selected.ObjectId);
                        this.marks.Add(new KeyValuePair<Object3D, MarkManager.Style>(modelObject as Object3D, (MarkManager.Style)16));
                        this.markManager.Add(this.marks);
                    }
                    // A node that comes from a fragment placement (non-zero operationId) skips the
                    // nearest-face search below. The face-point paths still run.
                    bool flag = false;
                    if (operationId != 0UL)
                    {
                        flag = true;
                    }
                    // Points placed on a face or surface use that face directly, provided a
                    // top-level operation owns it. The first face is set only if none exists yet.
                    // A successful part selection also stores the part on the first face and links
                    // it at stage 0.
                    if (selected is OnFaceOffsetPoint)
                    {
                        ModelFace face = (selected as OnFaceOffsetPoint).Face;
                        TopolReference topolReference = null;
                        if (face != null)
                        {
                            topolReference = face.CreateReference(this.document);
                        }
                        if (face != null && topolReference != null && this.HasTopLevelOperation(((ModelObject)topolReference.Owner).Parents))
                        {
                            if (this.editor.FirstFace.FaceId == 0UL)
                            {
                                this.SelectFirstFace(topolReference, (ulong)selected.ObjectId, 0UL, args, SelectionKind.Node, null);
                            }
                            ModelTopol topol = topolReference.Topol;
                            if (topol != null && topol.Owner != null && this.TrySelectPart((ModelObject)topol.Owner, (ulong)selected.ObjectId, (ulong)((ModelObject)topolReference).ObjectId, args, SelectionKind.Node, null))
                            {
                                this.editor.FirstFace.PartId = (ulong)((ModelObject)topol.Owner).ObjectId;
                                this.editor.SetPartFace((ulong)((ModelObject)topol.Owner).ObjectId, (ulong)selected.ObjectId, this.editor.FirstFace.FaceId, 0);
                                flag = true;
                            }
                        }
                    }
                    else if (selected is OnSurfacePoint)
                    {
                        ModelSurface surface = (selected as OnSurfacePoint).Surface as ModelSurface;
                        TopolReference topolReference2 = null;
                        if (surface != null)
                        {
                            topolReference2 = surface.Owner as TopolReference;
                        }
                        if (surface != null && topolReference2 != null && this.HasTopLevelOperation(((ModelObject)topolReference2).Parents))
                        {
                            if (this.editor.FirstFace.FaceId == 0UL)
                            {
                                this.SelectFirstFace(topolReference2, (ulong)selected.ObjectId, 0UL, args, SelectionKind.Node, null);
                            }
                            ModelTopol topol2 = topolReference2.Topol;
                            if (topol2 != null && topol2.Owner != null && this.TrySelectPart((ModelObject)topol2.Owner, (ulong)selected.ObjectId, (ulong)((ModelObject)topolReference2).ObjectId, args, SelectionKind.Node, null))
                            {
                                this.editor.FirstFace.PartId = (ulong)((ModelObject)topol2.Owner).ObjectId;
                                this.editor.SetPartFace((ulong)((ModelObject)topol2.Owner).ObjectId, (ulong)selected.ObjectId, this.editor.FirstFace.FaceId, 0);
                                flag = true;
                            }
                        }
                    }
                    // Fallback: looks for the nearest planar face. For example, faces at distances
                    // 2 and 5 that are both hit by the ray give the face at distance 2.
                    if (!flag)
                    {
                        bool result = false;

                        ModelPoint3D point = (selected as Node3D).Geometry.Point;

                        ModelObject nearestFace = null;
                        Object3D nearestOperation = null;
                        double num = double.MaxValue;

                        List<BodyPart> list = new List<BodyPart>();
                        // The bodies come from the node's owner, or else from the top operations
                        // of its parent operations. In both cases every face is considered. Only
                        // when both give no body are all document bodies used, and then a body
                        // must contain the point.
                        if (selected is ReferenceNode3D && (selected as ReferenceNode3D).Owner != null && (selected as ReferenceNode3D).Owner.Body != null)
                        {
                            list.Add((selected as ReferenceNode3D).Owner.Body);
                            result = true;
                        }
                        if (list.Count == 0)
                        {
                            foreach (ParentObject parent in selected.Parents)
                            {
                                if (parent.Object is Operation)
                                {
                                    Operation operation2 = parent.Object as Operation;
                                    if (operation2.TopOperation != null && operation2.TopOperation.Body != null)
                                    {
                                        list.Add(operation2.TopOperation.Body);
                                        result = true;
                                    }
                                }
                            }
                        }
                        if (list.Count == 0)
                        {
                            foreach (object obj in this.document.Bodies)
                            {
                                if (obj is BodyPart)
                                {
                                    list.Add(obj as BodyPart);
                                }
                            }
                        }
                        foreach (BodyPart bodyPart in list)
                        {
                            if (bodyPart != null && bodyPart.Active && bodyPart.TopOperation != null)
                            {
                                foreach (ModelBody body in bodyPart.TopOperation.Geometry.Solid)
                                {
                                    try
                                    {
                                        if (body != null && (body.ContainsPoint(point) == (BaseBody.Enclosure)2 || result))
                                        {
                                            foreach (ModelFace candidate in body.Faces)
                                            {
                                                if (candidate != null && candidate.Surface is PlaneSurface)
                                                {
                                                    // Distance is measured from the point to its
                                                    // projection on the face plane. A ray from the point
                                                    // against the face normal must hit the face surface
                                                    // for the face to be a candidate.
                                                    double distance = (candidate.Surface as PlaneSurface).Plane.PointProjection(point).Distance(point);
                                                    IntersectCurveSurfaceData intersectCurveSurfaceData = candidate.Surface.IntersectCurve(new LineCurve(new Axis(point, candidate.Geometry.PlaneDirection * -1.0)), new Interval(0.0, double.MaxValue), false, null);
                                                    if (num > distance && intersectCurveSurfaceData != null && intersectCurveSurfaceData.Length > 0u)
                                                    {
                                                        num = distance;
                                                        nearestFace = candidate.CreateReference(this.document);
                                                        nearestOperation = bodyPart.TopOperation;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        TFlex.Log.Write((TFlex.Log.Severity)6, StringTable.GetString116() + ex.Message);
                                    }
                                }
                            }
                        }
                        // The first face is set only when it is still empty. The part is added in
                        // either case, and its face link is set at stage 0 on success.
                        if (nearestFace != null && nearestOperation != null)
                        {
                            if (this.editor.FirstFace.FaceId == 0UL)
                            {
                                this.SelectFirstFace(nearestFace, (ulong)selected.ObjectId, (ulong)((ModelObject)nearestOperation).ObjectId, args, SelectionKind.Node, null);
                            }
                            if (this.TrySelectPart(nearestOperation, (ulong)selected.ObjectId, (ulong)nearestFace.ObjectId, args, SelectionKind.Node, null))
                            {
                                this.editor.SetPartFace((ulong)((ModelObject)nearestOperation).ObjectId, (ulong)selected.ObjectId, (ulong)nearestFace.ObjectId, 0);
                            }
                        }
                    }
                }
                else
                {
                    this.RemoveNode(selected);
                }
            }
            else if (selected is LCS)
            {
                if (!this.editor.Nodes.Exists((NodeEntry _) => _.ObjectId == (uint)selected.ObjectId))
                {
                    ModelObject modelObject = this.document.GetObjectById(selected.ObjectId);
                    if (modelObject != null && modelObject is Object3D)
                    {
                        this.editor.AddNode((ulong)selected.ObjectId);
                        this.marks.Add(new KeyValuePair<Object3D, MarkManager.Style>(modelObject as Object3D, (MarkManager.Style)16));
                        this.markManager.Add(this.marks);
                    }
                }
                else
                {
                    this.RemoveNode(selected);
                }
            }
            else
            {
                // Any other object counts as a fresh fragment pick, so the stage goes back to 0
                // before SelectFragment runs.
                this.previousStage = this.selectionStage;
                this.selectionStage = 0;
                this.SelectFragment(selected, args, 0UL, SelectionKind.Manual);
            }
            this.UpdateLevel(this.menuContext.Source, true);
        }

        /// <summary>
        /// Returns the candidate reference node whose point lies within 1E-05 of the target LCS
        /// point. If none does, it returns the first reference node whose original name contains
        /// the second name, and First throws when no such node exists.
        /// </summary>
        private static ReferenceNode3D FindReferenceNode(Fragment3D fragment)
        {
            string[] names = new string[]
            {
                StringTable.GetString117(),
                StringTable.GetString118()
            };

            ReferenceNode3D[] candidates = fragment.Reference.OfType<ReferenceNode3D>()
                .Where((ReferenceNode3D _) => names.Contains(_.OriginalName))
                .ToArray<ReferenceNode3D>();

            foreach (ReferenceNode3D referenceNode3D in candidates)
            {
                if (((Node3D)referenceNode3D).Geometry.Point.Distance(PointLocator.GetPoint(fragment.TargetLCS)) < 1E-05)
                {
                    return referenceNode3D;
                }
            }
            return fragment.Reference.OfType<ReferenceNode3D>().First<ReferenceNode3D>((ReferenceNode3D _) => _.OriginalName.Contains(names.Last<string>()));
        }

        /// <summary>
        /// Compares how far two nodes lie from a face, or, when no face is given, from a point. A
        /// node that is present wins over a missing one.
        /// </summary>
        private bool IsCloser(ReferenceNode3D first, ReferenceNode3D second, ModelFace face, BasePoint3D point)
        {
            if (first != null && second == null)
            {
                return true;
            }
            if (first == null && second != null)
            {
                return false;
            }
            if (face != null)
            {
                Point3D point3D = face.RangePoint(((Node3D)first).Geometry.Point);

                double item = ((Node3D)first).Geometry.Point.Distance(point3D);

                Point3D point3D2 = face.RangePoint(((Node3D)second).Geometry.Point);

                double item2 = ((Node3D)second).Geometry.Point.Distance(point3D2);

                return item < item2;
            }
            return point != null && ((Node3D)first).Geometry.Point.Distance(point) < ((Node3D)second).Geometry.Point.Distance(point);
        }

        /// <summary>
        /// Removes the node and its mark, the part tied to the node (filtered by the node id), and
        /// any face recorded with this node. The marks are pushed once at the end.
        /// </summary>
        private void RemoveNode(ModelObject node)
        {
            ModelObject value = this.document.GetObjectById(node.ObjectId);
            if (value == null || !(value is Object3D))
            {
                return;
            }

            ulong nodeId = (ulong)node.ObjectId;

            NodeTools.Remove(this.editor.Nodes, nodeId);
            ListTools.Remove(this.marks, value as Object3D);
            PartEntry entry = this.editor.Parts.Find((PartEntry _) => _.NodeId == nodeId);
            if (entry != null && entry.PartId != 0UL)
            {
                this.RemovePart((ObjectId)entry.PartId, nodeId, 0UL);
            }
            if (nodeId == this.editor.FirstFace.NodeId)
            {
                ListTools.Remove(this.marks, this.document.GetObjectById((ObjectId)this.editor.FirstFace.FaceId) as Object3D);
                this.editor.FirstFace.Clear();
            }
            if (nodeId == this.editor.SecondFace.NodeId)
            {
                ListTools.Remove(this.marks, this.document.GetObjectById((ObjectId)this.editor.SecondFace.FaceId) as Object3D);
                this.editor.SecondFace.Clear();
            }
            this.markManager.Add(this.marks);
        }

        /// <summary>
        /// Removes an assembly entry by its owning operation: first its node, then the picked
        /// object's mark, its LCS axis and its part. Faces are cleared only when both the face id
        /// and the node id match. Fragment data is removed when it shares the same Mark instance by
        /// reference.
        /// </summary>
        private void RemoveAssemblyPart(ModelObject selected, Operation operation)
        {
            ModelObject value = this.document.GetObjectById(selected.ObjectId);
            if (value == null || !(value is Object3D))
            {
                return;
            }
            AssemblyPartEntry entry = this.editor.AssemblyParts.Find((AssemblyPartEntry _) => _.OwnerId == (uint)((ModelObject)operation).ObjectId);

            if (entry == null)
            {
                return;
            }
            if (entry.NodeId != 0UL)
            {
                this.RemoveNode(this.document.GetObjectById((ObjectId)entry.NodeId));
            }
            ListTools.Remove(this.marks, value as Object3D);
            if (entry.LcsId != 0UL)
            {
                ListTools.Remove(this.marks, this.document.GetObjectById((ObjectId)this.editor.Axis.LcsId) as Object3D);
                this.editor.ClearAxisLcs();
            }
            if (entry.OwnerId != 0UL)
            {
                this.RemovePart((ObjectId)entry.OwnerId, 0UL, 0UL);
            }
            if (entry.FaceId == this.editor.FirstFace.FaceId && entry.NodeId == this.editor.FirstFace.NodeId)
            {
                ListTools.Remove(this.marks, this.document.GetObjectById((ObjectId)this.editor.FirstFace.FaceId) as Object3D);
                this.editor.FirstFace.Clear();
            }
            if (entry.FaceId == this.editor.SecondFace.FaceId && entry.NodeId == this.editor.SecondFace.NodeId)
            {
                ListTools.Remove(this.marks, this.document.GetObjectById((ObjectId)this.editor.SecondFace.FaceId) as Object3D);
                this.editor.SecondFace.Clear();
            }
            if (entry.Mark != null)
            {
                BoltData data = this.editor.Fragments.Find((BoltData _) => ReferenceEquals(_.Mark, entry.Mark));
                if (data != null)
                {
                    this.editor.Fragments.Remove(data);
                }
            }
            this.markManager.Add(this.marks);
        }

        /// <summary>
        /// Fragment counterpart of RemoveAssemblyPart. The entry is found through the editor's
        /// fragment data by operation id, and every step after the null check on that data is
        /// skipped when no entry is found.
        /// </summary>
        private void RemoveFragmentPart(ModelObject selected, Operation operation)
        {
            ModelObject value = this.document.GetObjectById(selected.ObjectId);
            if (value == null || !(value is Object3D))
            {
                return;
            }
            BoltData data = this.editor.Fragments.Find((BoltData _) => _.OwnerId == (uint)((ModelObject)operation).ObjectId);

            if (data != null && data.NodeId != 0UL)
            {
                this.RemoveNode(this.document.GetObjectById((ObjectId)data.NodeId));
            }
            ListTools.Remove(this.marks, value as Object3D);
            if (data != null && data.LcsId != 0UL)
            {
                ListTools.Remove(this.marks, this.document.GetObjectById((ObjectId)this.editor.Axis.LcsId) as Object3D);
                this.editor.ClearAxisLcs();
            }
            if (data != null && data.OwnerId != 0UL)
            {
                this.RemovePart((ObjectId)data.OwnerId, 0UL, 0UL);
            }
            if (data != null && data.FaceId == this.editor.FirstFace.FaceId && data.NodeId == this.editor.FirstFace.NodeId)
            {
                ListTools.Remove(this.marks, this.document.GetObjectById((ObjectId)this.editor.FirstFace.FaceId) as Object3D);
                this.editor.FirstFace.Clear();
            }
            if (data != null && data.FaceId == this.editor.SecondFace.FaceId && data.NodeId == this.editor.SecondFace.NodeId)
            {
                ListTools.Remove(this.marks, this.document.GetObjectById((ObjectId)this.editor.SecondFace.FaceId) as Object3D);
                this.editor.SecondFace.Clear();
            }
            this.markManager.Add(this.marks);
        }

        private List<object> CollectBodies(ModelObject modelObject)
        {
            List<object> list = new List<object>();

            if (modelObject is Operation)
            {
                list.Add((modelObject as Operation).Body);
            }
            foreach (ParentObject parent in modelObject.Parents)
            {
                list.AddRange(this.CollectBodies(parent.Object));
            }
            return list;
        }

        /// <summary>
        /// Records the first axis point from a Node3D or from a vertex. For a vertex, the id of the
        /// point's reference object is stored. The previous first point, edge and LCS marks are
        /// dropped, the new point is marked with style 16, and the level moves straight to Step5
        /// for the second point.
        /// </summary>
        private void SelectFirstPoint(ModelObject selected)
        {
            if (selected is Node3D)
            {
                // Re-picking the current first node changes nothing.
                if (this.editor.FirstPointId == (uint)selected.ObjectId)
                {
                    return;
                }
                ModelObject modelObject = this.document.GetObjectById(selected.ObjectId);
                if (modelObject == null || !(modelObject is Object3D))
                {
                    return;
                }
                this.UnmarkObject(this.editor.FirstPointId);
                this.UnmarkById(this.editor.Axis.EdgeId);
                this.UnmarkById(this.editor.Axis.LcsId);
                this.editor.SetFirstPoint((ulong)selected.ObjectId);
                this.marks.Add(new KeyValuePair<Object3D, MarkManager.Style>(modelObject as Object3D, (MarkManager.Style)16));
                this.markManager.Add(this.marks);
                this.menuContext.Source = Level.Step5;
                return;
            }
            TopolReference topolReference = selected as TopolReference;
            if (!(selected is Object3D) || topolReference == null)
            {
                return;
            }
            ModelTopol topol = topolReference.Topol;
            if (topol == null || !(topol is ModelVertex))
            {
                return;
            }
            TopolReference topolReference2 = topol.CreateReference(this.document);
            if (topolReference2 == null || ((ModelObject)topolReference2).ObjectId == (ObjectId)null)
            {
                return;
            }
            this.UnmarkObject(this.editor.FirstPointId);
            this.UnmarkById(this.editor.Axis.EdgeId);
            this.UnmarkById(this.editor.Axis.LcsId);
            ModelPoint3D point = (topolReference2.Topol as ModelVertex).Geometry.Point;
            this.editor.SetFirstPoint((ulong)((ModelObject)point.Reference).ObjectId);
            this.marks.Add(new KeyValuePair<Object3D, MarkManager.Style>(point.Reference as Object3D, (MarkManager.Style)16));
            this.markManager.Add(this.marks);
            this.menuContext.Source = Level.Step5;
        }

        /// <summary>
        /// Same steps as SelectFirstPoint for the second point. Here the level comes from
        /// UpdateLevel, since both points may now be set.
        /// </summary>
        private void SelectSecondPoint(ModelObject selected)
        {
            if (selected is Node3D)
            {
                if (this.editor.SecondPointId == (uint)selected.ObjectId)
                {
                    return;
                }
                ModelObject modelObject = this.document.GetObjectById(selected.ObjectId);
                if (modelObject == null || !(modelObject is Object3D))
                {
                    return;
                }
                this.UnmarkObject(this.editor.SecondPointId);
                this.UnmarkById(this.editor.Axis.EdgeId);
                this.UnmarkById(this.editor.Axis.LcsId);
                this.editor.SetSecondPoint((ulong)selected.ObjectId);
                this.marks.Add(new KeyValuePair<Object3D, MarkManager.Style>(modelObject as Object3D, (MarkManager.Style)16));
                this.markManager.Add(this.marks);
                this.UpdateLevel(this.menuContext.Source, false);
                return;
            }
            else
            {
                TopolReference topolReference = selected as TopolReference;

                if (!(selected is Object3D) || topolReference == null)
                {
                    return;
                }

                ModelTopol topol = topolReference.Topol;

                if (topol == null || !(topol is ModelVertex))
                {
                    return;
                }

                TopolReference topolReference2 = topol.CreateReference(this.document);

                if (topolReference2 == null || ((ModelObject)topolReference2).ObjectId == (ObjectId)null)
                {
                    return;
                }

                this.UnmarkObject(this.editor.SecondPointId);
                this.UnmarkById(this.editor.Axis.EdgeId);
                this.UnmarkById(this.editor.Axis.LcsId);
                ModelPoint3D point = (topolReference2.Topol as ModelVertex).Geometry.Point;
                this.editor.SetSecondPoint((ulong)((ModelObject)point.Reference).ObjectId);
                this.marks.Add(new KeyValuePair<Object3D, MarkManager.Style>(point.Reference as Object3D, (MarkManager.Style)16));
                this.markManager.Add(this.marks);
                this.UpdateLevel(this.menuContext.Source, false);
            }
        }

        /// <summary>
        /// Removes the mark of the object with this id and deselects the object. Id 0 is ignored.
        /// </summary>
        private void UnmarkObject(ulong id)
        {
            if (id == 0UL)
            {
                return;
            }
            Object3D modelObject = this.document.GetObjectById((ObjectId)id) as Object3D;
            this.marks.Remove(this.marks.Find((KeyValuePair<Object3D, MarkManager.Style> _) => _.Key == modelObject));
            this.document.Selection.Deselect(modelObject);
        }

        /// <summary>
        /// True when any parent is a top-level operation. This limits face-point nodes to faces
        /// owned by such operations.
        /// </summary>
        private bool HasTopLevelOperation(ParentObjects parents)
        {
            foreach (ParentObject parent in parents)
            {
                if (parent.Object is Operation && (parent.Object as Operation).TopLevel)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Registers pick filters per key given in the first argument. Several keys share the node
        /// and operation filters, and the axis, surface and LCS filters each belong to their own
        /// keys.
        /// </summary>
        private void AddFilters()
        {
            base.AddObjectTypeFilter(2, (ObjectType)107, CommandActions.FilterNodeHint(), true);
            base.AddObjectTypeFilter(4, (ObjectType)107, CommandActions.FilterNodeHint(), true);
            base.AddObjectTypeFilter(5, (ObjectType)107, CommandActions.FilterNodeHint(), true);
            base.AddObjectTypeFilter(2, (ObjectType)23, CommandActions.FilterOperationHint(), true);
            base.AddObjectTypeFilter(4, (ObjectType)23, CommandActions.FilterOperationHint(), true);
            base.AddObjectTypeFilter(5, (ObjectType)23, CommandActions.FilterOperationHint(), true);
            base.AddNamedFilter(2, StringTable.GetString121(), CommandActions.FilterWorkplaneHint(), true);
            base.AddNamedFilter(2, StringTable.GetString122(), CommandActions.FilterFaceHint(), true);
            base.AddObjectTypeFilter(3, (ObjectType)24, CommandActions.FilterAxisHint(), true);
            base.AddObjectTypeFilter(6, (ObjectType)25, CommandActions.FilterSurfaceHint(), true);
            base.AddObjectTypeFilter(7, (ObjectType)25, CommandActions.FilterSurfaceHint(), true);
            base.AddObjectTypeFilter(8, (ObjectType)29, CommandActions.FilterLcsHint(), true);
        }

        /// <summary>
        /// Does nothing without a document, in which case the window is not released either.
        /// Otherwise the selection is cleared, an open preview change is cancelled and the 3D model
        /// is regenerated. The saved draw style is restored, resources are released, the status bar
        /// is unlocked and the command returns to its previous state.
        /// </summary>
        private void Exit()
        {
            if (this.document == null)
            {
                return;
            }
            this.document.Selection.DeselectAll();
            if (this.document.IsChanging())
            {
                this.document.CancelChanges();
            }
            this.document.Regenerate3D();
            if (this.view != null)
            {
                View3D.Parameters parameters = this.view.GetParameters();
                if (parameters.DrawStyle.SemitransparentMode != this.semitransparentMode)
                {
                    parameters.DrawStyle.SemitransparentMode = this.semitransparentMode;
                    this.view.SetParameters(parameters);
                }
            }
            this.Cleanup();
            TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
            base.Command.GoToPrevState();
        }

        /// <summary>
        /// Releases the window viewer, the properties window and the marks. Exit calls it after the
        /// document has been restored.
        /// </summary>
        private void Cleanup()
        {
            this.document.Selection.DeselectAll();
            this.window.DisposeViewer();
            base.PropertiesWindow.Dispose();
            this.markManager.Remove();
        }
    }
}
