/*
 * Runs an interactive command that places beam features of a chosen profile at picked points or
 * coordinate systems in a 3D document, or places copies of fragment operations handed in
 * beforehand, and then lets the user set end point, direction and rotations. Picks reach
 * HandleStateCommand, which routes them by the current category to the start-point, end-point,
 * direction or operation handler. Each start pick builds a feature, wraps it in a PlacementEditor,
 * and the first editor leads the later ones. The properties window and the lead editor report
 * changes through events that push profile, fix point kind, parameter and transform onto the
 * features. All edits happen inside a document change set opened at initialization; F5 commits it,
 * Escape and exit cancel it, and each reopens a fresh set.
 */
using IServiceContext = Bootstrap.IResolver;
using IBeamSettings = Profiles.IRecordRepository;
using CommandSource = App.Commands.MainPlugin;
using KeyCommandEventArgs = App.Commands.KeyPressArgs;
using StateCommandEventArgs = App.Selection.PickEventArgs;
using ControlEventArgs = a.ControlEventArgs;
using ObjectEventArgs = a.ObjectEventArgs;
using LoggingExtensions = Logging.LoggerExtensions;
using StringResources = x.StringResources;
using System;
using System.Collections.Generic;
using System.Linq;
using A;
using a;
using App.Fragments;
using c;
using D;
using E;
using G;
using h;
using WELBETOR.RalreRio.Shared.Classes;
using J;
using j;
using K;
using l;
using M;
using m;
using N;
using NLog;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using x;

namespace RalreRio.Commands.Lcs
{
internal class LcsPlacementCommand : PlacementCommandBase {
    /// <summary>
    /// Flipped by the T key and passed to the lead editor; ResetState leaves it as it is.
    /// </summary>
    private bool isChained = false;
    /// <summary>
    /// Set by AddOperation and never cleared, so UpdateState keeps skipping the start-point state
    /// even after ResetState has emptied features.
    /// </summary>
    private bool hasSourceOperations = false;
    /// <summary>
    /// Direction handed to the lead editor; set by SelectDirection or defaulted by the first
    /// SelectEndPoint, then kept for later picks and resets.
    /// </summary>
    private ModelDirection direction = null;
    /// <summary>
    /// Current picking state: it picks the handler in keyHandlers and, through
    /// SetState((int)category), the active selection filter group.
    /// </summary>
    private Category category = Category.Category1;
    /// <summary>
    /// State to return to when operation picking ends, through Escape or OnCurrentObjectChanged.
    /// </summary>
    private Category previousCategory;

    /// <summary>
    /// Holds each editor made by AddEditor so ResetState can dispose it; F5 also uses its count to
    /// tell whether anything was placed.
    /// </summary>
    private readonly List<IDisposable> disposables = new List<IDisposable>();
    /// <summary>
    /// Features placed or copied in the open change set, in creation order; the first one's
    /// operation supplies the parameters restored at start.
    /// </summary>
    private readonly List<FeatureHandle> features = new List<FeatureHandle>();
    /// <summary>
    /// editors[0] is the lead: it alone subscribes to events and receives parameter, direction and
    /// rotation changes, and the later editors are attached to it.
    /// </summary>
    private readonly List<PlacementEditor> editors = new List<PlacementEditor>();
    private List<ModelPoint3D> selectedPoints = new List<ModelPoint3D>();
    
    private readonly IBeamSettings settings;
    private readonly IFeatureBuilderFactory builderFactory;
    private readonly ILogger logger;
    /// <summary>
    /// Only categories 1, 2, 7 and 9 have handlers; in any other state HandleStateCommand only
    /// refreshes the menu, view and marks.
    /// </summary>
    private readonly Dictionary<Category, Action<KeyEventArgs>> keyHandlers;
    /// <summary>
    /// Holds the current profile, beam parameter, fix point kind and beam object; shared with every
    /// favourite editor and read whenever a new feature is built.
    /// </summary>
    private readonly StraightBeamEditor beamEditor;
    /// <summary>
    /// Shared with the favourite editor; Level0 is a new placement, Level1 one copied operation and
    /// Level2 several.
    /// </summary>
    private readonly CommandStateHolder stateHolder;

    /// <summary>
    /// Made by CreatePropertiesWindow and disposed and nulled by ResetState, which is why most uses
    /// go through the ?. operator.
    /// </summary>
    private StraightBeamFavoriteEditor favoriteEditor = null;

    public LcsPlacementCommand(CommandSource usingParam, Guid commandGuid, IServiceContext ioc) : base(usingParam, commandGuid, ioc) {
      settings = ioc.Get<IBeamSettings>();
      builderFactory = ioc.Get<IFeatureBuilderFactory>();
      logger = ioc.Get<ILogger>();
      keyHandlers = new Dictionary<Category, Action<KeyEventArgs>>
      {
        { Category.Category1, SelectStartPoint },
        { Category.Category2, SelectEndPoint },
        { Category.Category7, SelectDirection },
        { Category.Category9, SelectOperation }
      };
      beamEditor = new StraightBeamEditor(settings);
      stateHolder = new CommandStateHolder();
    }

    /// <summary>
    /// Order matters here: RestoreSourceParameters may empty features before they are examined, the
    /// change set must be open before anything is built, and CreatePropertiesWindow must run before
    /// AddEditor because the first editor shows its transform in that window.
    /// </summary>
    public override void OnInitialize(InitializeEventArgs e) {
      base.OnInitialize(e);    
      stateHolder.CurrentLevel = Level.Level0;
      RegisterFilters();
      selectedPoints = GetSelectedPoints();
      RestoreSourceParameters();
      GetDocument().BeginChanges(CommonStrings.GetChangesName());
      if (hasSourceOperations) {
        if (features.Count > 0) {
            // With exactly one copy, its descriptor, the fragment variable named by GetText45, its
            // fix point kind and its target coordinate system seed beamEditor, so new features
            // match it.
            if (features.Count == 1) {
            stateHolder.CurrentLevel = Level.Level1;
            beamEditor.Profile = features[0].GetDescriptor().GetEditContext();
            beamEditor.BeamParameter = FragmentVariables.Find(features[0].GetOperation() as Fragment3D, StringResources.GetText45(), false, Array.Empty<string>());
            beamEditor.Kind = features[0].GetDescriptor().GetFixPointKind();
            beamEditor.BeamObject = (features[0].GetOperation() as Fragment3D)?.TargetLCS;
          }
          else {
            // With several copies no single parameter fits; Parameter(0) makes CreateAtPoint skip
            // binding, because it binds only non-zero values, and the fix point kind falls back to
            // the enum default.
            stateHolder.CurrentLevel = Level.Level2;
            beamEditor.Profile = features[0].GetDescriptor().GetEditContext();
            beamEditor.BeamParameter = new Parameter(0);
            beamEditor.Kind = default(FixPointKind);
          }
        }
        CreatePropertiesWindow();
        // One editor per copied feature; the first becomes the lead and the rest attach to it.
        foreach (var item in features) {
          AddEditor(item, beamEditor.Profile);
        }
      }
      else {
        CreatePropertiesWindow();
      }
      // Each preselected point, or the target's point, gets its own feature at once, before the
      // first state is set.
      if (selectedPoints.Count > 0) {
        selectedPoints.ForEach(CreateAtPoint);
      }
      UpdateAutomenu();
      UpdateState();
    }

    private ModelObject targetObject;
    private string targetName;
    private PointsLCS pointsLcs;

    /// <summary>
    /// The object the placement starts at (a node, a coordinate system or a vertex picked before the command): only its
    /// point is taken, not the rest of the selection (046's grating placement; call it before initialization).
    /// </summary>
    public void SetTargetObject(ModelObject target) {
      targetObject = target;
    }

    /// <summary>
    /// The file placed at the start point instead of a beam of the chosen profile (046's grating, made and saved before the
    /// command; call it before initialization).
    /// </summary>
    public void SetTargetName(string fileName) {
      targetName = fileName;
    }

    /// <summary>The coordinate system the named file is fixed at (046's grating: the one of its picked points); without it, one at the start point.</summary>
    public void SetPointsLcs(PointsLCS lcs) {
      pointsLcs = lcs;
    }

    /// <summary>The named file placed at the point: a fragment fixed at the given coordinate system, or at one made at the point.</summary>
    private void PlaceNamed(ModelPoint3D point) {
      // Without a given coordinate system, a new one is made at the point with only its origin
      // set. Named placements add nothing to features or editors.
      LCS lcs = pointsLcs ?? new PointsLCS(GetDocument()) { PointToOrigin = point };
      var fragment = new Fragment3D(targetName, GetDocument());
      fragment.FixByFragmentLCS(null, lcs);
      GetDocument().ApplyChanges();
    }

    /// <summary>
    /// Queues an operation to copy; it must be called before OnInitialize, which reads features.
    /// RestoreSourceParameters clears the list unless the first entry wraps a Fragment3D.
    /// </summary>
    public void AddOperation(ModelObject operationToCopy) {
      hasSourceOperations = true;
      FeatureHandle operation = FeatureFactory.FromOperation(operationToCopy as Fragment3D, settings, null);

      features.Add(operation);
    }

    /// <summary>
    /// Starts from the most restrictive styles: until an editor exists only Exit and Start are
    /// live, and Start is shown pressed in the start-point state. Level1 disables Start.
    /// </summary>
    private void UpdateAutomenu() {
      var okStyle = Button.Style.Disabled;
      var exitStyle = Button.Style.Default;
      var startStyle = category == Category.Category1 ? Button.Style.Pressed : Button.Style.Default;
      var endStyle = Button.Style.Disabled;
      var rotateXStyle = Button.Style.Disabled;
      var rotateYStyle = Button.Style.Disabled;
      var rotateZStyle = Button.Style.Disabled;
      var directionStyle = Button.Style.Disabled;

      if (stateHolder.CurrentLevel == Level.Level1) {
        startStyle = Button.Style.Disabled;
      }
      UpdateButtonStyles(ref okStyle, ref endStyle, ref rotateXStyle, ref rotateYStyle, ref rotateZStyle, ref directionStyle);
      BuildAutomenu(okStyle, exitStyle, startStyle, endStyle, rotateXStyle, rotateYStyle, rotateZStyle, directionStyle);
    }

    private void UpdateButtonStyles(
        ref Button.Style ok,
        ref Button.Style end,
        ref Button.Style rotateX,
        ref Button.Style rotateY,
        ref Button.Style rotateZ,
        ref Button.Style directionStyle
    ) {
      // With no editor there is nothing to confirm, turn or aim, so the disabled defaults passed
      // in are kept.
      if (editors.Count <= 0) return;

      ok = Button.Style.Default;
      end = category == Category.Category2 ? Button.Style.Pressed : Button.Style.Default;
      rotateX = Button.Style.Default;
      // Rotation about Y and Z is offered only while the lead editor has no measured point;
      // HandleKey applies the same test to the O and Z keys.
      rotateY = editors[0].GetMeasuredPoint() != null ? Button.Style.Disabled : Button.Style.Default;
      rotateZ = editors[0].GetMeasuredPoint() != null ? Button.Style.Disabled : Button.Style.Default;
      directionStyle = category == Category.Category7 ? Button.Style.Pressed : Button.Style.Default;
    }

    private void BuildAutomenu(
      Button.Style ok,
      Button.Style exit,
      Button.Style start,
      Button.Style end,
      Button.Style rotateX,
      Button.Style rotateY,
      Button.Style rotateZ,
      Button.Style directionStyle
      ) {
      var okButton = new DefaultButton(DefaultButton.Kind.OK, ok);
      var exitButton = new DefaultButton(DefaultButton.Kind.Exit, exit);

      var startButton = new CustomButton(CommandIcons.StartPoint, KeyCode.S, LocalizedResources.LocalizedText26, start);
      var endButton = new CustomButton(CommandIcons.EndPoint, KeyCode.E, LocalizedResources.LocalizedText18, end);
      var rotateXButton = new CustomButton(CommandIcons.RotateX, KeyCode.A, LocalizedResources.LocalizedText23, rotateX);
      var rotateYButton = new CustomButton(CommandIcons.RotateY, KeyCode.O, LocalizedResources.LocalizedText24, rotateY);
      var rotateZButton = new CustomButton(CommandIcons.RotateZ, KeyCode.Z, LocalizedResources.LocalizedText25, rotateZ);
      var directionButton = new CustomButton(CommandIcons.Direction, KeyCode.F, LocalizedResources.LocalizedText21, directionStyle);

      List<Button> items;
      // While an operation is being picked, Exit is the only button.
      if (category == Category.Category9) {
        items = new List<Button>() { exitButton };
      }
      else {
        items = new List<Button>()
        {
        okButton,
        startButton,
        endButton,
        directionButton,
        rotateXButton,
        rotateYButton,
        rotateZButton,
        exitButton
      };
      }
      // Level2 removes Start from the menu instead of showing it disabled.
      if (stateHolder.CurrentLevel == Level.Level2) {
        items.Remove(startButton);
      }
      // The menu is rebuilt from scratch on every call, so styles always reflect the current
      // category, level and editors.
      Automenu = new Automenu(items.ToArray());
      Command.Automenu = Automenu;
    }

    protected override void HandleKey(KeyCommandEventArgs args) {
      KeyEventArgs keyEvent = args.GetKeyArgs();
      // Becomes true only for Escape or right click outside operation picking; the state is then
      // reset without a new properties window, and the command goes back to its previous state
      // instead of refreshing the menu.
      bool shouldExitFromCurrentState = false;
      switch (keyEvent.Code) {
        case KeyCode.S:
          category = Category.Category1;
          break;
        case KeyCode.E:
          // Keys that need a placed feature do nothing when there is no editor, matching the
          // disabled buttons.
          if (editors.Count > 0) {
            category = Category.Category2;
          }
          break;
        case KeyCode.A:
          if (editors.Count > 0) {
            editors[0].RotateAboutX();
          }
          break;
        case KeyCode.O:
          if (editors.Count > 0 && editors[0].GetMeasuredPoint() == null) {
            editors[0].RotateAboutY();
          }
          break;
        case KeyCode.Z:
          if (editors.Count > 0 && editors[0].GetMeasuredPoint() == null) {
            editors[0].RotateAboutZ();
          }
          break;
        case KeyCode.F:
          if (editors.Count > 0) {
            category = Category.Category7;
          }
          break;
        // T toggles chaining on the lead editor; no menu button maps to it.
        case KeyCode.T:
          if (editors.Count > 0) {
            isChained = !isChained;
            editors?[0].ApplyChaining(isChained);
          }
          break;
        case KeyCode.F1:
          Application.ShowHelp();
          break;
        // F5 commits the open change set and the favourite edits, then, if anything was placed,
        // cancels the now-empty set; a fresh one is always reopened so the next beam starts clean.
        case KeyCode.F5:
          favoriteEditor?.CommitChanges();
          GetDocument().ApplyChanges(true);
          GetDocument().EndChanges();
          if (disposables.Count > 0) {
            ResetState(shouldExitFromCurrentState);
          }
          else {
            GetDocument().BeginChanges(CommonStrings.GetChangesName());
          }
          break;
        case KeyCode.Escape:
        case KeyCode.MouseRight:
          // During operation picking, Escape only leaves that picking and restores the state saved
          // in previousCategory.
          if (category == Category.Category9) {
            category = previousCategory;
            UpdateAutomenu();
            UpdateState();
          }
          else {
            shouldExitFromCurrentState = true;
            ResetState(shouldExitFromCurrentState);
          }
          break;
        default:
          break;
      }
      if (!shouldExitFromCurrentState) {
        UpdateAutomenu();
        UpdateState();
      }
      else {
        Command.GoToPrevState();
      }
    }

    /// <summary>
    /// Cancels the uncommitted changes, disposes every editor and the favourite editor, empties the
    /// lists and returns to start-point picking, then opens a fresh change set. Pass true when
    /// leaving, so no new properties window is made. direction, isChained and hasSourceOperations
    /// survive the reset.
    /// </summary>
    private void ResetState(bool shouldExitFromCurrentState) {
      ClearMarks();
      GetDocument().CancelChanges();
      disposables.ForEach(v => v.Dispose());
      disposables.Clear();
      PropertiesWindow = null;
      editors.Clear();
      features.Clear();
      category = Category.Category1;
      favoriteEditor?.Dispose();
      favoriteEditor = null;
      GetDocument().BeginChanges(CommonStrings.GetChangesName());
        if (!shouldExitFromCurrentState) {
            CreatePropertiesWindow();
        }
    }

    /// <summary>
    /// A target file name bypasses beam building entirely and places that file instead.
    /// </summary>
    private void CreateAtPoint(ModelPoint3D point) {
      if (targetName != null) {
        PlaceNamed(point);
        return;
      }
      bool baseHasMirroring = false;

      // The active coordinate system only supplies the fallback X axis below.
      LCS lcs = LcsHelper.GetActiveLcs(GetDocument());
      LCS newLCS;
      // A point that belongs to a coordinate system reuses that system; a reference system is
      // first resolved to the one it refers to.
      if (point.Owner is LCS) {
        newLCS = point.Owner as LCS;
          if (newLCS is ReferenceLCS) newLCS = GeometryResolver.Resolve(newLCS);
      }
      else {
        // Otherwise a new coordinate system is built at the point; its X axis follows the owner
        // when the owner resolves to a ModelDirection, or else the Z direction of the active
        // system.
        ModelDirection convertedDirection = GeometryResolver.Resolve(point.Owner) as ModelDirection;
        newLCS = new PointsLCS(GetDocument())
        {
          PointToOrigin = point,
          DirectionToAxisX = convertedDirection != null
              ? convertedDirection
              : lcs.Geometry.DirectionZ
        };
      }

      newLCS.Transformations.SourceCSType = TransformationLCSType.TransformTargetToSource;
      newLCS.Transformations.AddBaseTransfGroup().Name = CommonStrings.GetTransformationGroupName();
      // Regenerated after its transformation setup so that Geometry.Origin, read on the next
      // lines, is current.
      newLCS.Regenerate(false);
      PlacementParameters parameter = new PlacementParameters(beamEditor.Profile, GetDocument(), newLCS);
      parameter.SetOrigin(new Point3D(newLCS.Geometry.Origin));
      // baseHasMirroring is never set to true, so every feature built here is unmirrored.
      parameter.SetMirrored(baseHasMirroring);
      FeatureHandle builder = builderFactory.Create(parameter).Build();

      // Only the steps after Build are guarded; their errors are logged, not thrown, so one failed
      // placement does not end the command.
      try {
        features.Add(builder);
        Parameter parameterForMirroring = beamEditor.BeamParameter;
        // A parameter whose value is 0, as Level2 sets it, leaves the new feature unbound; any
        // other value is bound and the feature refreshed.
        if (parameterForMirroring != null && ParameterValues.GetValue(parameterForMirroring) != 0) {
          builder.BindParameter(parameterForMirroring);
          builder.Refresh(false);
        }
        AddEditor(builder, beamEditor.Profile);
        GetDocument().ApplyChanges();
      }
      catch (Exception ex) {
        LoggingExtensions.LogError(logger, StringResources.GetText43(), ex);
      }
    }

    public override string Title
      => StringResources.GetText44();

    /// <summary>
    /// Applies the first copied fragment's parameters under the name from GetText36, keeping its
    /// source coordinate system name; in every other case the copy list is emptied, so nothing is
    /// re-placed.
    /// </summary>
    private void RestoreSourceParameters() {
      if (features.Count > 0 && features[0].GetOperation() is Fragment3D) {
        var parameters = FragmentParameters.Create(features[0].GetOperation() as Fragment3D, settings, StringResources.GetText36());
        parameters.SetSourceLcsName((features[0].GetOperation() as Fragment3D)?.SourceLCSName);
        FragmentParameters.Apply(parameters);
      }
      else {
        features.Clear();
      }
    }

    /// <summary>
    /// A target object takes precedence and stands for the whole selection; only its base point is
    /// used when it is a ModelPoint3D. Otherwise each selected 3D object with a ModelPoint3D base
    /// point adds one entry, and anything else is skipped, so the list may be empty.
    /// </summary>
    private List<ModelPoint3D> GetSelectedPoints() {
      List<ModelPoint3D> localPoints = new List<ModelPoint3D>();
      // A target set before the command is the one start point.
      if (targetObject is Object3D target) {
        if (ObjectGeometry.GetBasePoint(target) is ModelPoint3D targetPoint) {
          localPoints.Add(targetPoint);
        }
        return localPoints;
      }
      if (GetDocument().Selection.GetSize() > 0) {
        foreach (ModelObject obj in GetDocument().Selection.GetAllObjects()) {
          if (obj is Object3D) {
            BasePoint3D localPoint = ObjectGeometry.GetBasePoint(obj as Object3D);
            if (localPoint != null && localPoint is ModelPoint3D) {
              localPoints.Add(localPoint as ModelPoint3D);
            }
          }
        }
      }
      return localPoints;
    }

    /// <summary>
    /// Rejects topological picks (faces, edges, vertices) that belong to a feature of this command,
    /// so a new placement cannot use the geometry being placed.
    /// </summary>
    public override void OnSelect(SelectEventArgs e) {
      try {
        bool result = CanSelect(e);
        if (result && e.Object is TopolReference) {
          TopolReference topolReference = e.Object as TopolReference;
          bool isTopolReferenceHandler = false;
          Object3D referenceOwner = topolReference.Topol.CreateReference().Owner as Object3D;
          if (referenceOwner != null) {
            foreach (FeatureHandle operationHandler in features) {
              // Compared by ObjectId of the feature's top operation; for example, a face of a beam
              // built by this command makes the pick fail.
              if (operationHandler.GetOperation().TopOperation.ObjectId == referenceOwner.ObjectId) {
                isTopolReferenceHandler = true;
                break;
              }
            }
          }
          if (isTopolReferenceHandler) {
            result = false;
          }
        }
        e.Result = result;
      }
      catch (Exception) {
        e.Result = false;
      }
    }

    /// <summary>
    /// Group 1 takes points, coordinate systems and LCS Z axes; group 2 takes the same with all
    /// three flags set; group 7 takes axes, faces, edges and vertices for the direction; group 9
    /// takes operations of the type named by GetText41.
    /// </summary>
    private void RegisterFilters() {
      AddFilter(1, ObjectType.Point, LocalizedResources.LocalizedText29, true);
      AddFilter(1, ObjectType.Constraint_LCS, LocalizedResources.LocalizedText14, true);
      AddFilter(1, ObjectType.Constraint_LCSAxisZ, LocalizedResources.LocalizedText09, false);

      AddFilter(2, ObjectType.Point, LocalizedResources.LocalizedText29, true);
      AddFilter(2, ObjectType.Constraint_LCS, LocalizedResources.LocalizedText14, true);
      AddFilter(2, ObjectType.Constraint_LCSAxisZ, LocalizedResources.LocalizedText09, true);

      AddFilter(7, ObjectType.Constraint_LCSAxisZ, LocalizedResources.LocalizedText08, true);
      AddFilter(7, ObjectType.Face, CommonStrings.GetFaceHint(), true);
      AddFilter(7, ObjectType.Edge, CommonStrings.GetEdgeHint(), true);
      AddFilter(7, ObjectType.Vertex, CommonStrings.GetVertexHint(), true);

      AddFilter(9, StringResources.GetText41(), CommonStrings.GetOperationHint(), true);
    }

    /// <summary>
    /// Once copies exist their start is already fixed, so the start-point state is replaced by the
    /// end-point state before it is applied.
    /// </summary>
    protected virtual void UpdateState() {
      if (hasSourceOperations && category == Category.Category1) {
        category = Category.Category2;
      }
      SetState((int)category);
    }

    /// <summary>
    /// A new window is made each time, wired so its events switch the picking state, pass picked
    /// objects to EditObject, or push kind, parameter, profile, transform and favourite changes
    /// onto the features and editors.
    /// </summary>
    private void CreatePropertiesWindow() {
      favoriteEditor = new StraightBeamFavoriteEditor(ServiceContext, beamEditor, stateHolder);
      favoriteEditor.AddChangedHandler(new EventHandler<TransformEventArgs>(OnStartPointRequested));
      favoriteEditor.AddFavoriteAppliedHandler(new EventHandler<TransformEventArgs>(OnEndPointRequested));
      favoriteEditor.AddTransformCommittedHandler(new EventHandler<TransformEventArgs>(OnDirectionRequested));

      favoriteEditor.AddChangedHandler(new EventHandler<ControlEventArgs>(OnObjectPicked));
      favoriteEditor.AddFavoriteAppliedHandler(new EventHandler<ControlEventArgs>(OnObjectSelected));

      favoriteEditor.AddChangedHandler(new EventHandler<ObjectEventArgs>(OnFixPointKindChanged));
      favoriteEditor.AddChangedHandler(new EventHandler<ParameterEventArgs>(OnParameterChanged));
      favoriteEditor.AddChangedHandler(new EventHandler<FavoriteEventArgs>(OnProfileChanged));
      favoriteEditor.AddChangedHandler(new EventHandler<Object3dTransformationForm.ChangedEventArgs>(OnTransformChanged));
      favoriteEditor.AddFavoriteAppliedHandler(new EventHandler(OnFavoriteApplied));
      favoriteEditor.AddChangedHandler(new EventHandler(OnOperationSelectionRequested));
      PropertiesWindow = favoriteEditor;
    }

    /// <summary>
    /// Saves the current state so Escape or OnCurrentObjectChanged can return to it.
    /// </summary>
    private void OnOperationSelectionRequested(Object sender, EventArgs e) {
      previousCategory = category;
      category = Category.Category9;
      UpdateAutomenu();
      UpdateState();
    }

    /// <summary>
    /// Replays the current fix point kind, parameter and profile from beamEditor, in that order, so
    /// an applied favourite reaches every placed feature.
    /// </summary>
    private void OnFavoriteApplied(Object sender, EventArgs e) {
      OnFixPointKindChanged(sender, new ObjectEventArgs(beamEditor.Kind));
      OnParameterChanged(sender, new ParameterEventArgs(beamEditor.BeamParameter));
      OnProfileChanged(sender, new FavoriteEventArgs(beamEditor.Profile));
    }

    /// <summary>
    /// Only the lead editor takes the transformed object; the others are attached to it.
    /// </summary>
    private void OnTransformChanged(Object sender, Object3dTransformationForm.ChangedEventArgs e) {
      if (editors.Count > 0) {
        editors[0].ApplyObject(e.Object3d);
      }
    }

    /// <summary>
    /// Only the first object of the event is edited.
    /// </summary>
    private void OnObjectSelected(Object sender, ControlEventArgs e) {
      if (e?.GetObjects() != null) {
        EditObject(e.GetObjects().First());
      }
    }

    private void OnObjectPicked(Object sender, ControlEventArgs e) {
      if (e?.GetObjects() != null) {
        EditObject(e.GetObjects().First());
      }
    }

    private void OnDirectionRequested(Object sender, TransformEventArgs e) {
      category = Category.Category7;
      UpdateAutomenu();
      UpdateState();
    }

    private void OnEndPointRequested(Object sender, TransformEventArgs e) {
      category = Category.Category2;
      UpdateAutomenu();
      UpdateState();
    }

    private void OnStartPointRequested(Object sender, TransformEventArgs e) {
      category = Category.Category1;
      UpdateAutomenu();
      UpdateState();
    }

    /// <summary>
    /// Changes are applied to the document before the features refresh, and the editors move their
    /// manipulators last, after the geometry has changed.
    /// </summary>
    private void OnFixPointKindChanged(Object sender, ObjectEventArgs e) {
      features.ForEach(v => v.SetFixPointKind(e.GetKind()));
      GetDocument().ApplyChanges();
      features.ForEach(v => v.Refresh(true));
      editors.ForEach(v => v.RefreshManipulators());
    }

    /// <summary>
    /// Shows the lead feature's coordinate system in the window and assigns the window again so the
    /// change is shown.
    /// </summary>
    private void ShowTransform() {
      if (editors.Count <= 0) return;

      favoriteEditor.ShowObjectTransform(editors[0].GetFeature().GetLcs());
      PropertiesWindow = favoriteEditor;
    }

    /// <summary>
    /// Only the lead editor takes the parameter; the others are attached to it in AddEditor.
    /// </summary>
    private void OnParameterChanged(Object sender, ParameterEventArgs e) {
      if (editors.Count <= 0) return;

      editors[0].ApplyParameter(e.GetParameter());
    }

    /// <summary>
    /// The profile goes to every feature first and is applied to the document before the editors
    /// take it as their new context.
    /// </summary>
    private void OnProfileChanged(Object sender, FavoriteEventArgs e) {
      features.ForEach(v => FeatureFactory.ApplyContext(e.GetProfile(), v, GetDocument()));
      GetDocument().ApplyChanges();
      editors.ForEach(v => {
        v.SetContext(e.GetProfile());
        v.RefreshManipulators();
      });
    }

    /// <summary>
    /// The state is reset in a guard so a failure there is logged and base.OnExit still runs.
    /// </summary>
    public override void OnExit(ExitEventArgs e) {
      try {
        ResetState(true);
      }
      catch (Exception ex) {
        LoggingExtensions.LogError(logger, StringResources.GetText42(), ex);
      }
      base.OnExit(e);
    }

    /// <summary>
    /// The lead editor's base point is marked as an anchor and its measured point as a contour;
    /// with no editor the marks are only cleared.
    /// </summary>
    private void UpdateMarks() {
      ClearMarks();
      if (editors.Count <= 0) {
        return;
      }

      if (editors[0].GetBasePoint() != null) {
        AddMark(editors[0].GetBasePoint().Reference, MarkManager.Style.AnchorPoint);
      }
      if (editors[0].GetMeasuredPoint() != null) {
        AddMark(editors[0].GetMeasuredPoint().Reference, MarkManager.Style.Contour);
      }
    }

    /// <summary>
    /// The first editor becomes the lead and subscribes to its change events; each later one hides
    /// its length and attaches to the lead. Every editor is activated and tracked in both editors
    /// and disposables.
    /// </summary>
    private void AddEditor(FeatureHandle operationHandler, EditContext command) {
      PlacementEditor handler = new PlacementEditor(operationHandler, GetDocument(), command);
      if (editors.Count > 0) {
        handler.SetShowLength(false);
        handler.AttachTo(editors[0]);
      }
      else {
        handler.AddValueChangedHandler(new EventHandler<ValueChangedEventArgs2>(OnValueChanged));
        handler.AddFrameChangedHandler(new EventHandler(OnFrameChanged));
        handler.AddLayoutChangedHandler(new EventHandler<double>(OnLengthChanged));
        handler.AddLayoutChangedHandler(new EventHandler(OnLayoutChanged));
        handler.AddFrameChangedHandler(new EventHandler<Guid>(OnIdentifierChanged));
        handler.AddEndDraggedHandler(new EventHandler(OnEndDragged));
        handler.AddFrameChangedHandler(new EventHandler<LCS>(OnEditorLcsChanged));
        handler.AddCommittedHandler(new EventHandler(OnEditorCommitted));
      }
      handler.Activate();
      editors.Add(handler);
      disposables.Add(handler);

      // The transform is shown only when the lead editor is added.
      if (editors.Count != 1) return;

      ShowTransform();
    }

    /// <summary>
    /// Keeps the window's transform in step once the lead editor commits a change.
    /// </summary>
    private void OnEditorCommitted(Object sender, EventArgs e) {
      favoriteEditor?.RefreshTransform();
    }

    /// <summary>
    /// Copies the lead editor's new coordinate system into the window.
    /// </summary>
    private void OnEditorLcsChanged(Object sender, LCS newLCS) {
      favoriteEditor?.ApplyTransform(newLCS);
    }

    private void OnEndDragged(Object sender, EventArgs e) {
      UpdateState();
    }

    private void OnIdentifierChanged(Object sender, Guid e) {
    }
    private void OnLayoutChanged(Object sender, EventArgs e) {
    }

    private void OnLengthChanged(Object sender, double e) {
    }

    /// <summary>
    /// The menu is rebuilt because the lead editor's measured point decides whether Y and Z
    /// rotation are allowed.
    /// </summary>
    private void OnFrameChanged(Object sender, EventArgs e) {
      UpdateAutomenu();
      ClearMarks();
      UpdateMarks();
    }

    /// <summary>
    /// A parameter edited on the lead editor becomes the current one, so later features are bound
    /// to it and the window shows it.
    /// </summary>
    private void OnValueChanged(Object sender, ValueChangedEventArgs2 e) {
      if (e.Value is Parameter parameter) {
        beamEditor.BeamParameter = parameter;
        favoriteEditor.SetParameter(parameter);
      }
    }

    /// <summary>
    /// Dispatches the pick to the handler for the current category, then refreshes menu, view and
    /// marks; errors are logged so a bad pick does not end the command.
    /// </summary>
    protected override void HandleStateCommand(StateCommandEventArgs args) {
      try {
        KeyEventArgs keyArgs = args.GetKeyArgs();
        Action<KeyEventArgs> handler;
        if (keyHandlers.TryGetValue(category, out handler)) {
          handler(keyArgs);
        }
        UpdateAutomenu();
        Redraw();
        UpdateMarks();
      }
      catch (Exception ex) {
        LoggingExtensions.LogError(logger, StringResources.GetText46(), ex);
      }
    }

    /// <summary>
    /// A coordinate system gives its X axis and other objects an automatically chosen direction;
    /// only a ModelDirection result is kept. With no editor the direction is still stored for
    /// later.
    /// </summary>
    private void SelectDirection(KeyEventArgs args) {
      Object3D obj = args.SelectedObject as Object3D;
      if (obj is LCS) {
        BaseDirection baseDirection = GeometryResolver.GetDirection(obj, LCSOrientation.XAxis);
        if (baseDirection != null && baseDirection is ModelDirection) {
          direction = baseDirection as ModelDirection;
          if (editors.Count > 0) {
            ModelObject parameters = favoriteEditor.GetModelObject();
            favoriteEditor.ReloadModelObject(parameters);
            favoriteEditor.SelectModelObject(args.SelectedObject);
            editors[0].SetDirection(direction);
          }
        }
      }
      else {
        BaseDirection baseDirection2 = GeometryResolver.GetDirection(obj, LCSOrientation.Auto);
        if (baseDirection2 != null && baseDirection2 is ModelDirection) {
          direction = baseDirection2 as ModelDirection;
          if (editors.Count > 0) {
            ModelObject parameters2 = favoriteEditor.GetModelObject();
            favoriteEditor.ReloadModelObject(parameters2);
            favoriteEditor.SelectModelObject(args.SelectedObject);
            editors[0].SetDirection(direction);
          }
        }
      }
    }

    private void SelectEndPoint(KeyEventArgs args) {
      BasePoint3D basePoint = ObjectGeometry.GetBasePoint(args.SelectedObject as Object3D);
      if (basePoint != null && basePoint is ModelPoint3D && editors.Count > 0) {
        editors[0].SetBasePoint(basePoint as ModelPoint3D);
        if (direction == null) {
          LCS lCS = LcsHelper.GetActiveLcs(GetDocument());
          direction = lCS.Geometry.DirectionZ;
          // If the active Z direction is almost parallel to the lead feature's axis, Y is used
          // instead: an axis along Z gives a product of 1, so 1 − 1 = 0 < 1E-05 and Y is taken; an
          // axis along X gives 0, so Z stays.
          if (1.0 - Math.Abs(direction * new Direction(editors[0].GetFeature().GetPlacement().GetAxis().GetVector()).NormalizedVector()) < 1E-05) {
            direction = lCS.Geometry.DirectionY;
          }
        }

        favoriteEditor.UpdateModelObject(args.SelectedObject);
        editors[0].SetDirection(direction);
      }
    }

    /// <summary>
    /// A topological pick is turned into the point of its vertex; other objects give their base
    /// point. Each valid pick builds another feature, attached to the lead editor when one exists.
    /// </summary>
    private void SelectStartPoint(KeyEventArgs args) {
      BasePoint3D point = (args.SelectedObject is TopolReference) ? (((args.SelectedObject as TopolReference).Topol.CreateReference(GetDocument()).Topol as ModelVertex).Geometry.Point) : ObjectGeometry.GetBasePoint(args.SelectedObject as Object3D);
      if (point != null && point is ModelPoint3D) {
        favoriteEditor.SetModelObject(args.SelectedObject);
        CreateAtPoint(point as ModelPoint3D);
        return;
      }
    }

    /// <summary>
    /// Picks that are not operations are ignored; an operation is passed to EditObject, and
    /// OnCurrentObjectChanged then restores the earlier state.
    /// </summary>
    private void SelectOperation(KeyEventArgs args) {
      Operation item = args?.SelectedObject as Operation;
      if (item != null) {
        EditObject(item);
      }
    }

    /// <summary>
    /// Passes the new edit context to the window and ends operation picking by going back to the
    /// saved state.
    /// </summary>
    protected override void OnCurrentObjectChanged(ModelObject operationToUpdate, EditContext command) {
        favoriteEditor?.ApplyElement(command);
        category = previousCategory;
        UpdateAutomenu();
        UpdateState();
    }
    }

    /// <summary>
    /// Placement level shared by the command and its favourite editor; GetLevel returns the same
    /// value as CurrentLevel.
    /// </summary>
    internal class CommandStateHolder {
        public Level CurrentLevel { get; set; }

        public Level GetLevel() => CurrentLevel;
    }
}
