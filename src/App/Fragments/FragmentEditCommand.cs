/*
 * Runs an interactive editing session that collects paths, connector fragments, element
 * parameters, a profile and a prototype, then builds fragments from them in the document. The
 * session is a state machine: the state field picks how OnObjectSelected, Cancel and Rebuild
 * react, and returnState records where a temporary picking prompt goes back to when it ends.
 * Everything gathered is stored in one ConnectorFragmentBuilder, which the properties window also
 * displays. The markedObjects list is passed to the MarkManager again after each change, so it
 * stays in step with the highlights. Document edits are wrapped in BeginChanges/EndChanges:
 * Rebuild builds inside an open change and rolls it back on cancel, Apply commits it and opens a
 * new one, and Cleanup cancels whatever is still open on close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Visual;

using App.Naming;
using App.Text.Railings;
using Gui;
using Localization;
using ParameterDialogs;
using StringTable = App.Text.Railings.StringTable;
using ConnectorLookup = E.ConnectorLookup;
using OperationResult = Gui.OperationResult;

namespace App.Fragments
{
    using Resources2 = global::Localization.Resources2;
    public class FragmentEditCommand : M.ManipulatorCommandBase
    {
        /// <summary>
        /// Raw enum values used as object-type arguments to AddFilter in RegisterSelectionFilters.
        /// </summary>
        private const ObjectType PathObjectType = (ObjectType)70;
        private const ObjectType FragmentObjectType = (ObjectType)29;

        /// <summary>
        /// Highlight styles for marked objects: paths get PathMarkStyle when picked, connector
        /// fragments get FragmentMarkStyle, and OnObjectsSelected switches between PathMarkStyle
        /// and SelectedMarkStyle as the properties-window selection changes.
        /// </summary>
        private const MarkManager.Style PathMarkStyle = (MarkManager.Style)16;
        private const MarkManager.Style FragmentMarkStyle = (MarkManager.Style)4;
        private const MarkManager.Style SelectedMarkStyle = (MarkManager.Style)32;

        /// <summary>
        /// Key codes handled by OnKeyPressed; CancelKey, CancelCommandKey and ExitCommandKey all
        /// lead to Cancel.
        /// </summary>
        private const KeyCode AlignKey = (KeyCode)72;
        private const KeyCode RebuildKey = (KeyCode)82;
        private const KeyCode ConnectorKey = (KeyCode)78;
        private const KeyCode HelpKey = (KeyCode)1001;
        private const KeyCode ContextHelpKey = (KeyCode)1009;
        private const KeyCode ApplyKey = (KeyCode)1014;
        private const KeyCode CancelKey = (KeyCode)1021;
        private const KeyCode CancelCommandKey = (KeyCode)10000;
        private const KeyCode ExitCommandKey = (KeyCode)10001;

        /// <summary>
        /// Returns null when the running command is not a ProgressCommand, so the callers that use
        /// it to switch commands assume it is one.
        /// </summary>
        internal ProgressCommand GetCustomCommand()
        {
            return Command as ProgressCommand;
        }

        ObjectPropertiesWindow propertiesWindow;
        DecorationManager decorationManager;
        MarkManager markManager;
        /// <summary>
        /// Pairs of object and highlight style. The MarkManager is given this list again after each
        /// edit, so any change that skips markManager.Add leaves stale highlights on screen.
        /// </summary>
        List<KeyValuePair<Object3D, MarkManager.Style>> markedObjects;
        /// <summary>
        /// Holds the result of the latest BuildFragments call; it is cleared before each build and
        /// after Apply.
        /// </summary>
        private List<Fragment3D> builtFragments = new List<Fragment3D>();

        /// <summary>
        /// UI-update lock taken in the constructor and held for the whole session; Cleanup disposes
        /// it once and sets it to null, so a second Cleanup skips it.
        /// </summary>
        IDisposable uiLock;
        Document document;
        ConnectorFragmentBuilder builder;
        ManipulatorMode mode;
        AutomenuProvider automenuProvider;
        /// <summary>
        /// The current step of the session. RefreshAutomenu turns it into the automenu, the
        /// selection filters and the prompt.
        /// </summary>
        CommandState2 state;
        /// <summary>
        /// The state that a picking prompt (element, profile, alignment, prototype, connectors)
        /// returns to when it finishes or is cancelled.
        /// </summary>
        CommandState2 returnState;
        /// <summary>
        /// Set whenever the builder's inputs change. Rebuild does nothing while it is false, and
        /// Apply skips the build step.
        /// </summary>
        bool hasChanges;
        bool isLocked;
        /// <summary>
        /// True only while BuildFragments runs. Cancel reads it to tell a cancel during the build
        /// apart from an ordinary cancel.
        /// </summary>
        bool isBuilding;
        /// <summary>
        /// Close by default; the open-command handlers change it so that OnExit and Cleanup keep
        /// the document change and the shared UI alive for the next command.
        /// </summary>
        private ExitCode exitCode;
        private readonly D.DisplaySettings displaySettings;

        /// <summary>
        /// The builder is created before the AutomenuProvider, because the provider takes it. The
        /// mark list is registered while still empty, and the UI lock is taken last.
        /// </summary>
        public FragmentEditCommand(App.Commands.MainPlugin context, Document document, ManipulatorMode mode, c.ApplicationContext appContext) :
            base(context, global::a.DocumentHelper.GetView(document), appContext)
        {
            this.document = document;
            exitCode = ExitCode.Close;
            builder = new ConnectorFragmentBuilder(this.document);
            hasChanges = false;
            state = CommandState2.SelectPath;
            this.mode = mode;
            automenuProvider = new AutomenuProvider(builder, this.mode);
            decorationManager = DecorationManager.GetManager(this.document);
            markManager = new MarkManager();
            markedObjects = new List<KeyValuePair<Object3D, MarkManager.Style>>();
            markManager.Add(markedObjects);
            uiLock = Application.LockUpdateUI(this.document);

            displaySettings = appContext.Get<D.DisplaySettings>();
        }

        /// <summary>
        /// Rebuilds the automenu from the current state and the change flag, installs it on the
        /// underlying command, and refreshes the filters and the prompt. Every state change in this
        /// class ends with a call to this method.
        /// </summary>
        internal void RefreshAutomenu()
        {
            this.Automenu = automenuProvider.CreateAutomenu(state, hasChanges);
            M.ManipulatorCommandBase mi = this;
            mi.Command.Automenu = this.Automenu;
            // The filters are keyed by integers in RegisterSelectionFilters, and the state is
            // passed here cast to int.
            this.UpdateFilters((int)this.state);
            this.ShowPrompt();
        }

        private void ShowPrompt()
        {
            PromptSetter.SetPrompt(this.state, 0);
        }

        public override string GetTitle()
        {
            return StringTable.GetString470();
        }

        /// <summary>
        /// The answer from the confirmation dialog in ConfirmAssemblySave goes straight into
        /// ApplyAssemblySaveMode during Apply.
        /// </summary>
        private bool IsAssemblySaveRequested()
        {
            return ConfirmAssemblySave();
        }

        /// <summary>
        /// The base class is initialized first. InitializeSession must create the properties window
        /// before any selection event can reach OnObjectSelected, which uses that window.
        /// </summary>
        public override void OnInitialize(InitializeEventArgs g)
        {
            base.OnInitialize(g);
            this.InitializeSession();
            this.RegisterSelectionFilters();
            this.RefreshAutomenu();
        }
        /// <summary>
        /// Loads the paths that were selected before the command started. Each start path is shown
        /// in the properties window, and if any path exists the session counts as changed, so
        /// Rebuild and Apply can run at once.
        /// </summary>
        internal virtual void InitializeSession()
        {
            this.SetupPropertiesWindow();
            this.builder.ApplySelectedSegments(this.document);
            if (this.builder.StartPaths.Count > 0)
            {
                foreach (BendConstraint q in this.builder.StartPaths)
                {
                    this.propertiesWindow.ShowObject(q.GetObject());
                }
            }

            if (this.builder.HasPaths())
            {
                this.hasChanges = true;
            }
            this.RefreshAutomenu();
        }
        /// <summary>
        /// Registers selection filters under integer keys; one key can hold several filters, as 22
        /// holds three. The element filter is added under keys 11 to 16, 18, 22 and 24.
        /// </summary>
        private void RegisterSelectionFilters()
        {
            AddFilter(6, PathObjectType, Resources2.PathFilterCaption(), true);

            AddFilter(18, StringTable.GetString357(), Resources2.ElementFilterCaption(), true);
            AddFilter(24, FragmentObjectType, Resources2.FragmentFilterCaption(), true);
            AddFilter(24, StringTable.GetString357(), Resources2.ElementFilterCaption(), true);
            AddFilter(22, FragmentObjectType, Resources2.ConnectorFilterCaption(), true);
            AddFilter(22, StringTable.GetString357(), Resources2.ElementFilterCaption(), true);
            AddFilter(22, StringTable.GetString358(), Resources2.ProfileFilterCaption(), true);

            AddFilter(11, StringTable.GetString357(), Resources2.ElementFilterCaption(), true);
            AddFilter(12, StringTable.GetString357(), Resources2.ElementFilterCaption(), true);
            AddFilter(13, StringTable.GetString357(), Resources2.ElementFilterCaption(), true);
            AddFilter(14, StringTable.GetString357(), Resources2.ElementFilterCaption(), true);
            AddFilter(15, StringTable.GetString357(), Resources2.ElementFilterCaption(), true);
            AddFilter(16, StringTable.GetString357(), Resources2.ElementFilterCaption(), true);
        }

        /// <summary>
        /// Handles a pick according to the current state. Most branches store the picked object in
        /// the builder, update marks and the properties window, go back to returnState or
        /// SelectPath, and refresh the automenu.
        /// </summary>
        protected override void OnObjectSelected(M.CursorEvent g)
        {
            base.OnObjectSelected(g);
            ModelObject modelObject = g.GetArgs().SelectedObject;
            Document activeDocument = g.GetArgs().Document;
            switch (state)
            {
                // Adds a path to the builder, unless the builder already holds it; a duplicate
                // pick is ignored.
                case CommandState2.SelectPath:
                    Path3D path = BendLineBuilder.GetCheckedPath(modelObject, activeDocument);
                    if (this.builder.ContainsPath(path))
                    {
                        break;
                    }
                    this.propertiesWindow.ShowObject(modelObject);
                    markedObjects.Add(new KeyValuePair<Object3D, MarkManager.Style>(modelObject as Object3D, PathMarkStyle));
                    markManager.Add(markedObjects);

                    // Any open change is cancelled first, so the path is added inside a fresh
                    // placement change that is committed a few lines below.
                    if (activeDocument.IsChanging())
                    {
                        activeDocument.CancelChanges();
                    }

                    activeDocument.BeginChanges(BendConstants.PlacementChanges);

                    this.builder.AddPath(path, modelObject, BendConstants.DimensionOptions.None);
                    ModelObject modelObject2 = this.propertiesWindow.GetSelectedObject();

                    // If the properties window already has a selected object, the new path is
                    // aligned to it straight away, which updates the bend axis used below.
                    if (modelObject2 != null)
                    {
                        this.AlignToObject(modelObject2);
                    }

                    DocumentHelper.UpdateDocument(this.document);
                    activeDocument.EndChanges();

                    this.state = CommandState2.SelectPath;

                    this.hasChanges = true;
                    BendParameters parameters = this.builder.GetParameters().GetBend();
                    ThresholdSetting geometryParameters = this.builder.GetParameters().GetThreshold();
                    // The bend is recomputed only when the axis has both a direction and an
                    // origin. Example: distance 100, upper threshold 40, angle 30 gives Angle -30
                    // and offset 100 + 20 / sin(60°) ≈ 123.09; at angle 0 the offset is 120.
                    if (!(parameters.Axis.GetDirection() == null || parameters.Axis.GetOrigin() == null))
                    {
                        DirectionCalculator tm = DirectionCalculator.Calculate(parameters.Axis.GetDirection(), parameters.Axis.GetOrigin(), this.builder.GetFirstPath());

                        if (tm != null && tm.GetDistance() > 0)
                        {
                            parameters.Angle = -tm.GetAngle();
                            parameters.SetOffset(tm.GetDistance() + geometryParameters.GetUpper() * 0.5 / Math.Sin(AngleHelper.ToRadians(90.0 - tm.GetAngle())));
                        }
                    }
                    this.propertiesWindow.UpdateAll();
                    this.RefreshAutomenu();
                    break;
                // The five element states only accept an Operation and hand it to EditOperation.
                // The parameters are stored later, in OnObjectPlaced, when the joint data comes
                // back.
                case CommandState2.SelectFirstElement:
                    Operation operation = modelObject as Operation;

                    if (operation == null)
                    {
                        break;
                    }
                    base.EditOperation(operation);
                    break;
                case CommandState2.SelectSecondElement:
                    Operation operation2 = modelObject as Operation;

                    if (operation2 == null)
                    {
                        break;
                    }

                    base.EditOperation(operation2);
                    break;
                case CommandState2.SelectThirdElement:
                    Operation operation3 = modelObject as Operation;

                    if (operation3 == null)
                    {
                        break;
                    }
                    base.EditOperation(operation3);
                    break;
                case CommandState2.SelectFourthElement:

                    Operation operation4 = modelObject as Operation;

                    if (operation4 == null)
                    {
                        break;
                    }
                    base.EditOperation(operation4);
                    break;
                case CommandState2.SelectFifthElement:

                    Operation operation5 = modelObject as Operation;

                    if (operation5 == null)
                    {
                        break;
                    }
                    base.EditOperation(operation5);
                    break;
                // Stores the profile found for the picked object. Objects with no matching
                // parameter value are ignored and the state does not change.
                case CommandState2.SelectProfile:

                    J.ParameterValue profile = AngleHelper.FindParameterValue(modelObject, this.displaySettings);

                    if (profile == null)
                    {
                        break;
                    }

                    this.builder.GetParameters().GetElements().Profile = profile;
                    this.propertiesWindow.HideViewItem(profile);
                    this.state = this.returnState;

                    this.document.Selection.Deselect(modelObject);
                    this.hasChanges = true;
                    this.RefreshAutomenu();
                    break;
                // Aligns the bend to the picked object and always returns to SelectPath, not to
                // returnState.
                case CommandState2.SelectAlignment:
                    this.propertiesWindow.SelectObject(modelObject);
                    this.AlignToObject(modelObject);
                    this.propertiesWindow.UpdateAll();
                    this.state = CommandState2.SelectPath;

                    this.hasChanges = true;
                    this.RefreshAutomenu();
                    break;
                // Picks up to two connector fragments. The builder's pair count decides which slot
                // is filled: 0 means the first, 1 means the second.
                case CommandState2.SelectConnectors:
                    // Diagnostics are turned off for the lookup; the value returned here is passed
                    // back to Enable at the end of this branch.
                    bool enable = this.document.Diagnostics.Enable(false);
                    Application.DoEvents();

                    if (this.builder.GetFragmentPairCount() == 0)
                    {
                        bool to = false;

                        // If FirstSettings is created here, the threshold is disabled and the flag
                        // is set. When no fragment is found, that flag lets the branch remove the
                        // new settings again and re-enable the threshold, while settings that
                        // already existed are left alone.
                        if (this.builder.GetParameters().FirstSettings == null)
                        {
                            this.builder.GetParameters().FirstSettings = new ViewSettings();
                            this.builder.GetParameters().GetThreshold().Enabled = false;
                            to = true;
                        }

                        Fragment3D fragment3D = BendLineBuilder.FindFragment(modelObject, this.builder.GetParameters().FirstSettings, false, displaySettings);
                        
                        if (fragment3D != null)
                        {
                            // In Custom mode the fragment's own connector and bend values are
                            // copied into the builder. In any other mode only the mode is copied,
                            // and the builder keeps its values.
                            if (this.builder.GetParameters().FirstSettings.GetFrame().GetConnector().GetMode() == BendConstants.ModeKind.Custom)
                            {
                                BendLineBuilder.CopyParameters(this.builder.GetParameters().GetConnector(), this.builder.GetParameters().FirstSettings.GetFrame().GetConnector());
                                BendLineBuilder.CopyState(this.builder.GetParameters().GetBend(), this.builder.GetParameters().FirstSettings.GetFrame().GetBend());
                            }
                            else
                            {
                                this.builder.GetParameters().GetConnector().SetMode(this.builder.GetParameters().FirstSettings.GetFrame().GetConnector().GetMode());
                            }
                            // The frame is then given the builder's connector and bend objects, so
                            // the fragment settings and the builder share them.
                            this.builder.GetParameters().FirstSettings.GetFrame().SetConnector(this.builder.GetParameters().GetConnector());
                            this.builder.GetParameters().FirstSettings.GetFrame().SetBend(this.builder.GetParameters().GetBend());
                            // Removes the mark of the previous first object, if any. Only an entry
                            // carrying FragmentMarkStyle for that object matches.
                            if (this.builder.FirstObject != null)
                            {
                                markedObjects.Remove(new KeyValuePair<Object3D, MarkManager.Style>(this.builder.FirstObject as Object3D, FragmentMarkStyle));
                            }
                            markedObjects.Add(new KeyValuePair<Object3D, MarkManager.Style>(modelObject as Object3D, FragmentMarkStyle));
                            markManager.Add(markedObjects);

                            this.builder.FirstFragment = fragment3D;
                            // The lower threshold is set from the connector size of the chosen
                            // fragment; see GetConnectorSize.
                            this.builder.GetParameters().GetThreshold().SetLower(this.GetConnectorSize(this.builder.GetParameters().FirstSettings));

                            this.builder.FirstObject = modelObject;
                            this.RefreshAutomenu();
                            this.propertiesWindow.SetDocument(this.builder);
                            this.propertiesWindow.UpdateAll();

                            Application.ActiveMainWindow.StatusBar.Command = StringTable.GetString465();
                        }
                        else if (to)
                        {
                            // Shown only when the settings were created for this pick; they are
                            // then discarded and the threshold is switched back on.
                            Application.ActiveMainWindow.StatusBar.Command = Resources2.FragmentNotSuitableMessage();
                            this.builder.GetParameters().FirstSettings = null;
                            this.builder.GetParameters().GetThreshold().Enabled = true;
                        }
                    }

                    else if (this.builder.GetFragmentPairCount() == 1)
                    {
                        // Second pick. It works like the first but is rejected if it resolves to
                        // the same fragment as FirstFragment. If the first slot is empty, the
                        // fragment goes there instead.
                        bool to2 = false;

                        if (this.builder.GetParameters().SecondSettings == null)
                        {
                            this.builder.GetParameters().SecondSettings = new ViewSettings();
                            to2 = true;
                        }

                        Fragment3D fragment3D2 = BendLineBuilder.FindFragment(modelObject, this.builder.GetParameters().SecondSettings, false, displaySettings);
                        
                        if (fragment3D2 != null && fragment3D2 != this.builder.FirstFragment)
                        {
                            this.builder.GetParameters().SecondSettings.GetFrame().SetConnector(this.builder.GetParameters().GetConnector());
                            this.builder.GetParameters().SecondSettings.GetFrame().SetBend(this.builder.GetParameters().GetBend());
                            markedObjects.Add(new KeyValuePair<Object3D, MarkManager.Style>(modelObject as Object3D, FragmentMarkStyle));
                            markManager.Add(markedObjects);

                            if (this.builder.FirstFragment == null)
                            {
                                this.builder.FirstFragment = fragment3D2;
                                this.builder.FirstObject = modelObject;
                            }
                            else
                            {
                                this.builder.SecondFragment = fragment3D2;
                                this.builder.SecondObject = modelObject;
                            }

                            BendLineBuilder.ReservedHook(modelObject);
                            this.RefreshAutomenu();

                            Application.ActiveMainWindow.StatusBar.Command = StringTable.GetString465();
                        }
                        else if (to2)
                        {
                            Application.ActiveMainWindow.StatusBar.Command = Resources2.FragmentNotSuitableMessage();
                            this.builder.GetParameters().SecondSettings = null;
                        }
                    }

                    // Once two fragments are held, the prompt ends and returns to returnState.
                    // With fewer, the state stays SelectConnectors for the next pick.
                    if (this.builder.GetFragmentPairCount() == 2)
                    {
                        this.state = this.returnState;
                        this.hasChanges = true;
                        this.RefreshAutomenu();
                    }
                    this.document.Selection.DeselectAll();
                    Application.DoEvents();

                    this.document.Diagnostics.Enable(enable);
                    markManager.Add(markedObjects);
                    break;

                // Resolves a prototype fragment. A special Fragment3D is looked up by path
                // directly; other objects must first resolve to a fragment with a matching
                // parameter value.
                case CommandState2.SelectPrototype:
                    bool hi = false;
                    Fragment3D fragment3D3 = null;

                    if (modelObject is Fragment3D && BendLineBuilder.IsSpecialFragment(modelObject as Fragment3D))
                    {
                        fragment3D3 = BendLineBuilder.FindFragmentByPath(modelObject, this.builder.GetParameters(), false, displaySettings);
                    }

                    else
                    {
                        Fragment3D fragment3D4 = null;
                        F.ObjectRef objectRef = null;
                        // The flag records that the object did resolve to a usable fragment. If
                        // the later path lookup still fails, a message is shown instead of
                        // ignoring the pick silently.
                        if (global::e.FragmentHolder.TryResolve(modelObject, ref fragment3D4, ref objectRef) && global::J.ParameterValue.Find(fragment3D4, displaySettings, StringTable.GetString0()) != null)
                        {
                            hi = true;
                            fragment3D3 = BendLineBuilder.FindFragmentByPath(modelObject, this.builder.GetParameters(), false, displaySettings);
                        }
                    }

                    if (fragment3D3 != null)
                    {
                        propertiesWindow.SetHeaderText(fragment3D3.Name);
                        BendLineBuilder.ReservedHook(modelObject);

                        this.state = this.returnState;
                        this.hasChanges = true;
                        this.RefreshAutomenu();

                        Application.ActiveMainWindow.StatusBar.Command = StringTable.GetString465();
                        propertiesWindow.UpdateAll();
                        document.Selection.Deselect(modelObject);
                    }
                    else if (hi)
                    {
                        // The prompt is written between UnlockProgress and LockProgress, so the
                        // status bar accepts the new text.
                        Application.ActiveMainWindow.StatusBar.UnlockProgress();
                        Application.ActiveMainWindow.StatusBar.Prompt = Resources2.ParametersNotFoundMessage();
                        Application.ActiveMainWindow.StatusBar.LockProgress();
                    }
                    break;
            }
        }

        /// <summary>
        /// All five setters are called, but each one returns unless the state matches its own
        /// element, so at most one of them stores the joint data.
        /// </summary>
        protected override void OnObjectPlaced(ModelObject g, D.JointData q)
        {
            this.SetFirstElement(q);
            this.SetSecondElement(q);
            this.SetThirdElement(q);
            this.SetFourthElement(q);
            this.SetFifthElement(q);

            this.state = this.returnState;
            this.document.Selection.Deselect(g);

            this.hasChanges = true;
            this.RefreshAutomenu();
        }
        /// <summary>
        /// Builds a parameter set from the joint data, stores it as the builder's first element,
        /// and binds it in the properties window. The four setters below follow the same pattern
        /// for their own slot, each with a different properties-window call.
        /// </summary>
        private void SetFirstElement(D.JointData g)
        {
            if (state != CommandState2.SelectFirstElement)
            {
                return;
            }
            J.ParameterValue parametersSet = global::J.ParameterValue.FromJointData(g);
            builder.GetParameters().GetElements().FirstElement = parametersSet;
            propertiesWindow.BindViewItem(parametersSet);
        }

        private void SetSecondElement(D.JointData g)
        {
            if (state != CommandState2.SelectSecondElement)
            {
                return;
            }
            J.ParameterValue parametersSet = global::J.ParameterValue.FromJointData(g);
            builder.GetParameters().GetElements().SecondElement = parametersSet;
            propertiesWindow.UnbindViewItem(parametersSet);
        }

        private void SetThirdElement(D.JointData g)
        {
            if (state != CommandState2.SelectThirdElement)
            {
                return;
            }

            J.ParameterValue parametersSet = global::J.ParameterValue.FromJointData(g);
            builder.GetParameters().GetElements().ThirdElement = parametersSet;
            propertiesWindow.AttachViewItem(parametersSet);
        }

        private void SetFourthElement(D.JointData g)
        {
            if (state != CommandState2.SelectFourthElement)
            {
                return;
            }

            J.ParameterValue parametersSet = global::J.ParameterValue.FromJointData(g);
            builder.GetParameters().GetElements().FourthElement = parametersSet;
            propertiesWindow.DetachViewItem(parametersSet);
        }

        private void SetFifthElement(D.JointData g)
        {
            if (state != CommandState2.SelectFifthElement)
            {
                return;
            }

            J.ParameterValue parametersSet = global::J.ParameterValue.FromJointData(g);
            builder.GetParameters().GetElements().FifthElement = parametersSet;
            propertiesWindow.ShowViewItem(parametersSet);
        }

        /// <summary>
        /// Aligns the bend to a picked object through a chain of lookups: operation, connector
        /// holder, AlignmentHelper, DirectionCalculator. The method returns silently at the first
        /// lookup that fails.
        /// </summary>
        private void AlignToObject(ModelObject g)
        {
            Operation operation = null;

            if (global::f.OperationFinder.Find(g as Operation, out operation, true) != OperationResult.Success)
            {
                return;
            }

            global::e.FragmentHolder holder = ConnectorLookup.Find(g, false, true, 0, 0);

            if (holder == null)
            {
                return;
            }
            AlignmentHelper th = AlignmentHelper.Create(g as Fragment3D, holder.GetAnchor().GetCoordinateSystem().Direction, BendLineBuilder.GetDocumentLcs(this.document));

            if (th == null)
            {
                return;
            }
            BendParameters parameters = this.builder.GetParameters().GetBend();
            ThresholdSetting geometryParameters = this.builder.GetParameters().GetThreshold();
            // The axis is written before the distance check, so it changes even when the method
            // returns at the next check.
            parameters.Axis.SetDirection(holder.GetAnchor().GetCoordinateSystem().Direction);
            parameters.Axis.SetOrigin(holder.GetAnchor().GetCoordinateSystem().Origin);
            DirectionCalculator tm = DirectionCalculator.Calculate(holder.GetAnchor().GetCoordinateSystem().Direction, holder.GetAnchor().GetCoordinateSystem().Origin, this.builder.GetFirstPath());

            if (tm == null || tm.GetDistance() <= 0)
            {
                return;
            }
            this.document.Selection.Deselect(g);

            // Unlike the connector pick, FirstSettings created here keeps the threshold enabled.
            if (this.builder.GetParameters().FirstSettings == null)
            {
                this.builder.GetParameters().FirstSettings = new ViewSettings();
                this.builder.GetParameters().GetThreshold().Enabled = true;
            }

            this.builder.GetParameters().FirstSettings.GetFrame().GetPlacement().SetDistance(tm.GetDistance());
            this.builder.GetParameters().FirstSettings.GetFrame().GetPlacement().Angle = tm.GetAngle();
            this.builder.GetParameters().FirstSettings.GetFrame().GetPlacement().SetWidth(th.GetWidth());
            geometryParameters.SetUpper(th.GetWidth());
            parameters.Angle = -tm.GetAngle();
            // Same formula as in OnObjectSelected, but using the helper's width and rounded to 2
            // decimals. Example: distance 100, width 40, angle 30 gives 100 + 20 / 0.866 = 123.09.
            parameters.SetOffset(Math.Round(tm.GetDistance() + th.GetWidth() * 0.5 / Math.Sin(AngleHelper.ToRadians(90.0 - tm.GetAngle())), 2));
            parameters.IsAligned = true;
            this.propertiesWindow.UpdateAll();
        }

        /// <summary>
        /// Manual kinds use the legend's size. Other kinds take the profile size from the builder's
        /// FirstSettings label, whatever settings object is passed in; the only caller here passes
        /// FirstSettings.
        /// </summary>
        private double GetConnectorSize(ViewSettings g)
        {
            if (g.GetLegend().Kind != BendKind.Manual)
            {
                return (double)this.GetProfileSize(this.builder.GetParameters().FirstSettings.GetLabel().Profile, this.builder.GetParameters().FirstSettings.GetLabel().GetAngle());
            }

            return g.GetLegend().Size.GetValue();
        }

        /// <summary>
        /// Returns the profile width, or its height when the angle is within 1e-5 of 90 or 270. A
        /// null profile gives 0. Example: width 40, height 60 gives 60 at 90° and 40 at 0° or 180°.
        /// </summary>
        private double GetProfileSize(J.ParameterValue g, double q)
        {
            if (g == null)
            {
                return 0;
            }

            double r = g.GetWidth();

            if (Math.Abs(q - 90.0) < 0.00001 || Math.Abs(q - 270.0) < 0.00001)
            {
                r = g.GetHeight();
            }

            return r;
        }

        /// <summary>
        /// Maps key codes to actions after the base class has handled the key. Each handled key
        /// ends in a return except AlignKey and the two command keys, and a key can match at most
        /// one of the codes, so only one action runs.
        /// </summary>
        protected override void OnKeyPressed(M.KeyEvent g)
        {
            base.OnKeyPressed(g);
            KeyCode key = g.GetKey();
            if (key == AlignKey)
            {
                this.StartAlignment();
            }
            if (key == RebuildKey)
            {
                this.Rebuild();
                return;
            }
            if (key == ConnectorKey)
            {
                this.StartConnectorSelection();
                return;
            }
            if (key == HelpKey || key == ContextHelpKey)
            {
                Application.ShowHelp();
                return;
            }
            if (key == CancelKey)
            {
                this.Cancel();
                return;
            }
            if (key == ApplyKey)
            {
                this.Apply();
                return;
            }
            // Command-level cancel and exit keys go through the same state-dependent Cancel as
            // CancelKey.
            if (key == CancelCommandKey || key == ExitCommandKey)
            {
                this.Cancel();
            }
        }

        /// <summary>
        /// The return state is reset to SelectPath only when the current state is not a prompt
        /// state; otherwise the earlier return state is kept.
        /// </summary>
        private void StartAlignment()
        {
            bool contains = PromptStateList.PromptStates.Contains(this.state);

            if (!contains)
            {
                this.returnState = CommandState2.SelectPath;
            }
            this.state = CommandState2.SelectAlignment;
            this.RefreshAutomenu();
        }

        /// <summary>
        /// Cancel behaves differently in each state: it interrupts a running build, ends the whole
        /// session, or just leaves a picking prompt.
        /// </summary>
        private void Cancel()
        {
            switch (this.state)
            {
                case CommandState2.SelectPath:
                case CommandState2.Building:
                case CommandState2.Cancelling:
                    {
                        // This branch is taken only while BuildFragments runs with ProcessEvents
                        // on. It sets SkipRefresh and leaves the rollback to Rebuild or Apply when
                        // the build returns.
                        if (this.isBuilding && this.builder.ProcessEvents)
                        {
                            this.builder.SkipRefresh = true;
                            this.state = CommandState2.Cancelling;
                            this.ShowPrompt();
                            return;
                        }

                        // Without a build in progress, the session ends: decorations, selection
                        // and builder contents are cleared, and the command moves on with no next
                        // state.
                        this.decorationManager.RemoveAllDecorations();

                        this.document.Selection.DeselectAll();

                        this.builder.ResetGroups();
                        this.builder.ClearAll();
                        this.Cleanup();
                        this.Command.GoToNextState(null);
                        return;
                    }
                // Picking prompts return to returnState without changing any data already stored.
                case CommandState2.SelectFirstElement:
                case CommandState2.SelectSecondElement:
                case CommandState2.SelectThirdElement:
                case CommandState2.SelectFourthElement:
                case CommandState2.SelectFifthElement:
                case CommandState2.SelectProfile:
                case CommandState2.SelectAlignment:
                case CommandState2.SelectPrototype:
                    {
                        this.state = this.returnState;
                        this.RefreshAutomenu();
                        return;
                    }
                // Leaving connector selection also clears the status-bar text and resets the
                // properties page; fragments already picked stay in the builder.
                case CommandState2.SelectConnectors:
                    {
                        Application.ActiveMainWindow.StatusBar.Command = StringTable.GetString0();
                        this.document.Selection.DeselectAll();
                        this.propertiesWindow.ResetPage();

                        this.state = this.returnState;
                        this.RefreshAutomenu();
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds a preview in the allowed states, and only when there are changes. States not
        /// listed here, including Building, do nothing.
        /// </summary>
        private void Rebuild()
        {
            switch (this.state)
            {
                case CommandState2.SelectPath:
                case CommandState2.SelectFirstElement:
                case CommandState2.SelectSecondElement:
                case CommandState2.SelectThirdElement:
                case CommandState2.SelectFourthElement:
                case CommandState2.SelectFifthElement:
                case CommandState2.SelectProfile:
                case CommandState2.SelectAlignment:
                case CommandState2.EditParameters:
                case CommandState2.SelectConnectors:
                    {
                        // The change flag is cleared before building, so if the user does nothing,
                        // a second Rebuild does nothing.
                        if (this.hasChanges && !this.isLocked)
                        {
                            this.hasChanges = false;
                            this.returnState = CommandState2.SelectPath;
                            this.state = CommandState2.Building;
                            this.propertiesWindow.SetSelectionEnabled(true);
                            this.RefreshAutomenu();
                            // Lets the UI show the Building state and the new automenu before the
                            // possibly long build begins.
                            Application.DoEvents();

                            this.decorationManager.RemoveAllDecorations();
                            this.builder.ResetGroups();

                            // Any open change is cancelled and a new one opened, so the preview is
                            // built in its own change and can be rolled back.
                            if (this.document.IsChanging())
                            {
                                this.document.CancelChanges();
                            }

                            this.BeginEdit();

                            // The flag is raised only around BuildFragments, so Cancel can tell it
                            // is interrupting a build.
                            this.isBuilding = true;
                            this.builtFragments.Clear();
                            this.builtFragments.AddRange(this.builder.BuildFragments(this.document, false));
                            this.builder.ReleaseFragments();
                            this.isBuilding = false;

                            // A cancel during the build rolls the preview back, keeps hasChanges
                            // so the user can rebuild, and opens a fresh change.
                            if (this.builder.ProcessEvents && this.builder.SkipRefresh)
                            {
                                this.hasChanges = true;
                                this.builder.SkipRefresh = false;
                                this.document.CancelChanges();
                                this.BeginEdit();
                            }
                            else
                            {
                                this.builder.IsRebuilt = true;
                                this.hasChanges = false;
                            }
                            this.propertiesWindow.SetSelectionEnabled(false);
                            this.state = this.returnState;
                            this.RefreshAutomenu();
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Starts connector picking. It always returns to SelectPath afterwards, and sends the
        /// marks again so the earlier picks stay visible.
        /// </summary>
        private void StartConnectorSelection()
        {
            this.document.Selection.DeselectAll();
            this.returnState = CommandState2.SelectPath;
            this.state = CommandState2.SelectConnectors;
            this.RefreshAutomenu();
            markManager.Add(markedObjects);
        }
        /// <summary>
        /// Commits the session. With changes, it builds the final fragments first; a cancel during
        /// that build rolls back and keeps the session open. It then commits the document change,
        /// resets the builder and marks, and opens a new change for the next round.
        /// </summary>
        private void Apply()
        {
            this.decorationManager.RemoveAllDecorations();

            if (this.hasChanges)
            {
                this.builder.ResetGroups();

                if (this.document.IsChanging())
                {
                    this.document.CancelChanges();
                }

                this.BeginEdit();
                this.propertiesWindow.SetSelectionEnabled(true);
                this.state = CommandState2.Building;
                this.isBuilding = true;
                this.builtFragments.Clear();
                this.builtFragments.AddRange(this.builder.BuildFragments(this.document, true));
                this.isBuilding = false;

                // Cancelled final build: the change is rolled back, a new one is opened, and the
                // state goes back to returnState, with nothing committed.
                if (this.builder.ProcessEvents && this.builder.SkipRefresh)
                {
                    this.hasChanges = true;
                    this.builder.SkipRefresh = false;
                    this.document.CancelChanges();
                    state = returnState;
                    this.BeginEdit();
                    this.RefreshAutomenu();
                    return;
                }
            }

            this.builder.ReleaseFragments();
            // Asks the user before applying the assembly save mode; the dialog opens on every
            // Apply.
            this.builder.ApplyAssemblySaveMode(this.IsAssemblySaveRequested());
            DocumentHelper.UpdateDocument(this.document);
            this.document.FileLinks.RefreshNonActual();
            // The change opened by BeginEdit is committed here; everything before this still
            // belongs to it.
            this.document.EndChanges();

            if (this.builder.FragmentTotal > 0)
            {
                this.builder.CountBendItemsCached();
            }
            // After commit, the builder, the built list and the marks are emptied, so the next
            // round starts from nothing.
            this.builtFragments.Clear();
            this.builder.ResetGroups();
            this.builder.ClearAll();
            this.builder.ClearObjects();

            markedObjects.Clear();
            markManager.Add(markedObjects);

            this.builder.IsRebuilt = false;
            this.propertiesWindow.SetSelectionEnabled(false);
            this.propertiesWindow.ResetSelection();
            this.state = CommandState2.SelectPath;
            // Opens a new change at once, so later edits are again inside a change that can be
            // cancelled.
            this.BeginEdit();

            this.hasChanges = false;
            this.RefreshAutomenu();
        }

        private void SetupPropertiesWindow()
        {
            CreatePropertiesWindow();
            AttachPropertiesWindow();
        }

        private void AttachPropertiesWindow()
        {
            PropertiesWindow = propertiesWindow;
        }
        /// <summary>
        /// Creates the properties window around the builder and wires its events to this command's
        /// handlers. The event names and handler names do not line up one to one; for example, the
        /// objects-picked event goes to OnObjectsRemoved, so the wiring here decides what each
        /// handler reacts to.
        /// </summary>
        private void CreatePropertiesWindow()
        {
            propertiesWindow = new ObjectPropertiesWindow(builder);
            // The renamed event starts prototype picking, and the two pick-list events go to
            // OnObjectsRemoved and OnObjectsSelected.
            propertiesWindow.AddRenamed(new EventHandler(OnPrototypeRequested));
            propertiesWindow.AddObjectsPicked(new global::e.PanelEvents.ObjectsPickedHandler(OnObjectsRemoved));
            propertiesWindow.AddObjectsCleared(new global::e.PanelEvents.ObjectsClearedHandler(OnObjectsSelected));

            propertiesWindow.AddItemActivated(new EventHandler(OnParametersChanged));

            propertiesWindow.AddItemAdded(new EventHandler<global::a.ItemEventArgs>(OnItemsDeselected));
            propertiesWindow.AddItemActivated(new EventHandler<global::A.EditArgs>(OnEditRequested));
            propertiesWindow.AddItemAdded(new EventHandler(OnItemAdded));

            propertiesWindow.AddItemActivated(new EventHandler<global::a.ItemEventArgs>(OnItemActivated));

            propertiesWindow.AddClearing(new EventHandler(this.OnFirstElementRequested));
            propertiesWindow.AddOpened(new EventHandler(this.OnSecondElementRequested));
            propertiesWindow.AddSaved(new EventHandler(this.OnThirdElementRequested));
            propertiesWindow.AddExported(new EventHandler(this.OnFourthElementRequested));
            propertiesWindow.AddImported(new EventHandler(this.OnFifthElementRequested));
            propertiesWindow.AddPrinted(new EventHandler(this.OnProfileRequested));
            propertiesWindow.AddUndone(new EventHandler(OnOpenCommand));
            propertiesWindow.AddRedone(new EventHandler(this.OnOpenActiveCommand));
            propertiesWindow.AddClosed(new EventHandler(this.OnClosed));
        }

        /// <summary>
        /// These three handlers are wired but do nothing.
        /// </summary>
        private void OnEditRequested(object g, global::A.EditArgs q)
        {
        }

        private void OnItemAdded(object g, EventArgs q)
        {
        }

        private void OnItemActivated(object g, global::a.ItemEventArgs q)
        {
        }

        /// <summary>
        /// Removes the marks of the objects carried by the event arguments and returns to path
        /// picking. The arguments are cast to ObjectList, so other argument types would throw here.
        /// </summary>
        private void OnItemsDeselected(object g, global::a.ItemEventArgs q)
        {
            ModelObject[] array = ((global::A.ObjectList)q).GetObjects();

            for (int index = 0; index < array.Length; index++)
            {
                // Each call removes every entry for that object, whatever its style.
                markedObjects.RemoveAll(x => x.Key == array[index]);
            }
            markManager.Add(markedObjects);
            state = CommandState2.SelectPath;
            this.RefreshAutomenu();
        }

        /// <summary>
        /// Cancels any open change before handing over to the shared command. Setting the exit code
        /// keeps Cleanup and OnExit from disposing the UI that the next command reuses.
        /// </summary>
        private void OnOpenCommand(object g, EventArgs q)
        {
            if (document.IsChanging())
            {
                document.CancelChanges();
            }

            this.exitCode = ExitCode.OpenCommand;
            this.GetCustomCommand().GoToNextState(RailingCommands.instance.Command);
        }
        private void OnOpenActiveCommand(object g, EventArgs q)
        {
            if (document.IsChanging())
            {
                document.CancelChanges();
            }

            this.exitCode = ExitCode.OpenActiveCommand;
            this.GetCustomCommand().GoToNextState(RailingCommands.instance.ActiveCommand);
        }
        private void OnClosed(object g, EventArgs q)
        {
        }
        /// <summary>
        /// Moves the "selected" highlight to the given objects. All current SelectedMarkStyle
        /// entries go back to PathMarkStyle, then each given object becomes SelectedMarkStyle if it
        /// was unmarked or marked as a path. Fragment marks are left as they are.
        /// </summary>
        private void OnObjectsSelected(object g, List<ModelObject> q)
        {
            // FindAll returns a separate list, so removing and adding entries in the loop does not
            // disturb the iteration.
            foreach (var item in markedObjects.FindAll(x => x.Value == SelectedMarkStyle))
            {
                var itemn = new KeyValuePair<Object3D, MarkManager.Style>(item.Key, PathMarkStyle);
                markedObjects.Remove(item);
                markedObjects.Add(itemn);
            }
            foreach (var item1 in q)
            {
                int ind = markedObjects.FindIndex(x => x.Key == item1);

                if (ind < 0)
                {
                    markedObjects.Add(new KeyValuePair<Object3D, MarkManager.Style>(item1 as Object3D, SelectedMarkStyle));
                    continue;
                }
                if (markedObjects[ind].Value == PathMarkStyle)
                {
                    markedObjects.Remove(markedObjects[ind]);
                    markedObjects.Add(new KeyValuePair<Object3D, MarkManager.Style>(item1 as Object3D, SelectedMarkStyle));
                }
            }
            markManager.Add(markedObjects);
            this.RefreshAutomenu();
        }
        /// <summary>
        /// Removes each object's path from the builder and its first mark, cancels any open change,
        /// and marks the session as changed so a rebuild is needed.
        /// </summary>
        private void OnObjectsRemoved(object g, List<ModelObject> q)
        {
            foreach (var item in q)
            {
                builder.RemovePathOf(item);
                int ind = markedObjects.FindIndex(x => x.Key == item);
                if (ind >= 0)
                {
                    markedObjects.Remove(markedObjects[ind]);
                }
            }

            markManager.Add(markedObjects);

            if (document.IsChanging())
            {
                document.CancelChanges();
            }
            state = CommandState2.SelectPath;
            hasChanges = true;
            RefreshAutomenu();
        }

        /// <summary>
        /// This handler and the six below follow one pattern. They keep the current return state if
        /// already inside a prompt, otherwise reset it to SelectPath, then switch to their own
        /// picking state.
        /// </summary>
        private void OnFirstElementRequested(object g, EventArgs q)
        {
            bool contains = PromptStateList.PromptStates.Contains(this.state);

            if (!contains)
            {
                this.returnState = CommandState2.SelectPath;
            }
            this.state = CommandState2.SelectFirstElement;
            this.RefreshAutomenu();
        }

        private void OnSecondElementRequested(object g, EventArgs q)
        {
            bool contains = PromptStateList.PromptStates.Contains(this.state);

            if (!contains)
            {
                this.returnState = CommandState2.SelectPath;
            }
            this.state = CommandState2.SelectSecondElement;
            this.RefreshAutomenu();
        }

        private void OnThirdElementRequested(object g, EventArgs q)
        {
            bool contains = PromptStateList.PromptStates.Contains(this.state);

            if (!contains)
            {
                this.returnState = CommandState2.SelectPath;
            }
            this.state = CommandState2.SelectThirdElement;
            this.RefreshAutomenu();
        }

        private void OnFourthElementRequested(object g, EventArgs q)
        {
            bool contains = PromptStateList.PromptStates.Contains(this.state);

            if (!contains)
            {
                this.returnState = CommandState2.SelectPath;
            }
            this.state = CommandState2.SelectFourthElement;
            this.RefreshAutomenu();
        }

        private void OnFifthElementRequested(object g, EventArgs q)
        {
            bool contains = PromptStateList.PromptStates.Contains(this.state);

            if (!contains)
            {
                this.returnState = CommandState2.SelectPath;
            }
            this.state = CommandState2.SelectFifthElement;
            this.RefreshAutomenu();
        }

        private void OnProfileRequested(object g, EventArgs q)
        {
            bool contains = PromptStateList.PromptStates.Contains(this.state);

            if (!contains)
            {
                this.returnState = CommandState2.SelectPath;
            }
            this.state = CommandState2.SelectProfile;
            this.RefreshAutomenu();
        }

        private void OnPrototypeRequested(object g, EventArgs q)
        {
            bool contains = PromptStateList.PromptStates.Contains(this.state);

            if (!contains)
            {
                this.returnState = CommandState2.SelectPath;
            }
            this.state = CommandState2.SelectPrototype;
            this.RefreshAutomenu();
        }

        /// <summary>
        /// Any parameter edit in the properties window counts as a change that enables Rebuild and
        /// Apply.
        /// </summary>
        private void OnParametersChanged(object g, EventArgs q)
        {
            this.hasChanges = true;
            this.RefreshAutomenu();
        }

        /// <summary>
        /// Releases the properties window and the commands shared through RailingCommands.instance.
        /// It runs from Cleanup only when the session exits with Close.
        /// </summary>
        internal virtual void DisposeUi()
        {
            if (this.propertiesWindow != null)
            {
                this.propertiesWindow.ClearCurrent();
                this.propertiesWindow.Dispose();
                this.propertiesWindow = null;
            }

            // The base PropertiesWindow property was set to the same window in
            // AttachPropertiesWindow, so both references are cleared here.
            if (PropertiesWindow != null)
            {
                PropertiesWindow.Dispose();
                PropertiesWindow = null;
            }

            RailingCommands.instance.PendingCommand = null;

            if (RailingCommands.instance.Command != null)
            {
                RailingCommands.instance.Command.ReleaseResources();
                RailingCommands.instance.Command = null;
            }

            if (RailingCommands.instance.ActiveCommand != null)
            {
                RailingCommands.instance.ActiveCommand.ReleaseResources();
                RailingCommands.instance.ActiveCommand = null;
            }
        }


        /// <summary>
        /// Opens an edit change only if none is open, so a second call while a change is open does
        /// nothing.
        /// </summary>
        internal void BeginEdit()
        {
            if (document.IsChanging())
            {
                return;
            }
            document.BeginChanges(BendConstants.EditChanges);
        }

        private bool ConfirmAssemblySave()
        {
            return DocumentHelper.Confirm(StringTable.GetString359(), StringTable.GetString360(), false);
        }

        /// <summary>
        /// Cleanup always runs, but the base exit only runs for a plain close, not when the session
        /// is handing over to another command.
        /// </summary>
        public override void OnExit(ExitEventArgs g)
        {
            this.Cleanup();

            if (exitCode != ExitCode.Close)
            {
                return;
            }
            base.OnExit(g);
        }

        /// <summary>
        /// Clears marks, decorations and selection, and releases the UI lock. The open change is
        /// cancelled and the UI disposed only on a plain close; for the open-command exits both
        /// stay for the next command.
        /// </summary>
        private void Cleanup()
        {
            markedObjects.Clear();
            markManager.Remove();
            decorationManager.RemoveAllDecorations();
            document.Selection.DeselectAll();

            if (uiLock != null)
            {
                uiLock.Dispose();
                uiLock = null;
            }

            if (document.IsChanging() && exitCode == ExitCode.Close)
            {
                document.CancelChanges();
            }
            if (exitCode == ExitCode.Close)
            {
                DisposeUi();
            }

            // The status bar is unlocked and its prompt replaced on every exit path.
            Application.ActiveMainWindow.StatusBar.UnlockProgress();
            Application.ActiveMainWindow.StatusBar.Prompt = StringTable.GetString0();
        }

    }
}
