/*
 * Runs an interactive contour command in two picking steps. First a planar frame is picked: a
 * profile, a path or a loop. Then a direction is picked, either an edge or two nodes. Panel values
 * and two on-screen handles tune the preview, and confirming writes the result into the model. Two
 * fields hold the command's state. `_mode` is a `Phase` step, and `_state` is a `ResultCode` that
 * SetMode uses to choose among the selection filters registered in StartSelectFrameProfileMode.
 * After most events the code rebuilds the automenu, the selection mode and the status prompt from
 * these two fields. A `ContourEditor`, held in `_fillingBeam`, is built on the first frame pick
 * and reused for later picks. UpdateDecorations recalculates it and redraws its decorations, and
 * confirming it drops the editor so the next frame starts a new one.
 */
namespace App.Codes
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using a;
    using c;
    using D;
    using E;
    using G;
    using I;
    using i;
    using j;
    using K;
    using Localization;
    using M;
    using m;
    using N;
    using TFlex;
    using TFlex.Command;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;
    using TFlex.Model.Model3D.Visual;
    using TFlex.Model.Model3D.Visual.Manipulators;

    /// <summary>
    /// The `_mode` and `_state` pair drives the class. Step0 goes with the frame states 506, 502
    /// and 505. Step2 goes with the direction states 508, 509 and 510. Step3 goes with operation
    /// picking, 522. Step4 means ready to confirm. Handlers change the pair, then call SetMode and
    /// CreateAutomenu so the view follows.
    /// </summary>
    internal class ContourEditCommand : CommandBase2
    {
        /// <summary>
        /// OnKeyPressed runs its switch only for events whose State equals this value. Any other
        /// state skips the switch but still reaches the refresh block at the end of that method.
        /// </summary>
        private const KeyEventArgs.KeyState KeyDownState = (KeyEventArgs.KeyState)2;

        /// <summary>
        /// Each letter code below is given to one automenu button in CreateAutomenu, and
        /// OnKeyPressed switches on the same codes. A button press and a key press therefore take
        /// the same path.
        /// </summary>
        private const KeyCode FirstNodeKey = (KeyCode)'A';
        private const KeyCode SecondNodeKey = (KeyCode)'E';
        private const KeyCode PathKey = (KeyCode)'F';
        private const KeyCode DirectedModeKey = (KeyCode)'H';
        private const KeyCode EdgeKey = (KeyCode)'K';
        private const KeyCode ProfileKey = (KeyCode)'P';
        private const KeyCode LoopKey = (KeyCode)'S';
        private const KeyCode TypeKey = (KeyCode)'T';
        private const KeyCode DefaultModeKey = (KeyCode)'V';
        /// <summary>
        /// Help, confirm, cancel and exit have no automenu button of their own except through the
        /// default buttons. Cancel and exit share one branch in OnKeyPressed.
        /// </summary>
        private const KeyCode HelpKey = (KeyCode)1009;
        private const KeyCode ConfirmKey = (KeyCode)1014;
        private const KeyCode CancelKey = (KeyCode)1021;
        private const KeyCode ExitKey = (KeyCode)10001;

        /// <summary>
        /// Checked marks the button of the current picking step. Disabled greys out a button that
        /// cannot act yet, such as the direction buttons before a frame exists.
        /// </summary>
        private const Button.Style DefaultStyle = (Button.Style)0;
        private const Button.Style DisabledStyle = (Button.Style)1;
        private const Button.Style CheckedStyle = (Button.Style)2;

        /// <summary>
        /// These kinds are used for the confirm and cancel default buttons. The confirm button gets
        /// the disabled style until the editor reports it is ready.
        /// </summary>
        private const DefaultButton.Kind ConfirmButtonKind = (DefaultButton.Kind)0;
        private const DefaultButton.Kind CancelButtonKind = (DefaultButton.Kind)2;

        /// <summary>
        /// These are the object types passed to the selection filters in
        /// StartSelectFrameProfileMode. The edge type serves both filter 503 and filter 510, and
        /// the node type serves both 508 and 509.
        /// </summary>
        private const ObjectType PathObjectType = (ObjectType)70;
        private const ObjectType EdgeObjectType = (ObjectType)24;
        private const ObjectType FaceObjectType = (ObjectType)27;
        private const ObjectType LoopObjectType = (ObjectType)22;
        private const ObjectType ProfileObjectType = (ObjectType)28;
        private const ObjectType NodeObjectType = (ObjectType)107;

        /// <summary>
        /// The recalculation type is used for editor failures reported through
        /// ErrorMessageResource, with no object attached. The selection type is used by ShowError,
        /// which attaches the picked object.
        /// </summary>
        private const DiagnosticsMessageType RecalculationMessageType = (DiagnosticsMessageType)0;
        private const DiagnosticsMessageType SelectionMessageType = (DiagnosticsMessageType)2;

        /// <summary>
        /// Current step. The status prompt, the checked buttons and the cursor handling in
        /// OnCursorMoved all branch on it. Step4 has no cursor handling, so picks are ignored until
        /// a key or panel change moves the command elsewhere.
        /// </summary>
        private Phase _mode;
        /// <summary>
        /// Holds the step that was active before SelectOperationHandler switched to Step3. It is
        /// read back by OnObjectCommitted and by cancel while in Step3.
        /// </summary>
        private Phase _lastFrameState;
        /// <summary>
        /// This translation handle lies along the frame plane normal, and dragging it sets the
        /// step. It is made by CreateManipulators and released by DestroyManipulators.
        /// </summary>
        private TranslationManipulator _stepDirectionManipulator;
        /// <summary>
        /// This rotation handle turns about the editor's height direction through its centre point,
        /// and turning it sets the angle. It is made only once the editor is ready.
        /// </summary>
        private RotationManipulator _depthDirectionManipulator;
        /// <summary>
        /// Null until a frame is picked and set back to null after confirm. Most handlers return
        /// early while it is null, so panel changes made before a frame exists do not reach any
        /// editor.
        /// </summary>
        private ContourEditor _fillingBeam;
        /// <summary>
        /// Created once in OnInitialize and shared by the properties panel and each editor built
        /// later. It must exist before CreateWindow runs.
        /// </summary>
        private DocumentContext _resources;
        /// <summary>
        /// Disposed and set to null in ExitCommand. Only OnObjectCommitted checks it for null, and
        /// the other users expect it to be present.
        /// </summary>
        private PropertiesPanel _propertiesWindow;
        private Path3D _path;
        private ModelEdge _edge;
        private TopolReference _edgeReference;
        /// <summary>
        /// Guards against re-entry. If the editor's Recalculate runs the after-recalculate action,
        /// that action calls UpdateDecorations again, and this flag turns the nested call into a
        /// no-op.
        /// </summary>
        private bool _isUpdatingDecorations;
        /// <summary>
        /// Holds the `_state` saved when operation picking starts, which OnObjectCommitted
        /// restores.
        /// </summary>
        private ResultCode _lastFrameUIState;
        /// <summary>
        /// Starts in the profile state, so the command opens with profile picking. GetState in
        /// OnInitialize accepts only the three frame states.
        /// </summary>
        private ResultCode _state = ResultCode.Code506;
        /// <summary>
        /// Starts true. The type key flips it and ElementTypeChangedHandler sets it. It chooses the
        /// Type on or Type off icon and is passed to the editor and the panel grid.
        /// </summary>
        private bool _isTogglingType = true;
        /// <summary>
        /// AngleChangedHandler and CreateManipulator both check this flag. It is readonly and
        /// initialised to true, so in this class angle input and the rotation handle are active.
        /// </summary>
        private readonly bool _rotationEnabled = true;

        /// <summary>
        /// Passes its arguments straight to the base command. All setup happens in OnInitialize.
        /// </summary>
        public ContourEditCommand(App.Commands.MainPlugin model, Guid commandId, Bootstrap.IResolver generalResources)
            : base(model, commandId, generalResources)
        {
        }

        /// <inheritdoc />
        public override string GetName() => LocalizedStrings.GetString13();

        /// <inheritdoc />
        /// <remarks>
        /// Запуск команды
        /// </remarks>
        /// <param name="e"></param>
        public override void OnInitialize(InitializeEventArgs e)
        {
            // The base runs first so GetWorkingModel and Command are available to the calls below.
            base.OnInitialize(e);

            // The panel built in CreateWindow takes this context, so it has to be created first.
            _resources = new DocumentContext();

            // The selection filters are registered before SetMode chooses one of them by id.
            StartSelectFrameProfileMode();
            UpdateStatusBar();
            // The window has to exist before CreateAutomenu, which calls
            // `_propertiesWindow.ApplyUnit` whenever the mode is not Step3.
            CreateWindow();
            CreateAutomenu();
            // Activates the filter whose id matches the starting state, which is profile picking.
            SetMode((int)_state);
            // This line throws if _state is anything other than 506, 502 or 505 at this point.
            _propertiesWindow.AddLayoutItem(GetState(_state));
            // The grid visibility and the direction kind start from the command's own defaults, so
            // the panel matches `_isTogglingType` before any key press.
            _propertiesWindow.SetGridVisible(_isTogglingType);
            _propertiesWindow.SetDimension(DirectionKinds.DimensionArgs.Default);
            // A profile that is already selected is taken as the frame, once the panel it is shown
            // in stands and the frame state is laid out.
            CheckSelection();
        }

        /// <summary>
        /// Maps a frame-picking state to the panel layout that shows it. PickModeChangedHandler
        /// maps back the other way. Direction and operation states have no layout, so they throw
        /// here.
        /// </summary>
        private LayoutItem GetState(ResultCode state)
        {
            switch (state)
            {
                case ResultCode.Code506:
                    return LayoutItem.Profile;
                case ResultCode.Code502:
                    return LayoutItem.Path;
                case ResultCode.Code505:
                    return LayoutItem.Loop;
                default:
                    throw new ArgumentOutOfRangeException(nameof(state));
            }
        }

        /// <summary>
        /// Handles a profile that was already selected. ProfileSelected builds or updates the
        /// editor and moves to edge picking. ApplyParameters then pushes the current panel values
        /// into it, and the automenu, prompt and handles are rebuilt to suit the new state.
        /// </summary>
        private void SelectProfile(ModelObject sender, Profile profile)
        {
            ProfileSelected(sender, profile);
            ApplyParameters();
            CreateAutomenu();
            UpdateStatusBar();
            CreateManipulator();
            SetMode((int)_state);
        }

        /// <summary>
        /// Only the first selected object is examined. If it is not a Profile, nothing happens and
        /// the command stays in profile picking.
        /// </summary>
        private void CheckSelection()
        {
            // Выбор объекта до вызова команды 
            if (GetWorkingModel().Selection.GetSize() > 0)
            {
                // Проверка профиля
                if (GetWorkingModel().Selection.GetAt(0) is Profile profile)
                {
                    // The profile also serves as the sender, so the panel shows it and any contour
                    // error points at it.
                    SelectProfile(profile, profile);
                }
            }
        }

        /// <summary>
        /// The prompt is replaced between UnlockProgress and LockProgress. Mode and state pairs not
        /// listed here, such as Step3 or Step2 with a frame state, leave the previous prompt in
        /// place.
        /// </summary>
        private void UpdateStatusBar()
        {
            TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
            if (_mode == Phase.Step4)
            {
                // Step4 is reached after an edge or both nodes are picked, so only confirmation is
                // left to do.
                TFlex.Application.ActiveMainWindow.StatusBar.Prompt = PromptTexts.ConfirmPrompt();
            }
            else if (_mode == Phase.Step0)
            {
                switch (_state)
                {
                    case ResultCode.Code502:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt = PromptTexts.SelectPathPrompt();
                        break;
                    case ResultCode.Code505:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt = PromptTexts.SelectLoopPrompt();
                        break;
                    case ResultCode.Code506:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt = PromptTexts.SelectProfilePrompt();
                        break;
                }
            }
            else if (_mode == Phase.Step2)
            {
                switch (_state)
                {
                    case ResultCode.Code508:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt = PromptTexts.SelectFirstNodePrompt();
                        break;
                    case ResultCode.Code509:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt = PromptTexts.SelectSecondNodePrompt();
                        break;
                    case ResultCode.Code510:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt = PromptTexts.SelectEdgePrompt();
                        break;
                }
            }
            TFlex.Application.ActiveMainWindow.StatusBar.LockProgress();
        }

        /// <summary>
        /// Rebuilds the automenu from scratch on each call, from `_mode`, `_state`, `_fillingBeam`
        /// and `_isTogglingType`. For example, with `_state` 510 in Step2 and an editor present,
        /// the Edge button is checked, the node buttons are plain and confirm depends on IsReady.
        /// </summary>
        private void CreateAutomenu()
        {
            List<Button> buttons = new List<Button>();
            // A frame button shows as checked only when its state matches and the command is in
            // Step0. After a frame is picked, `_state` moves to 510, so none of the three is
            // checked.
            Button.Style btnProfile = _state == ResultCode.Code506 && _mode == Phase.Step0 ? CheckedStyle : DefaultStyle;
            Button.Style btnPath = _state == ResultCode.Code502 && _mode == Phase.Step0 ? CheckedStyle : DefaultStyle;
            Button.Style btnLoop = _state == ResultCode.Code505 && _mode == Phase.Step0 ? CheckedStyle : DefaultStyle;

            Button.Style btnFirstNode = _state == ResultCode.Code508 && _mode == Phase.Step2 ? CheckedStyle : DefaultStyle;
            Button.Style btnSecondNode = _state == ResultCode.Code509 && _mode == Phase.Step2 ? CheckedStyle : DefaultStyle;
            Button.Style btnEdge = _state == ResultCode.Code510 && _mode == Phase.Step2 ? CheckedStyle : DefaultStyle;

            Button.Style confirmStyle = DisabledStyle;

            // Without an editor there is no frame to set a direction on, so all three direction
            // buttons are disabled.
            if (_fillingBeam == null)
            {
                btnFirstNode = DisabledStyle;
                btnSecondNode = DisabledStyle;
                btnEdge = DisabledStyle;
            }

            // Confirm is enabled only when the editor exists and reports that it is ready.
            // Otherwise it keeps the disabled style.
            if (_fillingBeam != null && _fillingBeam.IsReady())
            {
                confirmStyle = DefaultStyle;
            }

            DefaultButton DConfirm = new DefaultButton(ConfirmButtonKind, confirmStyle);

            CustomButton BTProfile = new CustomButton(ProfileIconId, ProfileKey, CommandIcons.ProfileHint(), btnProfile), BTPath = new CustomButton(PathIconId, PathKey, CommandIcons.PathHint(), btnPath), BTLoop = new CustomButton(LoopIconId, LoopKey, CommandIcons.LoopHint(), btnLoop);

            SeparatorButton separatorInputFrame = new SeparatorButton();
            // Stays 0 for any non-frame state, so during direction or operation picking the group
            // shows its first option, Profile.
            int groupButtonIndex = 0;

            if (_state == ResultCode.Code506)
            {
                groupButtonIndex = 0;
            }
            else if (_state == ResultCode.Code502)
            {
                groupButtonIndex = 1;
            }
            else if (_state == ResultCode.Code505)
            {
                groupButtonIndex = 2;
            }

            // The group holds the three frame buttons in the same order as the index chosen above.
            GroupButton changeSideControl = new GroupButton(LocalizedStrings.GetString14(), new Button[] { BTProfile, BTPath, BTLoop }, groupButtonIndex);

            CustomButton SwitchEdge = new CustomButton(EdgeIconId, EdgeKey, CommandIcons.EdgeHint(), btnEdge), SwitchFirstNode = new CustomButton(FirstNodeIconId, FirstNodeKey, CommandIcons.FirstNodeHint(), btnFirstNode), SwitchSecondNode = new CustomButton(SecondNodeIconId, SecondNodeKey, CommandIcons.SecondNodeHint(), btnSecondNode);

            DefaultButton DCancel = new DefaultButton(CancelButtonKind, DefaultStyle);

            SeparatorButton separatorSetParameters = new SeparatorButton();

            // During operation picking (Step3) only the cancel button is added, and cancel there
            // returns to the saved step instead of exiting.
            if (_mode != Phase.Step3)
            {
                buttons.Add(DConfirm);
                buttons.Add(changeSideControl);
                buttons.Add(separatorInputFrame);
                buttons.Add(SwitchEdge);
                buttons.Add(SwitchFirstNode);
                buttons.Add(SwitchSecondNode);
                // Without an editor the mode is taken as Default, which decides which toggle
                // button follows.
                ContourEditor.ContourMode sideIndex = ContourEditor.ContourMode.Default;
                if (_fillingBeam != null)
                {
                    sideIndex = _fillingBeam.GetFrameFillingTypeValue();
                }
                buttons.Add(separatorSetParameters);
                // The toggle shows the mode the user can switch to: a Directed editor gets the
                // Default button, and any other mode gets the Directed button. The panel is told
                // the current mode in both cases.
                if (sideIndex == ContourEditor.ContourMode.Directed)
                {
                    CustomButton swDefault = new CustomButton(DefaultModeIconId, DefaultModeKey, CommandIcons.DefaultModeHint(), DefaultStyle);
                    buttons.Add(swDefault);
                    _propertiesWindow.ApplyUnit(sideIndex, true);
                }
                else
                {
                    CustomButton swDirected = new CustomButton(DirectedModeIconId, DirectedModeKey, CommandIcons.DirectedModeHint(), DefaultStyle);
                    buttons.Add(swDirected);
                    _propertiesWindow.ApplyUnit(sideIndex, true);
                }
                // The icon and hint follow the current flag. Both variants use the same key, so
                // one key toggles the flag.
                if (_isTogglingType)
                {
                    CustomButton TypeButton = new CustomButton(TypeOnIconId, TypeKey, CommandIcons.TypeOnHint(), DefaultStyle);
                    buttons.Add(TypeButton);
                }
                else
                {
                    CustomButton TypeButton = new CustomButton(TypeOffIconId, TypeKey, CommandIcons.TypeOffHint(), DefaultStyle);
                    buttons.Add(TypeButton);
                }
            }

            buttons.Add(DCancel);

            // Assigning a new Automenu replaces the old one, so buttons from the previous step do
            // not stay behind.
            Command.Automenu = new Automenu(buttons.ToArray());
        }

        /// <summary>
        /// Subscribes each panel event to a handler of this class; the argument type selects the
        /// handler. Assigning PropertiesWindow hands the panel to the base command for display.
        /// </summary>
        private void CreateWindow()
        {
            _propertiesWindow = new PropertiesPanel(generalResources, _resources);
            _propertiesWindow.AddActivated(new EventHandler<GeometryChangedArgs>(GeometryChangedHandler));
            _propertiesWindow.AddActivated(new EventHandler<PickModeArgs>(PickModeChangedHandler));
            _propertiesWindow.AddActivated(new EventHandler<ModelArgs>(SelectionTypeChangedHandler));
            _propertiesWindow.AddActivated(new EventHandler<ContextHolder>(ElementTypeChangedHandler));
            _propertiesWindow.AddActivated(new EventHandler<bool>(BorderChangedHandler));
            _propertiesWindow.AddActivated(new EventHandler<double>(OffsetChangedHandler));
            _propertiesWindow.AddHeightChanged(new EventHandler<double>(AngleChangedHandler));
            _propertiesWindow.AddScaleChanged(new EventHandler<double>(StepChangedHandler));
            _propertiesWindow.AddActivated(new EventHandler<ServiceHolder>(FrameFillingTypeChangedHandler));
            _propertiesWindow.AddActivated(new EventHandler<DirectionKinds.DimensionArgs>(DimensionChangedHandler));
            _propertiesWindow.AddActivated(new EventHandler<SourceArgs>(SourceChangedHandler));
            _propertiesWindow.AddActivated(new EventHandler<ModelChangeArgs>(ModelChangedHandler));
            _propertiesWindow.AddActivated(new EventHandler(SelectOperationHandler));
            PropertiesWindow = _propertiesWindow;
        }

        /// <summary>
        /// Enters operation picking from the panel. The current state and step are saved so that
        /// OnObjectCommitted can return to them after an operation is committed. The state is
        /// switched to 522, whose selection filter is registered separately in
        /// StartSelectFrameProfileMode.
        /// </summary>
        private void SelectOperationHandler(object sender, EventArgs e)
        {
            _lastFrameUIState = _state;
            _state = ResultCode.Code522;
            _lastFrameState = _mode;
            _mode = Phase.Step3;
            SetMode((int)_state);
            CreateAutomenu();
        }

        /// <summary>
        /// The offset goes to the editor unscaled, unlike the step, which is multiplied by the
        /// working unit.
        /// </summary>
        private void OffsetChangedHandler(object sender, double value)
        {
            if (_fillingBeam == null)
                return;
            _fillingBeam.SetOffset(value);
            UpdateDecorations();
        }

        /// <summary>
        /// Panel step values are in display units and the editor takes model units. With a working
        /// unit of 0.001, a panel value of 5 becomes 0.005. The translation handle is reset to the
        /// unscaled value so that it matches the panel.
        /// </summary>
        private void StepChangedHandler(object sender, double value)
        {
            if (_fillingBeam == null)
                return;
            _fillingBeam.SetStep(value * UnitScale.GetWorkingUnit(GetWorkingModel()));
            if (_stepDirectionManipulator != null)
                _stepDirectionManipulator.ResetOffset(value);
            UpdateDecorations();
        }

        /// <summary>
        /// Ignored until a frame exists, and also whenever `_rotationEnabled` is false.
        /// </summary>
        private void AngleChangedHandler(object sender, double value)
        {
            if (_fillingBeam == null || !_rotationEnabled)
                return;
            _fillingBeam.SetAngle(value);
            UpdateDecorations();
        }

        /// <summary>
        /// Shows the rotation handle only for a ready editor. The handle is made once and then
        /// reused. Its axis is recomputed from the editor's centre point and height direction on
        /// each call, so it follows a frame that has moved. Its angle is reset to the panel's
        /// primary parameter.
        /// </summary>
        private void CreateManipulator()
        {
            if (_fillingBeam == null || !_fillingBeam.IsReady() || !_rotationEnabled)
                return;

            if (_depthDirectionManipulator == null)
            {
                _depthDirectionManipulator = new RotationManipulator();
                // The dynamic editor makes a drag raise ModificationEnqueued during the drag,
                // which feeds the angle back through the handler below.
                _depthDirectionManipulator.ModificationEnqueued += RotationManipulator_ModificationEnqueued;
                _depthDirectionManipulator.UseDynamicEditor = true;
            }

            _depthDirectionManipulator.Visible = true;
            _depthDirectionManipulator.SetAxis(new Axis(_fillingBeam.GetCenterPoint(),
                _fillingBeam.GetHeightDirection()));

            _depthDirectionManipulator.ResetAngle(_propertiesWindow.GetPrimaryParameter().Value);
        }

        /// <summary>
        /// A handle drag updates the panel, the editor and the angle input, then redraws. The
        /// pending angle is read before the editor is changed.
        /// </summary>
        private void RotationManipulator_ModificationEnqueued(object sender, ModificationEnqueuedEventArgs e)
        {
            // The panel's primary value and the editor both receive the pending angle. The width
            // field is then filled with the angle read back from the editor.
            _propertiesWindow.SetPrimaryParameter(_depthDirectionManipulator.GetPendingAngle());
            _fillingBeam.SetAngle(_depthDirectionManipulator.GetPendingAngle());
            _propertiesWindow.SetWidth(_fillingBeam.GetAngle());
            UpdateDecorations();
        }

        /// <summary>
        /// The translation handle is made once and reused. Each call puts its axis through the
        /// editor centre along the frame plane normal. Each call also resets its offset to 0, so a
        /// new drag measures from the handle's base. Unlike CreateManipulator, this does not wait
        /// for IsReady.
        /// </summary>
        private void CreateManipulators()
        {
            if (_fillingBeam == null)
                return;
            if (_stepDirectionManipulator == null)
            {
                _stepDirectionManipulator = new TranslationManipulator();
                _stepDirectionManipulator.OffsetEnqueued += StepDirectionOffsetEnqueued;
            }

            _stepDirectionManipulator.Color = Color.GreenYellow;
            _stepDirectionManipulator.SetAxis(
                new Axis(_fillingBeam.GetCenterPoint(), _fillingBeam.GetFillingPlane().Normal));
            _stepDirectionManipulator.UseDynamicEditor = true;
            _stepDirectionManipulator.ResetOffset(0);
        }

        /// <summary>
        /// A drag offset is in display units. It goes unscaled to the panel's secondary parameter
        /// and height fields, and scaled by the working unit to the editor's step. An offset of 2
        /// with a unit of 0.001 gives a step of 0.002.
        /// </summary>
        private void StepDirectionOffsetEnqueued(object sender, TranslationManipulator.OffsetEnqueuedEventArgs e)
        {
            if (_fillingBeam == null)
                return;
            _propertiesWindow.SetSecondaryParameter(e.Offset);
            _fillingBeam.SetStep(e.Offset * UnitScale.GetWorkingUnit(GetWorkingModel()));
            _propertiesWindow.SetHeight(e.Offset);
            UpdateDecorations();
        }

        /// <summary>
        /// Each handle is hidden before it is disposed and then set to null, so the next
        /// CreateManipulators or CreateManipulator call builds a fresh one.
        /// </summary>
        private void DestroyManipulators()
        {
            if (_stepDirectionManipulator != null)
            {
                _stepDirectionManipulator.Visible = false;
                _stepDirectionManipulator.Dispose();
                _stepDirectionManipulator = null;
            }

            if (_depthDirectionManipulator == null)
                return;
            _depthDirectionManipulator.Visible = false;
            _depthDirectionManipulator.Dispose();
            _depthDirectionManipulator = null;
        }

        /// <summary>
        /// Collects one edge list per body of the profile's laminar contour. A profile whose
        /// contour has an outer and an inner body gives two lists. The editor's plane comes from
        /// the first body's PlaneIfWire, which SelectingFilling checks for null before calling
        /// here.
        /// </summary>
        private void ProfileSelected(ModelObject sender, Profile profile)
        {
            List<List<BaseEdge>> allEdges = new List<List<BaseEdge>>();
            for (int j = 0; j < ((ModelBodies)profile.Geometry.LaminarContour).Length; j++)
            {
                List<BaseEdge> edges = new List<BaseEdge>();
                foreach (BaseEdge edge in ((BaseBody)((ModelBodies)profile.Geometry.LaminarContour)[j]).Edges)
                {
                    edges.Add(edge);
                }
                allEdges.Add(edges);
            }

            // An empty contour gives no lists. In that case only an error is shown and the mode
            // and state stay where they were.
            if (allEdges.Count > 0)
            {
                _propertiesWindow.ShowProfile(sender);
                // The first frame builds the editor in Default mode with the working unit as its
                // length scale. Later frames reuse the editor through ChangeFrameCoordinates and
                // keep its current filling mode.
                if (_fillingBeam == null)
                {
                    double length = UnitScale.GetWorkingUnit(GetWorkingModel());
                    _fillingBeam = new ContourEditor(_resources, allEdges,
                        new Plane(((BaseBody)((ModelBodies)profile.Geometry.LaminarContour)[0]).PlaneIfWire.Plane),
                        ContourEditor.ContourMode.Default, length);
                    _fillingBeam.SetElementType(AppServices.GetElementType(_propertiesWindow.GetModel()));
                }
                else
                {
                    _fillingBeam.ChangeFrameCoordinates(allEdges,
                        new Plane(((BaseBody)((ModelBodies)profile.Geometry.LaminarContour)[0]).PlaneIfWire.Plane),
                        _fillingBeam.GetFrameFillingTypeValue());
                }

                _fillingBeam.AddActionAfterRecalculate(AfterRecalculation);
                // If the panel is already set to edge direction, the editor is switched to
                // Directed to match it.
                if (_propertiesWindow.GetSelection() == TargetKinds.Selection.Edge)
                {
                    _fillingBeam.SetSideIndex(ContourEditor.ContourMode.Directed);
                }
                _fillingBeam.AddActionOnError(ErrorMessageResource);

                // Moves on to direction picking. The state starts at edge picking, and the panel's
                // direction kind is set to match.
                _mode = Phase.Step2;
                _state = ResultCode.Code510;
                _propertiesWindow.SetDimension(TargetKinds.Selection.Edge);
                CreateManipulators();
                CreateManipulator();
            }
            else
            {
                ShowError(MessageTexts.InvalidContour(), sender);
            }

            CreateAutomenu();
            SetMode((int)_mode);
        }

        /// <inheritdoc />
        public override void OnKeyPressed(KeyEventArgs e)
        {
            base.OnKeyPressed(e);
            bool mySwitch = false;
            // The switch below only changes state. The shared refresh after it applies the new
            // state to the editor and the view.
            if (e.State == KeyDownState)
            {
                switch (e.Code)
                {
                    // Both node keys move to direction picking with the panel in points mode. They
                    // differ only in which node the next pick fills.
                    case FirstNodeKey:
                        _mode = Phase.Step2;
                        _state = ResultCode.Code508;
                        _propertiesWindow.SetDimension(TargetKinds.Selection.Points);
                        break;
                    case SecondNodeKey:
                        _mode = Phase.Step2;
                        _state = ResultCode.Code509;
                        _propertiesWindow.SetDimension(TargetKinds.Selection.Points);
                        break;
                    // The three frame keys return to Step0 and switch the panel layout. The
                    // existing editor and its frame are kept until a new frame is picked.
                    case PathKey:
                        _mode = Phase.Step0;
                        _state = ResultCode.Code502;
                        _propertiesWindow.AddLayoutItem(LayoutItem.Path);
                        break;
                    case DirectedModeKey:
                        if (_fillingBeam != null)
                            _fillingBeam.SetSideIndex(ContourEditor.ContourMode.Directed);
                        break;
                    case EdgeKey:
                        _mode = Phase.Step2;
                        _state = ResultCode.Code510;
                        _propertiesWindow.SetDimension(TargetKinds.Selection.Edge);
                        break;
                    case ProfileKey:
                        _mode = Phase.Step0;
                        _state = ResultCode.Code506;
                        _propertiesWindow.AddLayoutItem(LayoutItem.Profile);
                        break;
                    case LoopKey:
                        _mode = Phase.Step0;
                        _state = ResultCode.Code505;
                        _propertiesWindow.AddLayoutItem(LayoutItem.Loop);
                        break;
                    case TypeKey:
                        _isTogglingType = !_isTogglingType;
                        _propertiesWindow.SetGridVisible(_isTogglingType);
                        break;
                    case DefaultModeKey:
                        if (_fillingBeam != null)
                            _fillingBeam.SetSideIndex(ContourEditor.ContourMode.Default);
                        break;
                    case HelpKey:
                        TFlex.Application.ShowHelp();
                        break;
                    // Confirm writes the editor's results inside one change block. Each result has
                    // its parents checked and is marked changed before EndChanges commits.
                    // Non-actual file links are then refreshed. With no editor, no change block is
                    // opened, but the reset below still runs.
                    case ConfirmKey:
                        if (_fillingBeam != null)
                        {
                            GetWorkingModel().BeginChanges(LocalizedStrings.GetString15());
                            var arr = _fillingBeam.GetResults(GetWorkingModel(), true);

                            if (arr != null)
                            {
                                for (int index = 0; index < arr.Length; index++)
                                {
                                    AppServices.CheckAndRemoveParents(arr[index]);
                                    arr[index].MarkChanged();
                                }
                            }
                            GetWorkingModel().EndChanges();
                            GetWorkingModel().FileLinks.RefreshNonActual();
                        }
                        DecorationManager.GetManager(GetWorkingModel()).RemoveAllDecorations();

                        // Сбрасываем состояние в начальное.
                        _mode = Phase.Step0;
                        _state = ResultCode.Code506;
                        _fillingBeam = null;
                        _propertiesWindow.ResetSelection();
                        DestroyManipulators();
                        break;
                    // Outside Step3 the command ends. Inside Step3 the command returns to the step
                    // saved by SelectOperationHandler, re-registers the selection filters and
                    // rebuilds the menu.
                    case CancelKey:
                    case ExitKey:
                        if (_mode != Phase.Step3)
                        {
                            mySwitch = true;
                            ExitCommand();
                        }
                        else
                        {
                            _mode = _lastFrameState;
                            StartSelectFrameProfileMode();
                            CreateAutomenu();
                            SetMode((int)_state);
                        }

                        break;
                }
            }
            // Unless the command is exiting, the view is rebuilt in this order. ApplyParameters
            // pushes panel values into the editor, and CreateAutomenu can then read IsReady.
            // SetMode and the prompt follow the new state, the selection filters are registered
            // again, and the rotation handle is placed last.
            if (!mySwitch)
            {
                ApplyParameters();
                CreateAutomenu();
                SetMode((int)_state);
                UpdateStatusBar();
                StartSelectFrameProfileMode();
                CreateManipulator();
            }
            else
            {
                ExitCommand();
            }
        }

        /// <summary>
        /// Registered on each editor through AddActionOnError. It reports a recalculation failure
        /// to the model diagnostics without pointing at any object.
        /// </summary>
        private void ErrorMessageResource(object sender, EventArgs e)
        {
            GetWorkingModel().Diagnostics.Add(new DiagnosticsMessage(RecalculationMessageType, MessageTexts.RecalculationFailed()));
        }

        /// <summary>
        /// Registered through AddActionAfterRecalculate. Any nested call made while a redraw is in
        /// progress is stopped by the `_isUpdatingDecorations` guard.
        /// </summary>
        private void AfterRecalculation(object sender, EventArgs eventArgs)
        {
            UpdateDecorations();
        }

        /// <inheritdoc />
        /// <remarks>
        /// Выход из команды
        /// </remarks>
        /// <param name="e"></param>
        public override void OnExit(ExitEventArgs e)
        {
            // The preview decorations are cleared and both handles hidden before
            // DestroyManipulators disposes them. ExitCommand then cancels any open change block,
            // deselects and disposes the panel.
            DecorationManager.GetManager(GetWorkingModel()).RemoveAllDecorations();
            if (_stepDirectionManipulator != null)
                _stepDirectionManipulator.Visible = false;
            if (_depthDirectionManipulator != null)
                _depthDirectionManipulator.Visible = false;

            TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
            DestroyManipulators();
            ExitCommand();
            base.OnExit(e);
        }

        /// <inheritdoc />
        /// <remarks>
        /// Метод вызывается при выборе объекта на чертеже
        /// </remarks>
        /// <param name="e"></param>
        public override void OnSelect(SelectEventArgs e)
        {
            base.OnSelect(e);
            // Outside operation picking, selectability comes from IsSelectable. When an owner
            // object is present its result is set first. A non-null object then overwrites that
            // result, so the owner's result stands only when the object is null.
            if (_mode != Phase.Step3)
            {
                if (e.OwnerObject != null)
                {
                    e.Result = IsSelectable(e);
                }
                if (e.Object == null)
                    return;
                e.Result = IsSelectable(e);
                return;
            }

            // During operation picking only operations are accepted, and only those that
            // SelectionRules classifies as a fragment, a body, a sheet or a path. Every other
            // object is refused.
            if (e.Object is Operation operation)
            {
                Operation source = null;
                SelectionResult result = SelectionRules.Check(operation, ref source, true);
                if (result == SelectionResult.Fragment
                    || result == SelectionResult.Body
                    || result == SelectionResult.Sheet
                    || result == SelectionResult.Path)
                {
                    e.Result = true;
                    return;
                }
                e.Result = false;
                return;
            }
            e.Result = false;
        }

        /// <summary>
        /// Registers one selection filter per picking step, each with an id number that matches a
        /// `ResultCode` member name. SetMode, called with `(int)_state`, then activates one of
        /// them. Filters 508 and 509 share the node type and differ only by id. Filter 522 uses a
        /// separate overload that takes a name and a prompt in place of an object type.
        /// </summary>
        private void StartSelectFrameProfileMode()
        {
            Select(502, PathObjectType, LocalizedStrings.GetString16(), true);
            Select(503, EdgeObjectType, LocalizedStrings.GetString16(), true);
            Select(504, FaceObjectType, LocalizedStrings.GetString16(), true);
            Select(505, LoopObjectType, LocalizedStrings.GetString16(), true);
            Select(506, ProfileObjectType, LocalizedStrings.GetString16(), true);
            Select(508, NodeObjectType, LocalizedStrings.GetString16(), true);
            Select(509, NodeObjectType, LocalizedStrings.GetString16(), true);
            Select(510, EdgeObjectType, LocalizedStrings.GetString16(), true);
            Select(522, LocalizedStrings.GetString17(), PromptTexts.SelectOperationPrompt(), true);
        }

        private void ApplyParameters()
        {
            // Without a frame there is no editor to set: a direction picked before any frame (the
            // panel's direction kinds can be chosen first) would otherwise reach a null editor.
            if (_fillingBeam == null)
                return;
            // Edge direction: a fresh reference to the panel's edge gives a straight line from the
            // curve's start point toward its end point. The direction is the chord, not a tangent:
            // an arc from (0,0,0) to (10,0,0) gives direction (1,0,0). The interval length is the
            // edge's parameter span, End minus Start.
            if (_propertiesWindow.GetSelection() == TargetKinds.Selection.Edge)
            {
                var reference = _propertiesWindow.GetEdge() as TopolReference;
                if (reference != null && reference.Topol is ModelEdge)
                {
                    var edge = reference.Topol.CreateReference().Topol as ModelEdge;
                    if (edge != null)
                    {
                        Point3D start = edge.Curve.Eval(edge.Interval.Start);
                        Direction direction = (edge.Curve.Eval(edge.Interval.End) - start).NormalizedVector();
                        _fillingBeam.SetDirectionCurve(new LineCurve(new Axis(start, direction)));
                        _fillingBeam.SetDirectionInterval(new BaseInterval(0, edge.Interval.End - edge.Interval.Start));
                        _fillingBeam.SetAngle(_propertiesWindow.GetPrimaryParameter().Value);
                        _fillingBeam.SetOffset(_propertiesWindow.GetTertiaryParameter().Value);
                    }
                }
            }
            else if (_propertiesWindow.GetSelection() == TargetKinds.Selection.Points)
            {
                ModelObject firstObject = _propertiesWindow.GetFirstNode();
                ModelObject secondObject = _propertiesWindow.GetSecondNode();
                var firstNode = firstObject as Node3D;
                if (firstNode != null)
                {
                    var secondNode = secondObject as Node3D;
                    if (secondNode != null && firstNode.Geometry.Point.Distance(secondNode.Geometry.Point) > 0)
                    {
                        Direction direction = (secondNode.Geometry.Point - firstNode.Geometry.Point).NormalizedVector();
                        _fillingBeam.SetDirectionCurve(new LineCurve(new Axis(firstNode.Geometry.Point, direction)));
                        _fillingBeam.SetDirectionInterval(new Interval(0, firstNode.Geometry.Point.Distance(secondNode.Geometry.Point)));
                        _fillingBeam.SetAngle(_propertiesWindow.GetPrimaryParameter().Value);
                        _fillingBeam.SetOffset(_propertiesWindow.GetTertiaryParameter().Value);
                    }
                }
            }

            if (_fillingBeam == null)
                return;
            // Element type, dimension and the type flag are sent on each call, even when no
            // direction was set above. The preview is then redrawn.
            _fillingBeam.SetElementType(AppServices.GetElementType(_propertiesWindow.GetModel()));
            _fillingBeam.SetDimension(_propertiesWindow.GetDimension());
            _fillingBeam.SetTypeToggled(_isTogglingType);
            UpdateDecorations();
        }

        /// <summary>
        /// Recalculates the editor and swaps the whole decoration set for the editor's new one, so
        /// no stale preview pieces remain. The guard flag stops nested calls made while this runs.
        /// </summary>
        private void UpdateDecorations()
        {
            if (_fillingBeam == null || _isUpdatingDecorations)
                return;
            _isUpdatingDecorations = true;
            _fillingBeam.Recalculate();
            var manager = DecorationManager.GetManager(GetWorkingModel());
            manager.RemoveAllDecorations();
            _fillingBeam.GetDecorations(null).ForEach(decoration => manager.AddDecoration(decoration));
            _isUpdatingDecorations = false;
        }

        /// <summary>
        /// The picked object is attached to the diagnostic, so the message refers to what the user
        /// clicked.
        /// </summary>
        private void ShowError(string message, ModelObject designationObject)
        {
            GetWorkingModel().Diagnostics.Add(new DiagnosticsMessage(SelectionMessageType, message, designationObject));
        }

        /// <summary>
        /// Ends the command. If a change block is still open on a live model, it is cancelled so
        /// that no partial edit stays behind. The selection is cleared, the panel is disposed and
        /// set to null, and the prompt is reset. GoToNextState with null then finishes the command
        /// state.
        /// </summary>
        private void ExitCommand()
        {
            if (GetWorkingModel() != null && !GetWorkingModel().IsDisposed)
            {
                if (GetWorkingModel().IsChanging())
                {
                    GetWorkingModel().CancelChanges();
                }
                GetWorkingModel().Selection.DeselectAll();
            }
            if (_propertiesWindow != null)
            {
                _propertiesWindow.Dispose();
                _propertiesWindow = null;
            }
            TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
            TFlex.Application.ActiveMainWindow.StatusBar.Prompt = LocalizedStrings.GetString16();
            Command.GoToNextState(null);
        }

        /// <summary>
        /// Maps the panel's layout choice back to a frame state and returns to Step0. A layout
        /// other than the three frame layouts throws.
        /// </summary>
        private void PickModeChangedHandler(object sender, PickModeArgs e)
        {
            switch (e.GetItem())
            {
                case LayoutItem.Profile:
                    _state = ResultCode.Code506;
                    break;
                case LayoutItem.Path:
                    _state = ResultCode.Code502;
                    break;
                case LayoutItem.Loop:
                    _state = ResultCode.Code505;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            _mode = Phase.Step0;
            SetMode((int)_state);
            CreateAutomenu();
        }

        /// <summary>
        /// Points selection starts at the first node, and edge selection starts at the edge. With
        /// None the current state is kept, but the mode still moves to Step2.
        /// </summary>
        private void SelectionTypeChangedHandler(object sender, ModelArgs e)
        {
            switch (e.GetSelection())
            {
                case TargetKinds.Selection.Points:
                    _state = ResultCode.Code508;
                    break;
                case TargetKinds.Selection.Edge:
                    _state = ResultCode.Code510;
                    break;
                case TargetKinds.Selection.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            _mode = Phase.Step2;
            SetMode((int)_state);
            CreateAutomenu();
        }

        /// <summary>
        /// A geometry change in the panel makes the editor update its geometry before the preview
        /// is redrawn.
        /// </summary>
        private void GeometryChangedHandler(object sender, GeometryChangedArgs e)
        {
            if (_fillingBeam == null)
                return;
            _fillingBeam.UpdateGeometry();
            UpdateDecorations();
        }

        /// <summary>
        /// Option0 clears the type flag and Option1 sets it. Any other option throws. The menu is
        /// rebuilt so the Type icon follows, and ApplyParameters sends the flag to the editor.
        /// </summary>
        private void ElementTypeChangedHandler(object sender, ContextHolder e)
        {
            switch (e.GetContext())
            {
                case Option.Option0:
                    _isTogglingType = false;
                    break;
                case Option.Option1:
                    _isTogglingType = true;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            CreateAutomenu();
            ApplyParameters();
        }

        /// <summary>
        /// Without an editor, the panel's flags are cleared and the change is dropped. Otherwise
        /// true becomes 1 and false becomes 0, divided by the working unit: with a unit of 0.001,
        /// true gives 1000.
        /// </summary>
        private void BorderChangedHandler(object sender, bool value)
        {
            if (_fillingBeam == null)
            {
                _propertiesWindow.SetFlags(false, false);
                return;
            }
            double border = value ? 1 : 0;
            _fillingBeam.SetBorder(border / UnitScale.GetWorkingUnit(GetWorkingModel()));
            ApplyParameters();
        }

        /// <summary>
        /// Without an editor, the panel's mode display is reset with null. Otherwise the editor
        /// takes the chosen mode, and the menu is rebuilt so the toggle button offers the other
        /// mode.
        /// </summary>
        private void FrameFillingTypeChangedHandler(object sender, ServiceHolder e)
        {
            if (_fillingBeam == null)
            {
                _propertiesWindow.ApplyUnit(null, true);
                return;
            }
            _fillingBeam.SetSideIndex(e.GetService());
            CreateAutomenu();
            ApplyParameters();
        }

        private void ModelChangedHandler(object sender, ModelChangeArgs e)
        {
            if (_fillingBeam == null)
                return;
            ApplyParameters();
        }

        private void SourceChangedHandler(object sender, SourceArgs e)
        {
            ApplyParameters();
        }

        private void DimensionChangedHandler(object sender, DirectionKinds.DimensionArgs e)
        {
            ApplyParameters();
        }

        /// <inheritdoc />
        protected override void OnCursorMoved(CursorArgs e)
        {
            base.OnCursorMoved(e);
            if (e.GetCursorArgs().SelectedObject != null)
            {
                switch (_mode)
                {
                    case Phase.Step0:
                        SelectingFrame(e);
                        break;
                    case Phase.Step2:
                        SelectingSide(e);
                        break;
                    case Phase.Step3:
                        var operation = e.GetCursorArgs().SelectedObject as Operation;
                        if (operation != null)
                        {
                            EditOperation(operation);
                        }
                        break;
                }
                CreateAutomenu();
                SetMode((int)_state);
                GetWorkingModel().Selection.DeselectAll();
            }
        }

        /// <inheritdoc />
        protected override void OnObjectCommitted(ModelObject sender, CommitArgs f)
        {
            _propertiesWindow?.ApplyModel(f);
            _mode = _lastFrameState;
            _state = _lastFrameUIState;
            SetMode((int)_state);
            CreateAutomenu();
        }

        /// <summary>
        /// Routes a direction pick by state: first node, second node, or edge. The edge branch
        /// requires that the picked reference can produce a fresh reference.
        /// </summary>
        private void SelectingSide(CursorArgs args)
        {
            if (_state == ResultCode.Code508)
            {
                SelectingFirstNode(args);
                return;
            }

            if (_state == ResultCode.Code509)
            {
                SelectingSecondNode(args);
                return;
            }

            if (_state == ResultCode.Code510)
            {
                if (args.GetCursorArgs().SelectedObject is TopolReference topolReference && topolReference.Topol.CreateReference() != null)
                {
                    EdgeSelected(topolReference);
                }
            }
        }

        /// <summary>
        /// Stores a fresh reference in the panel so it stays valid after the pick. The editor is
        /// forced into Directed mode, and the command moves to Step4 to wait for confirmation.
        /// </summary>
        private void EdgeSelected(TopolReference topolReference)
        {
            TopolReference reference = topolReference.Topol.CreateReference();
            _propertiesWindow.SetEdge(reference);
            _edge = topolReference.Topol.CreateReference().Topol as ModelEdge;
            _edgeReference = topolReference;
            if (_fillingBeam != null)
            {
                _fillingBeam.SetSideIndex(ContourEditor.ContourMode.Directed);
            }
            _mode = Phase.Step4;
        }

        /// <summary>
        /// The second node is set beside the first. If no first node is set yet, the command
        /// goes back to first-node picking.
        /// </summary>
        private void SelectingSecondNode(CursorArgs args)
        {
            _propertiesWindow.SetSecondNode(args.GetCursorArgs().SelectedObject);
            if (_propertiesWindow.GetFirstNode() == null)
            {
                _state = ResultCode.Code508;
                return;
            }
            _mode = Phase.Step4;
        }

        /// <summary>
        /// If no second node is set yet, the state moves to second-node picking, so the next pick
        /// fills the other node. For example, a first pick with an empty panel leads to state 509,
        /// and the next pick runs SelectingSecondNode and reaches Step4.
        /// </summary>
        private void SelectingFirstNode(CursorArgs args)
        {
            _propertiesWindow.SetFirstNode(args.GetCursorArgs().SelectedObject);
            if (_propertiesWindow.GetSecondNode() == null)
            {
                _state = ResultCode.Code509;
                return;
            }
            _mode = Phase.Step2;
        }

        /// <summary>
        /// Routes a frame pick by state: profile, path or loop. A loop pick must arrive as a
        /// topological reference, and any other object is ignored.
        /// </summary>
        private void SelectingFrame(CursorArgs args)
        {
            if (_state == ResultCode.Code506)
            {
                SelectingFilling(args);
                return;
            }

            if (_state == ResultCode.Code502)
            {
                SelectingPath(args);
                return;
            }

            if (_state == ResultCode.Code505)
            {
                if (args.GetCursorArgs().SelectedObject is TopolReference topolReference)
                {
                    TopolReferenceSelected(args, topolReference);
                }
            }
        }

        /// <summary>
        /// Accepts only a loop that has a plane. All of its edges go into a single list, because a
        /// loop is one contour. The rest follows ProfileSelected. It builds or reuses the editor
        /// with the loop's plane, matches Directed mode to the panel, and moves to edge picking. A
        /// non-planar loop or a non-loop reference is ignored without an error.
        /// </summary>
        private void TopolReferenceSelected(CursorArgs args, TopolReference topolReference)
        {
            ModelLoop loop = topolReference.Topol.CreateReference().Topol as ModelLoop;
            if (loop != null && loop.Geometry.Plane != null)
            {
                List<List<BaseEdge>> allEdges = new List<List<BaseEdge>>();
                allEdges.Add(new List<BaseEdge>());
                foreach (BaseEdge edge in loop.Edges)
                {
                    allEdges[0].Add(edge);
                }

                if (allEdges.Count > 0)
                {
                    _propertiesWindow.ShowLoop(args.GetCursorArgs().SelectedObject);
                    if (_fillingBeam == null)
                    {
                        double length = UnitScale.GetWorkingUnit(GetWorkingModel());
                        _fillingBeam = new ContourEditor(_resources, allEdges,
                            new Plane(loop.Geometry.Plane),
                            ContourEditor.ContourMode.Default, length);
                        _fillingBeam.SetElementType(AppServices.GetElementType(_propertiesWindow.GetModel()));
                    }
                    else
                    {
                        _fillingBeam.ChangeFrameCoordinates(allEdges,
                            new Plane(loop.Geometry.Plane),
                            _fillingBeam.GetFrameFillingTypeValue());
                    }

                    _fillingBeam.AddActionAfterRecalculate(AfterRecalculation);
                    if (_propertiesWindow.GetSelection() == TargetKinds.Selection.Edge)
                    {
                        _fillingBeam.SetSideIndex(ContourEditor.ContourMode.Directed);
                    }
                    _fillingBeam.AddActionOnError(ErrorMessageResource);

                    _mode = Phase.Step2;
                    _state = ResultCode.Code510;
                    _propertiesWindow.SetDimension(TargetKinds.Selection.Edge);
                    CreateManipulators();
                    CreateManipulator();
                    return;
                }

                ShowError(MessageTexts.InvalidContour(), args.GetCursorArgs().SelectedObject);
            }
        }

        /// <summary>
        /// Accepts a path whose contour has at least one body and whose first body is planar. Any
        /// other path shows the contour error, and objects that are not paths are ignored.
        /// </summary>
        private void SelectingPath(CursorArgs args)
        {
            var designationObject = args.GetCursorArgs().SelectedObject;
            if (designationObject is Path3D path3D)
            {
                // Проверяем, что контуров больше нуля и первый контур плоский
                if (((ModelBodies)path3D.Geometry.Contour).Length > 0
                    && ((BaseBody)((ModelBodies)path3D.Geometry.Contour)[0]).PlaneIfWire != null)
                {
                    _path = path3D;
                    List<List<BaseEdge>> allEdges = new List<List<BaseEdge>>();
                    for (int j = 0; j < ((ModelBodies)path3D.Geometry.Contour).Length; j++)
                    {
                        List<BaseEdge> edges = new List<BaseEdge>();
                        foreach (BaseEdge edge in ((BaseBody)((ModelBodies)path3D.Geometry.Contour)[j]).Edges)
                        {
                            edges.Add(edge);
                        }
                        allEdges.Add(edges);
                    }

                    if (allEdges.Count > 0)
                    {
                        _propertiesWindow.ShowPath(args.GetCursorArgs().SelectedObject);

                        if (_fillingBeam == null)
                        {
                            double length = UnitScale.GetWorkingUnit(GetWorkingModel());
                            _fillingBeam =
                                new ContourEditor(_resources, allEdges,
                                new Plane(((BaseBody)((ModelBodies)path3D.Geometry.Contour)[0]).PlaneIfWire.Plane),
                                    ContourEditor.ContourMode.Default, length);
                            _fillingBeam.SetElementType(AppServices.GetElementType(_propertiesWindow.GetModel()));
                        }
                        else
                        {
                            _fillingBeam.ChangeFrameCoordinates(allEdges,
                                new Plane(((BaseBody)((ModelBodies)path3D.Geometry.Contour)[0]).PlaneIfWire.Plane),
                                _fillingBeam.GetFrameFillingTypeValue());
                        }

                        // SideRecalculate is checked before the command moves on. On failure the
                        // error is shown and the command stays in Step0, although the editor
                        // already holds the new frame.
                        if (!_fillingBeam.SideRecalculate())
                        {
                            ShowError(MessageTexts.InvalidContour(), args.GetCursorArgs().SelectedObject);
                            return;
                        }

                        _fillingBeam.AddActionAfterRecalculate(AfterRecalculation);
                        if (_propertiesWindow.GetSelection() == TargetKinds.Selection.Edge)
                        {
                            _fillingBeam.SetSideIndex(ContourEditor.ContourMode.Directed);
                        }
                        _fillingBeam.AddActionOnError(ErrorMessageResource);

                        _mode = Phase.Step2;
                        _state = ResultCode.Code510;
                        _propertiesWindow.SetDimension(TargetKinds.Selection.Edge);
                        CreateManipulators();
                        CreateManipulator();
                        return;
                    }

                    ShowError(MessageTexts.InvalidContour(), args.GetCursorArgs().SelectedObject);
                    return;
                }

                ShowError(MessageTexts.InvalidContour(), args.GetCursorArgs().SelectedObject);
            }
        }

        /// <summary>
        /// A profile must have at least one contour body, and the first must be planar because its
        /// plane becomes the editor's plane. Objects that are not profiles are ignored without an
        /// error.
        /// </summary>
        private void SelectingFilling(CursorArgs args)
        {
            var designationObject = args.GetCursorArgs().SelectedObject;
            if (designationObject is Profile profile)
            {
                // Проверяем, что контуров больше нуля и первый контур плоский
                if (((ModelBodies)profile.Geometry.LaminarContour).Length > 0
                    && ((BaseBody)((ModelBodies)profile.Geometry.LaminarContour)[0]).PlaneIfWire != null)
                {
                    ProfileSelected(args.GetCursorArgs().SelectedObject, profile);
                    return;
                }
                ShowError(MessageTexts.InvalidContour(), args.GetCursorArgs().SelectedObject);
            }
        }

        /// <summary>
        /// Each icon is registered once, when the class is first initialised, under a GUID parsed
        /// from a localized string. If that string is not a valid GUID, Guid.Parse throws, and the
        /// class cannot be initialised.
        /// </summary>
        private static readonly int LoopIconId = CustomCommand.RegisterAutomenuIcon(Guid.Parse(LocalizedStrings.GetString18()), IconLoader.Load(CommandIcons.LoopIcon()));
        private static readonly int PathIconId = CustomCommand.RegisterAutomenuIcon(Guid.Parse(LocalizedStrings.GetString19()), IconLoader.Load(CommandIcons.PathIcon()));
        private static readonly int ProfileIconId = CustomCommand.RegisterAutomenuIcon(Guid.Parse(LocalizedStrings.GetString20()), IconLoader.Load(CommandIcons.ProfileIcon()));
        private static readonly int FirstNodeIconId = CustomCommand.RegisterAutomenuIcon(Guid.Parse(LocalizedStrings.GetString21()), IconLoader.Load(CommandIcons.FirstNodeIcon()));
        private static readonly int SecondNodeIconId = CustomCommand.RegisterAutomenuIcon(Guid.Parse(LocalizedStrings.GetString22()), IconLoader.Load(CommandIcons.SecondNodeIcon()));
        private static readonly int EdgeIconId = CustomCommand.RegisterAutomenuIcon(Guid.Parse(LocalizedStrings.GetString23()), IconLoader.Load(CommandIcons.EdgeIcon()));
        private static readonly int DefaultModeIconId = CustomCommand.RegisterAutomenuIcon(Guid.Parse(LocalizedStrings.GetString24()), IconLoader.Load(CommandIcons.DefaultModeIcon()));
        private static readonly int DirectedModeIconId = CustomCommand.RegisterAutomenuIcon(Guid.Parse(LocalizedStrings.GetString25()), IconLoader.Load(CommandIcons.DirectedModeIcon()));
        private static readonly int TypeOnIconId = CustomCommand.RegisterAutomenuIcon(Guid.Parse(LocalizedStrings.GetString26()), IconLoader.Load(CommandIcons.TypeOnIcon()));
        private static readonly int TypeOffIconId = CustomCommand.RegisterAutomenuIcon(Guid.Parse(LocalizedStrings.GetString27()), IconLoader.Load(CommandIcons.TypeOffIcon()));
    }
}
