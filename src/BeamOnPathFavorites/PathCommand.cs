/*
 * Runs an interactive command that builds or edits beams laid along 3D paths. A path comes either
 * from a picked Path3D or from a polyline built out of picked nodes and vertices. Each accepted
 * path becomes a BeamOnPath, made by the injected factory from the shared PayloadState (section,
 * rotation angle, direction, trim). Events from the properties panel push their values into every
 * beam in _beams, regenerate the beams and apply document changes. OnCallBack and OnCursor move
 * _currentFunction between the path, points, direction and beam-picking steps, then rebuild the
 * automenu, decorations and selection. All model edits run inside one document change block:
 * OnInitialize opens it, a commit ends it and opens a new one, and OnExit cancels whatever is
 * still open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELBETOR.RalreRio.CAD;
using WELBETOR.RalreRio.Plugins.Beams.Models.Beams.Abstractions;
using WELBETOR.RalreRio.Shared;
using NLog;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using WELBETOR.RalreRio.Plugins.Beams;
using WELBETOR.RalreRio.Plugins.Beams.OnPath;
using WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.InsertionMode;
using WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.Trimming;
using RalreRioPlugin = App.Commands.MainPlugin;
using HostContext = Bootstrap.IResolver;
using IProfileParametersStorage = Profiles.IRecordRepository;
using CommandResources = BeamOnPathFavorites.PathResources;
using ApplicationSession = an.ApplicationSession;
using CursorEventArgs = TFlex.Command.KeyEventArgs;
using CommandEventArgs = TFlex.Command.KeyEventArgs;

namespace BeamOnPathFavorites
{
    using Resources2 = PathResources;

    /// <summary>
    /// Параллельный перенос двутавров вдоль полилинии в пространстве
    /// </summary>
    public class PathCommand : RalreRioCommand
    {
        private PropertiesManager _propertiesManager;
        private DecorationManager _decorationManager;
        /// <summary>
        /// Set only by LoadParametersInfo, which runs when the command starts on exactly one
        /// existing beam operation. OnExit uses it to regenerate the existing beams when nothing
        /// was committed.
        /// </summary>
        private bool _isEditing;
        /// <summary>
        /// Set once the commit branch of OnCallBack runs. OnExit reads it so that committed beams
        /// are not regenerated back.
        /// </summary>
        private bool _applyChanges;
        private readonly ILogger _logger;
        /// <summary>
        /// Current step of the command. Its integer value is also used as the named-state id passed
        /// to GoToNamedState, so it selects which object types the cursor may pick.
        /// </summary>
        private PathState _currentFunction;
        /// <summary>
        /// Properties panel. Its events drive most of the beam updates below, and it keeps the list
        /// of paths and objects the user has picked.
        /// </summary>
        private BeamOnPathFavoriteEditor _pathAutoMenu;
        private readonly IProfileParametersStorage _profileParametersStorage;
        /// <summary>
        /// Shared parameters (section data, rotation angle, direction holder, trim). New beams copy
        /// these values, and panel handlers write into them.
        /// </summary>
        private readonly PayloadState _state;
        private readonly IBeamsOnPathFactory _beamsOnPathFactory;
        /// <summary>
        /// The step saved before switching to beam picking. Cancelling that step, picking a beam,
        /// or changing the selected object restores it.
        /// </summary>
        private PathState _lastFunction;
        /// <summary>
        /// Beams currently edited or created by the command. Every panel change loops over this
        /// list, and DeleteEdges and OnExit dispose its items.
        /// </summary>
        private readonly List<BeamOnPath> _beams = new List<BeamOnPath>();
        /// <summary>
        /// Objects handed in through AddObject before start. OnInitialize turns only the Operations
        /// that CheckGroup accepts into beams.
        /// </summary>
        private readonly List<ModelObject> _selectedObjects = new List<ModelObject>();
        /// <summary>
        /// Paths handed in through AddPath before start. OnInitialize builds a beam on each; the
        /// list is cleared after a commit.
        /// </summary>
        private readonly List<Path3D> _auxiliaryLines = new List<Path3D>();
        /// <summary>
        /// Whether beams take the cross-section orientation into account. It also decides which of
        /// the two KeyCode.T buttons the automenu shows.
        /// </summary>
        private bool _withParameterization = true;
        /// <summary>
        /// False while InitializePropertiesWindow wires up the panel, so that section, mirror and
        /// favourite handlers raised during setup skip Regenerate and ApplyChanges.
        /// </summary>
        private bool _authorize = true;
        private readonly List<ModelObject> _objectsToSelect = new List<ModelObject>();
        private readonly Guid _paramStorageId = Guid.Empty;
        /// <summary>
        /// Helper objects of beams removed from the panel. They are collected here and deleted
        /// silently at the next commit, then the array is replaced.
        /// </summary>
        private ObjectArray _helpersObjects = new ObjectArray();

        internal PathStage Stage { get; set; }

        /// <summary>What the command was started on (the plug-in sets it).</summary>
        public BeamBuildMode Mode { get; set; }

        /// <summary>
        /// Пути для изменения
        /// </summary>
        public PolylineSplinePath3D Path { get; private set; }

        public override string Name => ApplicationSession.CommandName;

        /// <summary>
        /// Resolves the logger, profile storage and beam factory from the container. PayloadState
        /// is built over the storage, so section data comes from the same repository.
        /// </summary>
        public PathCommand(RalreRioPlugin plugin, Guid id, HostContext services) : base(plugin, id, services)
        {
            _paramStorageId = id;
            _logger = services.GetInstance<ILogger>();
            Stage = PathStage.SelectPath;
            _profileParametersStorage = services.GetInstance<IProfileParametersStorage>();
            _beamsOnPathFactory = services.GetInstance<IBeamsOnPathFactory>();
            _state = new PayloadState(_profileParametersStorage);
        }

        /// <summary>
        /// Добавить путь для изменения
        /// </summary>
        /// <param name="path"></param>
        public void AddPath(Path3D path)
            => _auxiliaryLines.Add(path);

        /// <summary>
        /// Добавить объект для изменения
        /// </summary>
        /// <param name="selectedObject"></param>
        public void AddObject(ModelObject selectedObject)
            => _selectedObjects.Add(selectedObject);

        /// <summary>
        /// The order matters here. The change block must be open before beams are looked up or
        /// created. _beams must be filled before InitializePropertiesWindow, which loads their
        /// parameters. The panel must exist before HandleAuxiliaryLine, which writes into it. Menu,
        /// decoration and selection are rebuilt last, from the final state.
        /// </summary>
        public override void OnInitialize(InitializeEventArgs e)
        {
            base.OnInitialize(e);
            if (_propertiesManager != null && _propertiesManager.GetSelectedObject() != null)
            {
                _auxiliaryLines.Add((Path3D)_propertiesManager.GetSelectedObject());
            }
            _propertiesManager = null;

            InitializeNamedStates();
            // Opens the undo block that holds every edit until a commit ends it or OnExit cancels
            // it.
            Document.BeginChanges(Resources2.ParameterizationDessiontracing);
            var beamArray = new List<ModelObject>();
            if (_selectedObjects.Any())
            {
                foreach (var selectedObject in _selectedObjects)
                {
                    // Only operations are tried. CheckGroup returns null for one that does not
                    // hold a beam on a path, and such an operation is silently skipped.
                    if (selectedObject is Operation)
                    {
                        var result = BeamOnPath.CheckGroup(selectedObject as Operation, Document, _state.SectionData, ParamStorageId);
                        if (result != null)
                        {
                            beamArray.Add(selectedObject);
                            _beams.Add(result);
                        }
                    }
                }
            }
            InitializePropertiesWindow();

            // Marks the operations taken over, so that the user can see which beams are being
            // edited.
            beamArray.ForEach(MarkObject);

            if (_auxiliaryLines.Count > 0)
            {
                foreach (var auxiliaryLine in _auxiliaryLines)
                {
                    HandleAuxiliaryLine(auxiliaryLine.Document, auxiliaryLine);
                }
            }
            InitializeMenu();
            InitializeDecoration();
            UpdateSelection();
        }

        /// <summary>
        /// Any objects queued in _objectsToSelect are marked once the host raises its select event,
        /// and the queue is then emptied so each is marked a single time.
        /// </summary>
        public override void OnSelect(SelectEventArgs e)
        {
            base.OnSelect(e);
            if (_objectsToSelect.Count <= 0) return;
            _objectsToSelect.ForEach(SelectObject);
            _objectsToSelect.Clear();
        }

        /// <summary>
        /// Создание состояний (групп состояний)
        /// </summary>
        private void InitializeNamedStates()
        {
            AddNamedState(0, ObjectType.Path, Resources2.SelectPath, true);
            AddNamedState(1, ObjectType.Direction, Resources2.SelectADirection, true);
            AddNamedState(1, ObjectType.Workplane, Resources2.SelectWorkPlane, true);
            AddNamedState(2, ObjectType.Node, Resources2.SelectNode, true);
            AddNamedState(2, ObjectType.Vertex, Resources2.SelectVertex, true);
            AddNamedState(2, ObjectType.Point, Resources2.SelectPoint, true);
            AddNamedState(3, ApplicationSession.OperationObjectType, Resources2.SelectGroup, true);
            GoToNamedState(0);
        }

        /// <summary>
        /// Создание панели свойств
        /// </summary>
        private void InitializePropertiesWindow()
        {
            _pathAutoMenu = new BeamOnPathFavoriteEditor(services, _state);
            _authorize = false;
            _pathAutoMenu.Caption = CommandResources.OperationParameters;
            PropertiesWindow = _pathAutoMenu;
            _pathAutoMenu.ParameterChanged += _pathAutoMenu_AngleChanged;
            _pathAutoMenu.SetDirection += _pathAutoMenu_SetDirection;
            _pathAutoMenu.MirrorChanged += _pathAutoMenu_MirrorChanged;
            _pathAutoMenu.SectionChanged += _pathAutoMenu_SectionChanged;
            _pathAutoMenu.FavoriteItemSelected += _pathAutoMenu_FavoriteItemSelected;
            _pathAutoMenu.ObjectsRemoved += _pathAutoMenu_ObjectsRemoved;
            _pathAutoMenu.SelectionModeChanged += _pathAutoMenu_SelectionModeChanged;
            _pathAutoMenu.ApplyCriteria(FilterCriteria.ByPath);
            _pathAutoMenu.TrimModeChanged += _pathAutoMenu_TrimModeChanged;
            _pathAutoMenu.FavoriteItemChanged += _pathAutoMenu_FavoriteItemChanged;
            _pathAutoMenu.Confirmed += _pathAutoMenu_Confirmed;
            // With exactly one beam its own parameters fill the panel, _isEditing is set, and the
            // method returns before the regenerate and ApplyChanges steps at the end.
            if (_beams.Count == 1)
            {
                LoadParametersInfo(_beams[0]);
                _pathAutoMenu.ActivateObject(_beams[0].Path);
                _authorize = true;
                return;
            }
            // With several beams each path is activated, and one shared angle is shown only if all
            // beams agree. For example, angles 0, 0, 90 stop at the third beam and the panel gets
            // null. Angles 15, 15 pass 15.
            if (_beams.Count > 1)
            {
                foreach (var b in _beams)
                {
                    _pathAutoMenu.ActivateObject(b.Path);
                }

                bool existDifferentProfileType = false;
                bool existDifferentProfileSize = false;
                ItemData sectionData = null;
                for (int i = 0; i < _beams.Count; i++)
                {
                    var current = _beams[i].SectionData;
                    if (i > 0 && sectionData.Profile.Id != current.Profile.Id)
                        existDifferentProfileType = true;
                    if (i > 0 && sectionData.Orientation != current.Orientation)
                        existDifferentProfileSize = true;
                    if (existDifferentProfileType) break;
                    sectionData = current;
                }
                if (!existDifferentProfileType)
                {
                    var defSectionData = (ItemData)((ICloneable)sectionData).Clone();
                    if (existDifferentProfileSize)
                        defSectionData.Orientation = Resources2.CommonOrientation;
                }

                bool existDifferentAngle = false;
                Parameter angle = (Parameter)0.0;
                for (int i = 0; i < _beams.Count; i++)
                {
                    var value = ValueBinder.GetValue(_beams[i].RotationAngle);
                    if (i > 0 && ValueBinder.GetValue(angle) != value)
                    {
                        existDifferentAngle = true;
                        break;
                    }
                    angle = (Parameter)value;
                }
                _pathAutoMenu.ApplyParameter(existDifferentAngle ? null : angle);

                // The direction object of the first beam stands for the whole group.
                var direction = _beams[0].Direction;
                if (direction != null && direction.Owner != null)
                {
                    _pathAutoMenu.AddObject((ModelObject)direction.Owner);
                }

                _authorize = true;
                _beams.ForEach(b => b.Regenerate());
                Document.ApplyChanges();
                return;
            }

            // With no beams yet, the document's local coordinate system becomes the default
            // direction object in the panel.
            var lcs = FindFactory.FindLCS(Document);
            _pathAutoMenu.AddObject(lcs);
            _authorize = true;
            _beams.ForEach(b => b.Regenerate());
            Document.ApplyChanges();
        }

        /// <summary>
        /// Enters the beam-picking step (named state for operations) and remembers the step to
        /// return to afterwards.
        /// </summary>
        private void _pathAutoMenu_Confirmed(object sender, EventArgs e)
        {
            _lastFunction = _currentFunction;
            _currentFunction = PathState.SelectBeam;
            GoToNamedState((int)_currentFunction);
            InitializeMenu();
        }

        /// <summary>
        /// Загрузить параметры бруса
        /// </summary>
        private void LoadParametersInfo(BeamOnPath paramStorage)
        {
            _isEditing = true;
            _pathAutoMenu.ApplyParameter(paramStorage.RotationAngle);

            BaseDirection direction = paramStorage.Direction;
            if (direction != null && direction.Owner != null)
            {
                _pathAutoMenu.AddObject((ModelObject)direction.Owner);
            }

            _pathAutoMenu.LoadItemWithName(paramStorage.SectionData, paramStorage.SectionData.Name);
            _pathAutoMenu.ApplyTrimTarget(paramStorage.TrimTarget);
        }

        /// <summary>
        /// Builds the automenu from the current step and beam count. Done and direction are
        /// disabled while there are no beams. The parameterization button is checked when the panel
        /// has a trim mode other than WithCutting. Only the points step shows just Done and Cancel,
        /// and only the beam-picking step shows just Cancel.
        /// </summary>
        private void InitializeMenu()
        {
            Button.Style toSizeStyle = _beams.Count > 0 ? Button.Style.Normal : Button.Style.Disabled;
            Button.Style selectDirectionStyle = _beams.Count > 0 ? Button.Style.Normal : Button.Style.Disabled;
            Button.Style selectPathStyle = Button.Style.Normal;
            Button.Style rotateStyle = Button.Style.Normal;
            Button.Style selectPointsStyle = Button.Style.Normal;
            Button.Style parameterizationStyle = Button.Style.Normal;
            if (_currentFunction == PathState.DirectionSelect)
                selectDirectionStyle = Button.Style.Checked;
            if ((int)_currentFunction == 0)
                selectPathStyle = Button.Style.Checked;
            if (_beams.Count == 0)
            {
                rotateStyle = Button.Style.Disabled;
                parameterizationStyle = Button.Style.Disabled;
            }
            else if (_pathAutoMenu.GetSelectedItem().HasValue
                && _pathAutoMenu.GetSelectedItem() != SelectionMode.WithCutting)
            {
                parameterizationStyle = Button.Style.Checked;
            }

            // In the points step Done depends on how many objects are picked, not on beams. For
            // example, one picked node leaves it disabled, and two enable it.
            if (_currentFunction == PathState.SelectPoints)
            {
                var pathCount = 2;
                toSizeStyle = _pathAutoMenu.GetAllObjects().Count() >= pathCount
                    ? Button.Style.Normal
                    : Button.Style.Disabled;
            }

            var toSize = new DefaultButton(DefaultButton.Kind.Done, toSizeStyle);
            var cancel = new DefaultButton(DefaultButton.Kind.Cancel);
            var selectDirection = new CustomButton(PathCommandCallBack.SelectDirection, KeyCode.O, Resources2.SelectDirection, selectDirectionStyle);
            var selectPath = new CustomButton(PathCommandCallBack.SelectPath, KeyCode.P, TrimIcons.SelectPath, selectPathStyle);
            var rotation = new CustomButton(PathCommandCallBack.Rotate, KeyCode.X, Resources2.Rotate, rotateStyle);
            var selectPoints = new CustomButton(PathCommandCallBack.SelectPoints, KeyCode.R, TrimIcons.SelectPoints, selectPointsStyle);
            // Both toggle buttons use KeyCode.T. Only one is added, chosen by
            // _withParameterization, so the button shown always switches to the other mode.
            var changeDirectionMode = new CustomButton(PathCommandCallBack.WithParametrization, KeyCode.T, Resources2.SelectParameterization, parameterizationStyle);
            var withoutChangeOrientation = new CustomButton(PathCommandCallBack.WithoutParametrization, KeyCode.T, Resources2.SelectParameterization, parameterizationStyle);
            var buttonsList = new List<Button>();

            if (_currentFunction == PathState.SelectPoints)
            {
                buttonsList.Add(toSize);
                buttonsList.Add(cancel);
            }
            else if (_currentFunction == PathState.SelectBeam)
            {
                buttonsList.Add(cancel);
            }
            else
            {
                buttonsList.Add(toSize);
                buttonsList.Add(selectPath);
                buttonsList.Add(selectPoints);

                if (_withParameterization)
                    buttonsList.Add(withoutChangeOrientation);
                else
                    buttonsList.Add(changeDirectionMode);

                buttonsList.Add(selectDirection);
                buttonsList.Add(rotation);
                buttonsList.Add(cancel);
            }

            Automenu = new Automenu(buttonsList.ToArray());
            Command.Automenu = Automenu;
        }

        /// <summary>
        /// Handles automenu and key callbacks. Unless the command is closing, every branch ends by
        /// moving to the named state of _currentFunction and rebuilding the menu, decorations and
        /// selection. The early return for a missing Path skips that refresh.
        /// </summary>
        protected override void OnCallBack(CallbackEventArgsBase e)
        {
            var shouldCloseCommand = false;
            // Code 1014 in the points step turns the picked polyline into a beam through
            // HandleAuxiliaryLine and returns to path picking. Nothing happens until at least one
            // point has created Path.
            if ((int)e.Code == 1014 && _currentFunction == PathState.SelectPoints)
            {
                if (Path == null) return;
                foreach (var selectedObject in _pathAutoMenu.GetAllObjects().ToList())
                {
                    _pathAutoMenu.UnselectObject(selectedObject);
                }
                HandleAuxiliaryLine(Document, Path);
                _currentFunction = PathState.SelectPath;
                _pathAutoMenu.ApplyCriteria(FilterCriteria.ByPath);
            }
            else if ((int)e.Code == 1014)
            {
                _applyChanges = true;
                foreach (var b in _beams)
                {
                    b.Complete();
                    b.Regenerate();
                }
                Document.ApplyChanges(true);
                Document.EndChanges();
                if (_helpersObjects != null)
                {
                    Document.DeleteObjects(_helpersObjects, new DeleteOptions() { Silent = true });
                }
                _helpersObjects = new ObjectArray();
                _auxiliaryLines.Clear();
                DeleteEdges();
                _selectedObjects.Clear();
                ResetPropertiesWindow();
                Document.BeginChanges(Resources2.ParameterizationDessiontracing);
            }
            else if (((int)e.Code == 1021 || (int)e.Code == 10001) && _currentFunction == PathState.SelectPoints)
            {
                _pathAutoMenu.ApplyCriteria(FilterCriteria.ByPath);
                DeletePath();
            }
            else if (((int)e.Code == 1021 || (int)e.Code == 10001) && _currentFunction == PathState.SelectBeam)
            {
                _currentFunction = _lastFunction;
                InitializeMenu();
            }
            else if (((int)e.Code == 1021 || (int)e.Code == 10001) && (_lastFunction != PathState.SelectBeam || _currentFunction != PathState.SelectPoints))
            {
                shouldCloseCommand = true;
            }
            else if (e.Code == KeyCode.O)
            {
                _currentFunction = PathState.DirectionSelect;
            }
            else if (e.Code == KeyCode.P)
            {
                _currentFunction = PathState.SelectPath;
                _pathAutoMenu.ApplyCriteria(FilterCriteria.ByPath);
            }
            else if (e.Code == KeyCode.X)
            {
                _pathAutoMenu.ApplyParameter((Parameter)(_state.RotationAngle.Value + 90d));
                Document.ApplyChanges();
            }
            else if (e.Code == KeyCode.R)
            {
                DeleteEdges();
                _currentFunction = PathState.SelectPoints;
                _pathAutoMenu.ApplyCriteria(FilterCriteria.ByPoints);
            }
            else if (e.Code == KeyCode.T)
            {
                _withParameterization = !_withParameterization;
                foreach (var beam in _beams)
                {
                    beam.IsWithConsiderationCrossSectionOrientation = _withParameterization;
                    if (_withParameterization) _pathAutoMenu.SetTrimSelected(SelectionMode.ByProjectedPlane);
                    else _pathAutoMenu.SetTrimSelected(SelectionMode.WithCutting);
                    beam.Regenerate();
                }
                ((CommandEventArgs)e.Args).Document.ApplyChanges();
            }
            else if ((int)e.Code == 1001)
            {
                Application.ShowHelp();
            }

            if (!shouldCloseCommand)
            {
                GoToNamedState((int)_currentFunction);
                InitializeMenu();
                InitializeDecoration();
                UpdateSelection();

                return;
            }

            // Closing hides the panel and returns to the previous command state, whose exit
            // releases the beams.
            _pathAutoMenu.HideClean();
            Command.GoToPrevState();
        }

        /// <summary>
        /// Удалить текущий путь
        /// </summary>
        private void DeletePath()
        {
            _pathAutoMenu.ClearSelection();
            if (Path != null)
            {
                DeleteModelObject(Path);
                Path.Points.DeleteAll();
                Path.Regenerate(true);
                Document.ApplyChanges(true);
                Path = null;
            }
            RefreshPropertiesWindow();
        }

        /// <summary>
        /// удалить точки и кривые связки
        /// </summary>
        private void DeleteEdges()
        {
            foreach (var beam in _beams)
            {
                beam.Dispose();
            }
            _beams.Clear();
        }

        /// <summary>
        /// Clears the panel's picked objects and trim selection after a commit. It does nothing if
        /// the panel was never created.
        /// </summary>
        private void ResetPropertiesWindow()
        {
            if (_pathAutoMenu == null) return;
            _pathAutoMenu.DeselectAllObjects();
            _pathAutoMenu.ApplyTrimSelection();
        }

        /// <summary>
        /// Обработка вспомогательной линии (кривой)
        /// </summary>
        /// <param name="doc">Файл внутри, которого лежит выбранная линия</param>
        /// <param name="path">Выбранная линия</param>
        private void HandleAuxiliaryLine(Document doc, Path3D path)
        {
            // A path with no contour is ignored without a message.
            if (path.Geometry.Contour.Length == 0) return;
            Path = null;
            // Clears the previous selection and panel objects before the new path is registered.
            Document.Selection.DeselectAll();
            RefreshPropertiesWindow();
            foreach (var o in _pathAutoMenu.GetAllObjects())
            {
                _pathAutoMenu.UnselectObject(o);
            }
            // A path is accepted if its first contour has more than two edges or is not closed.
            // For example, a closed contour of two edges reaches the diagnostics error below,
            // while a closed one of three edges is accepted.
            if (path.Geometry.Contour[0].Edges.Length > 2 || !path.Geometry.Contour[0].IsClosedIfWire)
            {
                // In an assembly context, a path from another document is replaced by a reference
                // in the target document before the beam is built on it.
                if (Document3D.GetAssemblyContextData3D(doc) != null
                    && path.Document != doc)
                {
                    path = path.CreateReference(doc) as Path3D;
                }

                _pathAutoMenu.ActivateObject(path);
                var direction = RalreRioObjectFinder.FindDirection(_state.DirectionHolder, doc, path);
                // Falls back to the direction from the local coordinate system when none is found,
                // or when all three components are NaN.
                if (direction == null || double.IsNaN(direction.X) && double.IsNaN(direction.Y) && double.IsNaN(direction.Z))
                {
                    direction = DefineDefaultDirection(path);
                }
                var angle = _state.RotationAngle;
                var beam = MakeBeamOnPath(path, direction, angle);
                Document.ApplyChanges(true);
                _beams.Add(beam);
                var trimTarget = beam.TrimTarget;
                _pathAutoMenu.ApplyTrimTarget(trimTarget);
                // The trim panel starts with the mode of the first item of the new beam's trim
                // target.
                _pathAutoMenu.SetTrimSelected(trimTarget.Items.First().Mode);
                _pathAutoMenu.EnableTrimPanel();
                return;
            }

            Document.Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Error,
                ApplicationSession.ClosedWireMessage));
        }

        /// <summary>
        /// Создает бруса(связку) на кривой 
        /// </summary>
        /// <param name="path">Путь</param>
        /// <param name="direction">параметра "Направление" пути</param>
        /// <param name="angle">Угол поворота сечения</param>
        /// <returns></returns>
        private BeamOnPath MakeBeamOnPath(Path3D path,
            BaseDirection direction,
            Parameter angle)
        {
            var beamDirection = _state.DirectionHolder != null ? direction : new Direction(direction);
            var beamSettings = new BeamOnPathSettings(Document, _state.SectionData, path, beamDirection);
            beamSettings.RotationAngle = angle;
            beamSettings.Trim = _state.Trim;
            beamSettings.IsWithConsiderationCrossSectionOrientation = _withParameterization;
            var result = _beamsOnPathFactory.CreateBeamOnPath(beamSettings);
            return result.GetBeam();
        }

        /// <summary>
        /// Acts on the object under the cursor according to the current step, then always refreshes
        /// the menu and decorations, even when nothing was picked.
        /// </summary>
        protected override void OnCursor(CommandCursorEventArgs e)
        {
            base.OnCursor(e);
            var cursor = (CursorEventArgs)e.Args;
            if (cursor.SelectedObject != null)
            {
                // State 0 is the path step: a picked Path3D becomes a beam at once.
                if ((int)_currentFunction == 0)
                {
                    if (cursor.SelectedObject is Path3D)
                    {
                        var selectPath = cursor.SelectedObject as Path3D;
                        HandleAuxiliaryLine(cursor.Document, selectPath);
                    }
                }
                else if (_currentFunction == PathState.SelectPoints)
                {
                    // Each picked node or vertex appends its point to the polyline in pick order,
                    // so three picks give a polyline through three points. Assembly nodes are
                    // first re-created as references in the cursor's document.
                    if (cursor.SelectedObject is Node3D)
                    {
                        var selectNode = cursor.SelectedObject as Node3D;
                        if (Document3D.GetAssemblyContextData3D(cursor.Document) != null)
                        {
                            selectNode = selectNode.CreateReference(cursor.Document) as Node3D;
                        }

                        _pathAutoMenu.ReplaceObject(selectNode);

                        if (Path == null)
                        {
                            Path = new PolylineSplinePath3D(Document);
                            AddModelObject(Path);
                        }

                        Path.Points.Add(selectNode.Geometry.Point);
                        AddMark(selectNode, MarkManager.Style.Point);
                        Path.Regenerate(true);
                        Document.ApplyChanges(true);
                    }
                    else
                    {
                        var topolReference = cursor.SelectedObject as TopolReference;
                        if (topolReference != null)
                        {
                            var vertex = topolReference.Topol as ModelVertex;
                            var selectNode = vertex?.Point.Owner;
                            _pathAutoMenu.ReplaceObject(selectNode);
                            if (Path == null)
                            {
                                Path = new PolylineSplinePath3D(Document);
                                AddModelObject(Path);
                            }

                            Path.Points.Add((topolReference.Topol as ModelVertex).Point);
                            AddMark(selectNode, MarkManager.Style.Point);
                            Path.Regenerate(true);
                            Document.ApplyChanges(true);
                        }
                    }
                }
                else if (_currentFunction == PathState.DirectionSelect)
                {
                    var doc = cursor.Document;
                    var selectObject = cursor.SelectedObject;
                    var directionHolder = _state.DirectionHolder;
                    // The old direction holder is taken off the panel before the new object is
                    // added, so the panel keeps one direction object.
                    _pathAutoMenu.RemoveObject(directionHolder);

                    if (cursor.SelectedObject is TopolReference)
                    {
                        // A topological pick is turned into a reference object. Across documents
                        // in an assembly the reference is made in the cursor's document.
                        _pathAutoMenu.AddObject(Document3D.GetAssemblyContextData3D(doc) != null
                            && selectObject.Document != doc
                                ? (selectObject as TopolReference).Topol.CreateReference(doc)
                                : (selectObject as TopolReference).Topol.CreateReference());
                    }
                    else
                    {
                        _pathAutoMenu.AddObject(selectObject);
                    }

                    // Read after the new object has been added. The direction is then recomputed
                    // per beam against that beam's own path, and beams with no resulting direction
                    // keep their old one.
                    var haveDirectionHolder = _state.DirectionHolder != null;
                    foreach (var beam in _beams)
                    {
                        var newDirection = RalreRioObjectFinder.FindDirection(
                            cursor.SelectedObject, doc, beam.Path);
                        if (newDirection != null)
                        {
                            if (haveDirectionHolder)
                            {
                                beam.Direction = newDirection;
                            }
                            else
                            {
                                beam.Direction = new Direction(newDirection);
                            }

                            beam.Regenerate();
                        }
                    }

                    doc.ApplyChanges();
                }
                else if (_currentFunction == PathState.SelectBeam)
                {
                    var operation = cursor.SelectedObject as Operation;
                    if (operation != null)
                    {
                        AddBeamToGroup(operation);
                    }
                }
            }

            InitializeMenu();
            InitializeDecoration();
        }

        /// <summary>
        /// Loads the changed item into the panel and returns to the step saved before beam picking.
        /// </summary>
        protected override void OnSelectedObjectChanged(ModelObject changedObject, ItemData item)
        {
            _pathAutoMenu?.LoadItem(item);
            _currentFunction = _lastFunction;
            InitializeMenu();
        }

        /// <summary>
        /// Установить свето-декорации на кривые при выборе их в качестве свойства
        /// </summary>
        private void InitializeDecoration()
        {
            try
            {
                _decorationManager = DecorationManager.GetManager(Document);
                _decorationManager.RemoveAllDecorations();
                foreach (var beam in _beams)
                {
                    var dd = beam.Descriptor;
                    if (dd != null)
                    {
                        var decorations = dd.GetDecorations(200d, 4f, 8f);
                        foreach (var decoration in decorations)
                        {
                            _decorationManager.AddDecoration(decoration);
                        }
                    }
                }
            }
            catch (Exception)
            {
                if (_decorationManager == null) return;
                try
                {
                    _decorationManager.RemoveAllDecorations();
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Clears the document selection, and in the direction step only selects each beam's
        /// operation so the user can see which beams the direction applies to.
        /// </summary>
        private void UpdateSelection()
        {
            Document.Selection.DeselectAll();
            if (_currentFunction != PathState.DirectionSelect) return;
            foreach (var beam in _beams)
            {
                var operation = beam.Operation;
                if (operation != null)
                {
                    Document.Selection.Select(operation);
                }
            }
        }

        /// <summary>
        /// Takes over the beam of a picked operation (as the command does with the
        /// operations it is started on) and goes back to the step kept before beam picking.
        /// </summary>
        private void AddBeamToGroup(Operation operation)
        {
            var beam = BeamOnPath.CheckGroup(operation, Document, _state.SectionData, ParamStorageId);
            if (beam != null)
            {
                _beams.Add(beam);
                _pathAutoMenu.ActivateObject(beam.Path);
                MarkObject(operation);
            }
            // The step is restored whether or not the operation held a beam.
            _currentFunction = _lastFunction;
        }

        /// <summary>
        /// Определить направление по умолчанию
        /// </summary>
        /// <param name="path"> Выбраная полилиния </param>
        /// <returns></returns>
        private BaseDirection DefineDefaultDirection(Path3D path)
            => RalreRioObjectFinder.FindDirection(FindFactory.FindLCS(Document), Document, path);

        /// <summary>
        /// Определить плоскость по умолчанию
        /// </summary>
        private Workplane DefineDefaultWorkPlane(Document doc, Path3D path)
        {
            Workplane resultWorkPlane = null;
            if (IsWire(path))
            {
                var modelPoint3Ds = ConvertPathToWire(path);
                if (modelPoint3Ds.Length != 0)
                {
                    OnPointsWorkplane workplane3 = new OnPointsWorkplane(doc)
                    {
                        FirstPointOnWorkplane = modelPoint3Ds[0],
                        SecondPointOnWorkplane = modelPoint3Ds[1],
                        ThirdPointOnWorkplane = modelPoint3Ds[2]
                    };
                    workplane3.Location = modelPoint3Ds[0];
                    workplane3.Regenerate(true);
                    resultWorkPlane = workplane3;
                }
            }
            return resultWorkPlane;
        }

        /// <summary>
        ///  Проверка на кривую
        /// </summary>
        private bool IsWire(Path3D path)
        {
            bool result = false;
            if (path != null)
            {
                if (path.Path3DSegments.Length > 0)
                {
                    _ = path.Path3DSegments[0].Type;
                    result = true;
                }
                if (result == false)
                {
                    if (path.Path3DSegments.Length == 2)
                    {
                        _ = path.Path3DSegments[1].Type;
                    }
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Составление кривой из переданного пути
        /// </summary>
        private ModelPoint3D[] ConvertPathToWire(Path3D path)
        {
            var result = new List<ModelPoint3D>();
            ModelEdge edgeFirst = path.Geometry.Contour[0].Edges[0] as ModelEdge;
            ModelEdge edgeSecond = null;
            if (path.Path3DSegments.Length > 1)
            {
                edgeSecond = path.Geometry.Contour[0].Edges[1] as ModelEdge;
            }
            if (edgeSecond == null)
            {
                if (!(edgeFirst.Geometry.Curve is BaseLineCurve))
                {
                    var wirePointFirst = new OnWirePoint(path.Document);
                    wirePointFirst.Path = edgeFirst.Geometry.Wire;
                    wirePointFirst.Reference = OnWirePoint.ReferenceType.WorldCoordinateSystem;
                    wirePointFirst.Parameterization = OnWirePoint.ParameterizationType.NormalizedParameter;
                    wirePointFirst.Param = (Parameter)0.5;
                    wirePointFirst.Regenerate(true);

                    ModelPoint3D firstPoint = (edgeFirst.Vertices[0] as ModelVertex).Geometry.Point;

                    ModelPoint3D lastPoint = (edgeFirst.Vertices[1] as ModelVertex).Geometry.Point;

                    ModelPoint3D middlePnt = wirePointFirst.Geometry.Point;

                    result.Add(firstPoint);
                    result.Add(middlePnt);
                    result.Add(lastPoint);
                }
            }
            else
            {
                ModelPoint3D firstPoint = (edgeFirst.Vertices[0] as ModelVertex).Geometry.Point;

                ModelPoint3D secondPoint = (edgeSecond.Vertices[1] as ModelVertex).Geometry.Point;
                if (firstPoint.Distance(secondPoint) <= 0.00001)
                {
                    if (!(edgeSecond.Geometry.Curve is BaseLineCurve))
                    {
                        OnWirePoint wirePointSecond = new OnWirePoint(path.Document);
                        wirePointSecond.Path = edgeSecond.Geometry.Wire;
                        wirePointSecond.Reference = OnWirePoint.ReferenceType.WorldCoordinateSystem;
                        wirePointSecond.Parameterization = OnWirePoint.ParameterizationType.NormalizedParameter;
                        wirePointSecond.Param = (Parameter)0.5;
                        wirePointSecond.Regenerate(true);
                        ModelPoint3D middlePoint = wirePointSecond.Geometry.Point;
                        result.Add(firstPoint);
                        result.Add(middlePoint);
                        result.Add(secondPoint);
                    }
                }
                else
                {
                    ModelPoint3D thirdPoint = (edgeFirst.Vertices[1] as ModelVertex).Geometry.Point;
                    result.Add(firstPoint);
                    result.Add(thirdPoint);
                    result.Add(secondPoint);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Cancels the open change block, which discards every uncommitted edit. When an existing
        /// beam was being edited and never committed, each beam, its operation and its model
        /// objects are regenerated after the cancel. All beams are then disposed.
        /// </summary>
        public override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);
            if (Document.IsChanging())
            {
                Document.CancelChanges();
            }

            if (_isEditing && !_applyChanges)
            {
                foreach (var beam in _beams)
                {
                    beam.Regenerate();
                    var operation = beam.Operation;
                    var modelObjects = beam.GetModelObjects(operation);

                    operation.Regenerate(false);
                    foreach (var mo in modelObjects)
                    {
                        mo.Regenerate(false);
                    }
                }
            }
            _beams.ForEach(b => b.Dispose());

            // Removing decorations, disposing the panel and the forced collection run only if
            // InitializeDecoration obtained a manager.
            if (_decorationManager == null) return;
            _decorationManager.RemoveAllDecorations();
            _decorationManager = null;
            PropertiesWindow.Dispose();
            GC.Collect();
        }

        #region Auto Menu

        /// <summary>
        /// Replays a favourite's stored values through the same handlers a user edit would use:
        /// angle, then the trim mode of the first item other than WithCutting (null if none, which
        /// turns orientation off), then section, then profile.
        /// </summary>
        private void _pathAutoMenu_FavoriteItemChanged(object sender, EventArgs e)
        {
            _pathAutoMenu_AngleChanged(this, new ParameterChangedArgs(_state.RotationAngle));
            SelectionMode? mode = _state.TrimTarget.Items.FirstOrDefault(t => t.Mode != SelectionMode.WithCutting)?.Mode;
            ApplyParameterizationMode(mode);
            _pathAutoMenu_SectionChanged(this, new ValidationArgs(_state.Section));
            _pathAutoMenu_FavoriteItemSelected(this, new FavoriteItemArgs(_state.SectionData.Profile, _state.SectionData.Name));
        }

        /// <summary>
        /// Writes the new angle into every beam and applies it. Unlike the section and mirror
        /// handlers it does not check _authorize.
        /// </summary>
        private void _pathAutoMenu_AngleChanged(object sender, ParameterChangedArgs e)
        {
            foreach (var beam in _beams)
            {
                beam.RotationAngle = e.Value;
                beam.Regenerate();
            }
            Document.ApplyChanges();
            InitializeDecoration();
        }

        /// <summary>
        /// Switching to path mode discards any polyline being built. Switching to points clears the
        /// picked objects and disables the trim panel. Any other criteria value throws.
        /// </summary>
        private void _pathAutoMenu_SelectionModeChanged(object sender, SelectionChangedArgs e)
        {
            switch (e.Criteria)
            {
                case FilterCriteria.ByPath:
                    _currentFunction = PathState.SelectPath;
                    DeletePath();
                    _pathAutoMenu.ReloadSelection();
                    break;
                case FilterCriteria.ByPoints:
                    _currentFunction = PathState.SelectPoints;
                    _pathAutoMenu.ClearSelectedObjects();
                    _pathAutoMenu.DisableTrimPanel();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            GoToNamedState((int)_currentFunction);
            InitializeMenu();
            InitializeDecoration();
            UpdateSelection();
        }

        private void _pathAutoMenu_TrimModeChanged(object sender, TrimModeEventArgs e)
        {
            ApplyParameterizationMode(e.Mode);
        }

        /// <summary>
        /// Orientation is considered only for a mode that has a value and is not WithCutting; for
        /// example null or WithCutting both give false. _withParameterization follows the beams, so
        /// with no beams it keeps its old value.
        /// </summary>
        private void ApplyParameterizationMode(SelectionMode? mode)
        {
            foreach (var beam in _beams)
            {
                beam.IsWithConsiderationCrossSectionOrientation = mode.HasValue && mode != SelectionMode.WithCutting;
                _withParameterization = beam.IsWithConsiderationCrossSectionOrientation;
                beam.Regenerate();
            }
            InitializeMenu();
            Document.ApplyChanges();
        }

        /// <summary>
        /// For each removed object, finds the beam whose path has the same ObjectId. Its helper
        /// object is queued for deletion at commit, the beam is released and removed, and the loop
        /// stops at the first match. Failures are logged as warnings, and the panel and menu are
        /// refreshed after each removed object.
        /// </summary>
        private void _pathAutoMenu_ObjectsRemoved(object sender, ObjectChangedArgs e)
        {
            foreach (var removedObject in e.Objects)
            {
                if (removedObject != null)
                {
                    try
                    {
                        for (int i = 0; i < _beams.Count; i++)
                        {
                            if (_beams[i].Path.ObjectId == removedObject.ObjectId)
                            {
                                var helperObject = _beams[i].HelperObject;
                                if (helperObject != null)
                                {
                                    Document.Selection.Deselect(removedObject);
                                    _helpersObjects.Add(helperObject);
                                }
                                _beams[i].Release(false);
                                _beams.RemoveAt(i);
                                break;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        _logger.Warn(ApplicationSession.RemoveBeamFailedMessage);
                    }
                }
                _pathAutoMenu.DisableTrimPanel();
                InitializeMenu();
                InitializeDecoration();
                UpdateSelection();
            }
        }

        /// <summary>
        /// Clears every beam's direction. Regeneration and apply happen only when _authorize is
        /// set.
        /// </summary>
        private void _pathAutoMenu_MirrorChanged(object sender, EventArgs e)
        {
            foreach (var beam in _beams)
            {
                beam.Direction = null;
                if (_authorize)
                {
                    beam.Regenerate();
                }
            }
            if (_authorize)
            {
                Document.ApplyChanges(true);
            }
            InitializeDecoration();
        }

        /// <summary>
        /// Задать направление по объекту
        /// </summary>
        private void _pathAutoMenu_SetDirection(object sender, EventArgs e)
        {
            _currentFunction = PathState.DirectionSelect;
            GoToNamedState((int)_currentFunction);
            InitializeMenu();
            InitializeDecoration();
            UpdateSelection();
        }

        /// <summary>
        /// Writes the new section into the shared state and into each beam's section data,
        /// assigning the data back through the setter so the beam sees the change.
        /// </summary>
        private void _pathAutoMenu_SectionChanged(object sender, ValidationArgs e)
        {
            var section = e.Section;
            _state.SectionData.Section = section;
            foreach (var beam in _beams)
            {
                var sectionData = beam.SectionData;
                sectionData.Section = section;
                beam.SectionData = sectionData;
                if (_authorize)
                {
                    beam.Regenerate();
                }
            }
            if (_authorize) Document.ApplyChanges();
            InitializeDecoration();
        }

        /// <summary>
        /// If the shared orientation is the common placeholder, each beam's own orientation is
        /// written into the shared data before that data is assigned to the beam, so that beam
        /// keeps its orientation while the profile changes.
        /// </summary>
        private void _pathAutoMenu_FavoriteItemSelected(object sender, FavoriteItemArgs e)
        {
            var sectionData = _state.SectionData;
            if (sectionData == null) return;
            var orientation = sectionData.Orientation;
            foreach (var beam in _beams)
            {
                if (orientation == Resources2.CommonOrientation)
                {
                    _state.SectionData.Orientation = beam.SectionData.Orientation;
                }
                beam.SectionData = _state.SectionData;
                if (_authorize)
                {
                    beam.Regenerate();
                }
            }
            if (_authorize) Document.ApplyChanges();
            InitializeDecoration();
        }

        #endregion

        /// <summary>
        /// Marks the object in the document selection, without making it the ordinary selection.
        /// </summary>
        private void MarkObject(ModelObject modelObject)
        {
            Document.Selection.Select(modelObject, SelectionContainer.MarkType.Marked);
        }

        private void SelectObject(ModelObject modelObject)
        {
            Document.Selection.Select(modelObject, SelectionContainer.MarkType.Marked);
        }
    }
}
