/*
 * Drives an interactive 3D modeling command: the user picks a base object, an axis edge and two
 * planes, and the command builds a PointsLCS from them and asks a SizeCalculator to create
 * operations placed in a hierarchy of named object groups. Key presses, cursor picks, dropped
 * items and editor notifications all move a PromptState machine and set selection flags. They also
 * OR bits into a MenuMode changes mask, which tracks how the live parameters differ from the
 * snapshot taken at the last build. Rebuild produces a preview, Apply commits a result and starts
 * a fresh round with the same parameters, and Confirm or exit runs Cleanup, which cancels any open
 * document change. OnInitialize must run first because it opens the document change that every
 * later build and commit relies on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using App.Options.Strings;
using A;
using D;
using E;
using L;
using M;
using a;
using c;
using e;
using h;
using j;
using k;
using l;
using m;

using CommandInfo = App.Commands.MainPlugin;
using CommandOptions = Bootstrap.IResolver;
using DataSource = D.ModelContext;
using ItemValue = D.ItemValue;
using ItemEntity = j.ElementHandle;
using KeyCode = TFlex.Command.KeyCode;
using Application = TFlex.Application;
namespace App.Modeling
{
    using Resources2 = E.Resources2;
using ChangeEventArgs = l.ChangeEventArgs; // 009's A.ChangeEventArgs and a.SelectionEventArgs stand beside these
using SelectionEventArgs = l.SelectionEventArgs;
	/// <summary>
	/// Runs in create mode, or in edit mode when an existing SizeCalculator is passed in. In edit
	/// mode the calculator and its operations are updated in place, never deleted and rebuilt.
	/// </summary>
	internal class PointPatternCommand : PromptCommandBase
	{
		private const double RotationAngle = 90d;

		/// <summary>
		/// Key codes with no named KeyCode member, bound in OnKeyDown; ConfirmKey and EnterKey both
		/// run Confirm.
		/// </summary>
		private const KeyCode HelpKey = (KeyCode)1009;
		private const KeyCode ApplyKey = (KeyCode)1014;
		private const KeyCode ConfirmKey = (KeyCode)1021;
		private const KeyCode EnterKey = (KeyCode)10001;

		/// <summary>
		/// Object-type filters for RegisterControl. GroupObjectType is also the type given to every
		/// Model3DObjectGroup this command creates.
		/// </summary>
		private const ObjectType PointObjectType = (ObjectType)107;
		private const ObjectType NodeObjectType = (ObjectType)23;
		private const ObjectType LcsObjectType = (ObjectType)108;
		private const ObjectType EdgeObjectType = (ObjectType)24;
		private const ObjectType PlaneObjectType = (ObjectType)25;
		private const ObjectType FaceObjectType = (ObjectType)27;
		private const ObjectType FragmentObjectType = (ObjectType)29;
		private const ObjectType GroupObjectType = (ObjectType)29;

		private const TransformationLCSType NewBaseTransformationsType = (TransformationLCSType)3;
		/// <summary>
		/// Mark style applied to each base, axis or plane the user picks.
		/// </summary>
		private const TFlex.Model.Model3D.Visual.MarkManager.Style SelectedStyle = (TFlex.Model.Model3D.Visual.MarkManager.Style)16;

		public PointPatternCommand(CommandInfo info, Document document, CommandOptions options, CommandMode mode, SizeCalculator existingCalculator = null) : base(info, DocumentHelper.GetContext(document), options)
		{
			Document = document;
			// Passing a calculator forces Edit mode whatever mode argument is given.
			this.mode = existingCalculator != null
				? CommandMode.Edit
				: mode;

			logger = options.Resolve<ILogger>();
			dataSource = options.Resolve<DataSource>();

			calculator = existingCalculator;
			// In edit mode the parameters come from the calculator. savedParameters then takes a
			// copy, so the first OnEditorChanged diff is measured against the starting values.
			parameters = existingCalculator != null ? existingCalculator.GetParameters() : new ModelParameters(dataSource);
			savedParameters = new ModelParameters(dataSource);
			savedParameters.Assign(parameters);

			state = PromptState.SelectBase;
			previousState = PromptState.SelectBase;
			changes = MenuMode.None;

			// UI updates stay locked until Cleanup disposes this handle.
			uiLock = Application.LockUpdateUI(Document);
		}

		private readonly Document Document;
		private readonly CommandMode mode;
		private readonly ILogger logger;
		private readonly DataSource dataSource;

		private ModelParameters parameters;
		private ModelParameters savedParameters;

		private SizeCalculator calculator;
		private LCS lcs;
		private ModelObject baseObject;
		private ModelObject axisObject;
		private ModelObject firstPlane;
		private ModelObject secondPlane;

		private PromptState state;
		private PromptState previousState;
		/// <summary>
		/// Bit mask of MenuMode flags collected since the last build or commit. Rebuild,
		/// BuildPreview and BuildResult clear it, and FinishEdit only updates the calculator when
		/// it is non-empty.
		/// </summary>
		private MenuMode changes;

		private bool baseSelected;
		private bool axisSelected;
		private bool firstPlaneSelected;
		private bool secondPlaneSelected;
		private bool built;
		/// <summary>
		/// Quarter turns about Z requested before any LCS exists, kept in the range 0 to 3 and
		/// applied once by UpdateLcs.
		/// </summary>
		private int rotationSteps;

		/// <summary>
		/// axisAligned and rotationApplied stop UpdateLcs and AlignToEdge from adding the same
		/// transformations twice to one LCS; they are cleared whenever the LCS is deleted.
		/// </summary>
		private bool axisAligned;
		private bool rotationApplied;

		private Model3DObjectGroup rootGroup;
		private Model3DObjectGroup assemblyGroup;
		private Model3DObjectGroup stairwayGroup;
		private Model3DObjectGroup stepsGroup;
		private Model3DObjectGroup hornsGroup;

		/// <summary>
		/// Name of the assembly group built by BuildResult or read from the calculator;
		/// RestoreGroups finds the group again by this name.
		/// </summary>
		private string assemblyGroupName;

		private SpiralStairsFavoriteEditor editor;
		private IDisposable uiLock;

		/// <summary>
		/// Operations of the current preview or result; DeletePreview removes the non-null ones
		/// from the document.
		/// </summary>
		private List<Operation> operations = new List<Operation>();


		protected override void OnKeyDown(KeyPressedArgs args)
		{
			base.OnKeyDown(args);

			// The map is rebuilt on each key press; keys not in it do nothing beyond the base
			// handling.
			var dict = new Dictionary<KeyCode, Action>
			{
				[KeyCode.P] = SwitchToBaseSelection,
				[KeyCode.X] = SwitchToAxisSelection,
				[KeyCode.F] = SwitchToFirstPlaneSelection,
				[KeyCode.D] = SwitchToSecondPlaneSelection,
				[KeyCode.A] = RotateX,
				[KeyCode.O] = RotateY,
				[KeyCode.Z] = RotateZ,
				[KeyCode.R] = Rebuild,

				[HelpKey] = TFlex.Application.ShowHelp,
				[ApplyKey] = Apply,
				[ConfirmKey] = Confirm,
				[EnterKey] = Confirm,
			};

			if (dict.TryGetValue(args.GetKey(), out var handler))
			{
				handler();
			}
		}

		private void SwitchToBaseSelection()
		{
			// Only the listed states may switch. Item, part and fragment prompts keep their state,
			// so they must end through Confirm, a drop or a fragment pick. ApplyState still runs
			// either way.
			switch (state)
			{
				case PromptState.Done:
				case PromptState.SelectAxis:
				case PromptState.SelectFirstPlane:
				case PromptState.SelectSecondPlane:
					state = PromptState.SelectBase;
					break;
				default:
					break;
			}
			ApplyState(state, changes, baseSelected, built);
		}

		private void SwitchToAxisSelection()
		{
			switch (state)
			{
				case PromptState.Done:
				case PromptState.SelectBase:
				case PromptState.SelectFirstPlane:
				case PromptState.SelectSecondPlane:
					state = PromptState.SelectAxis;
					break;
				default:
					break;
			}
			ApplyState(state, changes, baseSelected, built);
		}

		private void SwitchToFirstPlaneSelection()
		{
			switch (state)
			{
				case PromptState.Done:
				case PromptState.SelectAxis:
				case PromptState.SelectBase:
				case PromptState.SelectSecondPlane:
					state = PromptState.SelectFirstPlane;
					break;
				default:
					break;
			}
			ApplyState(state, changes, baseSelected, built);
		}

		private void SwitchToSecondPlaneSelection()
		{
			switch (state)
			{
				case PromptState.Done:
				case PromptState.SelectAxis:
				case PromptState.SelectBase:
				case PromptState.SelectFirstPlane:
					state = PromptState.SelectSecondPlane;
					break;
				default:
					break;
			}
			ApplyState(state, changes, baseSelected, built);
		}

		private void Rebuild()
		{
			// BuildPreview clears changes too; clearing it again here keeps the flag off even when
			// the build returns no operations.
			BuildPreview();
			changes = MenuMode.None;
			ApplyState(state, changes, baseSelected, built);
		}

		private void Apply()
		{
			// Edit mode commits in place and ends the command instead of starting another round.
			if (mode == CommandMode.Edit)
			{
				FinishEdit();
				return;
			}

			BuildResult();

			if (ModeCatalog.ApplyEnabled)
			{
				Document.ApplyChanges(ModeCatalog.ApplyOptions);
			}
			Document.FileLinks.RefreshNonActual();
			Document.EndChanges(true, true);

			// The parameters are copied before ResetState and Cleanup, so the next round starts
			// with the values just used.
			var nextParameters = new ModelParameters(dataSource);
			nextParameters.Assign(parameters);

			// ResetState nulls the calculator before Cleanup. Cleanup then skips DeleteOperations,
			// so the result just committed stays in the document.
			ResetState();
			Cleanup();
			RestartSelection();
			ClearGroups();

			parameters = nextParameters;
			savedParameters = new ModelParameters(dataSource);
			savedParameters.Assign(parameters);

			// Cleanup disposed the editor, so EnsureEditor builds a new one. BeginChanges opens a
			// new document change, because the previous one was closed by EndChanges.
			EnsureEditor();
			AttachPropertiesWindow();
			BeginChanges();
			ApplyState(state, changes, baseSelected, built);
		}

		private void FinishEdit()
		{
			logger.Info(StringTable.GetString112());

			// Groups are looked up again by name before the update so the calculator is handed
			// live group objects.
			if (changes != MenuMode.None && calculator != null)
			{
				RestoreGroups();
				calculator.Update(changes, Document, false);
				calculator.SetGroups(assemblyGroup, stairwayGroup, stepsGroup, hornsGroup);
			}

			if (ModeCatalog.ApplyEnabled)
			{
				Document.ApplyChanges(ModeCatalog.ApplyOptions);
			}
			Document.FileLinks.RefreshNonActual();
			Document.EndChanges(true, true);

			logger.Info(StringTable.GetString113());

			Cleanup();
			Command.GoToNextState(null);
		}

		private void Confirm()
		{
			// In an item, part or fragment prompt, Confirm only returns to the state saved when
			// that prompt began. From any other state it ends the command.
			if (state == PromptState.SelectFragment || state == PromptState.SelectItem || state == PromptState.SelectFirstPart ||
				state == PromptState.SelectSecondPart || state == PromptState.SelectThirdPart)
			{
				state = previousState;
				ActivateControls((int)state);
				ApplyState(state, changes, baseSelected, built);
				return;
			}

			// Cleanup cancels any document change still open, so leaving without Apply discards
			// preview geometry.
			Cleanup();
			Command.GoToNextState(null);
		}

		private void ResetState()
		{
			calculator = null;
			operations = new List<Operation>();

			lcs = null;
			baseObject = null;
			axisObject = null;
			firstPlane = null;
			secondPlane = null;

			changes = MenuMode.None;

			baseSelected = false;
			axisSelected = false;
			firstPlaneSelected = false;
			secondPlaneSelected = false;
			built = false;

			rotationSteps = 0;
			axisAligned = false;
			rotationApplied = false;

			state = PromptState.SelectBase;
			previousState = PromptState.SelectBase;

			// The editor is only told to finish here; Cleanup disposes it.
			GetEditor()?.Finish();
		}

		private void ClearGroups()
		{
			assemblyGroup = null;
			stairwayGroup = null;
			stepsGroup = null;
			hornsGroup = null;
		}

		private void UpdateLcs()
		{
			// Editor values take precedence; the picked base and axis are used only when the
			// editor returns null.
			ModelObject origin = GetEditor()?.GetActiveModel() ?? baseObject;
			ModelObject axis = GetEditor()?.GetRootObject() ?? axisObject;

			ModelPoint3D originPoint = ItemFactory.GetOriginPoint(origin, Document);

			ModelEdge edge = null;

			if (axis != null)
			{
				edge = SelectionHelper.GetEdge(axis);
			}

			// The LCS is created once and reused; DeletePreview nulls it so the next update starts
			// a fresh one.
			if (lcs == null)
			{
				lcs = new PointsLCS(Document);
			}

			var pointsLcs = (PointsLCS)lcs;

			if (originPoint != null)
			{
				pointsLcs.PointToOrigin = originPoint;
			}

			if (edge != null)
			{
				AlignToEdge(edge);
			}

			lcs.Regenerate(true);
			ApplyPendingChanges();

			// Rotate and the deferred Z turn both append to the first base group, so at least one
			// must exist.
			if (lcs.Transformations.GetBaseTransfCount() == 0)
			{
				lcs.Transformations.SourceCSType = NewBaseTransformationsType;
				lcs.Transformations.AddBaseTransfGroup();
			}

			// Example: three Z presses before the LCS existed give rotationSteps 3, and a single
			// 270° rotation is added here. rotationApplied stops it from being added again on
			// later updates.
			if (rotationSteps > 0 && !rotationApplied)
			{
				lcs.Transformations.GetBaseTransfGroupAt(0).AddRotateTransf(TransformationCoordinate.Z, 90 * rotationSteps);
				rotationApplied = true;
			}

			lcs.Regenerate(true);
		}

		private void AlignToEdge(ModelEdge edge)
		{
			LCS mainLcs = DocumentHelper.GetMainLcs(Document);
			var pointsLcs = (PointsLCS)lcs;

			// A missing or zero-length edge direction falls back to the main LCS X direction; the
			// Y direction always follows the main LCS Z.
			if (edge.Geometry.Direction != null && edge.Geometry.Direction.Magnitude > 0)
			{
				pointsLcs.DirectionToAxisX = edge.Geometry.Direction;
			}
			else
			{
				pointsLcs.DirectionToAxisX = mainLcs.Geometry.DirectionX;
			}

			pointsLcs.DirectionToAxisY = mainLcs.Geometry.DirectionZ;

			// The fixed 270° X and 90° Z rotations go into a new base group only once per LCS.
			// OnAxisCleared and DeletePreview reset the flag.
			if (axisAligned == false)
			{
				lcs.Transformations.SourceCSType = NewBaseTransformationsType;
				TransformationGroup group = lcs.Transformations.AddBaseTransfGroup();
				group.AddRotateTransf(TransformationCoordinate.X, 270);
				group.AddRotateTransf(TransformationCoordinate.Z, 90);
				axisAligned = true;
			}

			lcs.Regenerate(true);
		}

		private void DeletePreview()
		{
			List<ModelObject> objects = new List<ModelObject>();

			// Operations, groups and the LCS are deleted in one call, followed by a single
			// ApplyChanges.
			objects.AddRange(operations.Where(operation => operation != null));

			if (assemblyGroup != null) objects.Add(assemblyGroup);
			if (stairwayGroup != null) objects.Add(stairwayGroup);
			if (stepsGroup != null) objects.Add(stepsGroup);
			if (hornsGroup != null) objects.Add(hornsGroup);

			if (lcs != null) objects.Add(lcs);

			if (objects.Count > 0)
			{
				Document.DeleteObjects(new ObjectArray(objects), new DeleteOptions(true));
				Document.ApplyChanges();
			}

			lcs = null;
			operations.Clear();

			built = false;
			axisAligned = false;
			rotationApplied = false;
			assemblyGroupName = null;

			ClearGroups();

			// In edit mode the calculator holds the edited object, so it is kept.
			if (mode != CommandMode.Edit)
			{
				calculator = null;
			}
		}

		private void BuildPreview()
		{
			logger.Info(StringTable.GetString114());

			Application.ActiveMainWindow.StartWaitCursor();

			if (mode == CommandMode.Edit)
			{
				// Edit mode updates the existing operations in place and counts them as built
				// without checking any result.
				EnsureCalculator();
				UpdateLcs();
				calculator.Update(changes, Document, false);
				built = true;
			}
			else
			{
				// In create mode the previous preview is deleted first, so repeated rebuilds do
				// not stack copies.
				if (built)
				{
					DeletePreview();
				}

				EnsureCalculator();
				UpdateLcs();

				operations = calculator.Build(lcs, Document, false);

				// built is set only when Build returns at least one operation; a null or empty
				// list leaves it false.
				if (operations != null && operations.Count > 0)
				{
					built = true;

					foreach (ModelObject operation in operations)
					{
						TrackObject(operation);
					}
				}
			}

			ApplyPendingChanges();
			// The snapshot taken after a build is what OnEditorChanged compares against next.
			SaveParameters();

			changes = MenuMode.None;

			ApplyState(state, changes, baseSelected, built);

			Application.ActiveMainWindow.EndWaitCursor();

			logger.Info(StringTable.GetString115());
		}

		private void BuildResult()
		{
			logger.Info(StringTable.GetString116());

			Application.ActiveMainWindow.StartWaitCursor();

			if (built)
			{
				DeletePreview();
			}

			EnsureCalculator();
			UpdateLcs();
			// Groups must exist before Build so the calculator can be given them afterwards.
			CreateGroups();

			calculator.SetMode(mode);
			List<Operation> result = calculator.Build(lcs, Document);
			calculator.SetGroups(assemblyGroup, stairwayGroup, stepsGroup, hornsGroup);
			calculator.SetGroupName(assemblyGroup != null ? assemblyGroup.Name : null);

			// A null result becomes an empty list, so later Clear and Where calls on operations
			// still work.
			operations = result ?? new List<Operation>();

			Document.ApplyChanges();
			Document.Selection.DeselectAll();

			changes = MenuMode.None;

			Application.ActiveMainWindow.EndWaitCursor();

			logger.Info(StringTable.GetString117());
		}

		private void EnsureCalculator()
		{
			// A new calculator gets the current parameters and mode; an existing one only has its
			// parameters replaced.
			if (calculator == null)
			{
				var newCalculator = new SizeCalculator(parameters, logger);
				newCalculator.SetMode(mode);
				calculator = newCalculator;
				return;
			}

			calculator.SetParameters(parameters);
		}

		private void ApplyPendingChanges()
		{
			if (ModeCatalog.ApplyEnabled)
			{
				Document.ApplyChanges(ModeCatalog.ApplyOptions);
			}
			Document.FileLinks.RefreshNonActual();
		}

		private void CreateGroups()
		{
			if (mode == CommandMode.Edit)
			{
				RestoreGroups();
				return;
			}
			EnsureRootGroup();

			// Example: two existing groups matching the lookup name give count 2, so the new name
			// is formatted with 3.
			int count = DocumentHelper.FindGroups(Document, StringTable.GetString118()).Count();
			string name = string.Format(StringTable.GetString119(), count + 1);

			assemblyGroup = new Model3DObjectGroup(Document, name, GroupObjectType);
			rootGroup.Add(assemblyGroup);

			stairwayGroup = CreateChildGroup(Resources2.StairwayGroupName());
			stepsGroup = CreateChildGroup(Resources2.StepsGroupName());
			hornsGroup = CreateChildGroup(Resources2.HornsGroupName());

			assemblyGroupName = name;
		}

		private void RestoreGroups()
		{
			// Without a stored name there is nothing to look up, and the group fields stay as they
			// are.
			if (string.IsNullOrEmpty(assemblyGroupName)) return;

			foreach (Model3DObjectGroup group in Document3D.GetModel3DObjectGroups(Document))
			{
				if (group.Name == assemblyGroupName)
				{
					assemblyGroup = group;
					break;
				}
			}

			if (assemblyGroup == null) return;

			// Each slot takes the first child whose name matches; slots that find no match get a
			// new child group below.
			foreach (Model3DObjectGroup child in GroupHelper.GetChildGroups(assemblyGroup))
			{
				if (stairwayGroup == null && IsGroupName(child.Name, Resources2.StairwayGroupName(), assemblyGroupName))
				{
					stairwayGroup = child;
				}
				else if (stepsGroup == null && IsGroupName(child.Name, Resources2.StepsGroupName(), assemblyGroupName))
				{
					stepsGroup = child;
				}
				else if (hornsGroup == null && IsGroupName(child.Name, Resources2.HornsGroupName(), assemblyGroupName))
				{
					hornsGroup = child;
				}
			}

			if (stairwayGroup == null)
			{
				stairwayGroup = CreateChildGroup(Resources2.StairwayGroupName());
			}

			if (stepsGroup == null)
			{
				stepsGroup = CreateChildGroup(Resources2.StepsGroupName());
			}

			if (hornsGroup == null)
			{
				hornsGroup = CreateChildGroup(Resources2.HornsGroupName());
			}
		}

		private void EnsureRootGroup()
		{
			// The root group is cached after the first lookup, and created only if no group with
			// its name exists.
			if (rootGroup != null) return;

			foreach (Model3DObjectGroup group in Document3D.GetModel3DObjectGroups(Document))
			{
				if (group.Name == Resources2.RootGroupName())
				{
					rootGroup = group;
					break;
				}
			}

			if (rootGroup == null)
			{
				rootGroup = new Model3DObjectGroup(Document, Resources2.RootGroupName(), GroupObjectType);
			}
		}

		private Model3DObjectGroup CreateChildGroup(string name)
		{
			var group = new Model3DObjectGroup(Document, name, GroupObjectType);
			// Requires assemblyGroup to be set; CreateGroups and RestoreGroups only call this
			// after setting it.
			assemblyGroup.Add(group);
			return group;
		}

		private static bool IsGroupName(string name, string baseName, string suffix)
		{
			// A child matches its exact base name, or the base name plus a separator plus the
			// suffix. For example, with base S and suffix G, only S and S, separator, G match; an
			// empty suffix allows only the exact name.
			if (string.IsNullOrEmpty(name))
			{
				return false;
			}

			if (name == baseName)
			{
				return true;
			}

			return !string.IsNullOrEmpty(suffix) && name == baseName + StringTable.GetString120() + suffix;
		}

		public override string GetCommandName()
		{
			return StringTable.GetString121();
		}

		public override void OnInitialize(InitializeEventArgs args)
		{
			base.OnInitialize(args);

			logger.Info(StringTable.GetString122());

			// The document change is opened before anything else so every later edit happens
			// inside it.
			BeginChanges();
			RegisterControls();
			EnsureEditor();
			AttachPropertiesWindow();
			EnsureRootGroup();
			// In edit mode this restores the LCS, group name and selection flag from the
			// calculator before the first ApplyState.
			RestoreFromCalculator();

			ApplyState(state, changes, baseSelected, built);

			Application.ActiveMainWindow.EndWaitCursor();

			logger.Info(StringTable.GetString123());
		}

		public override void OnExit(ExitEventArgs args)
		{
			Cleanup();
			base.OnExit(args);
		}

		// Register user parameter input controls
		private void RegisterControls()
		{
			// Controls that share a first argument form one group offering several object types.
			RegisterControl(4, PointObjectType, Resources2.PointPrompt(), true);
			RegisterControl(4, NodeObjectType, Resources2.NodePrompt(), true);
			RegisterControl(4, LcsObjectType, Resources2.LcsPrompt(), true);

			RegisterControl(3, EdgeObjectType, Resources2.AxisPrompt(), true);

			RegisterControl(5, PlaneObjectType, Resources2.PlanePrompt(), true);
			RegisterControl(5, FaceObjectType, Resources2.FacePrompt(), true);

			RegisterControl(6, PlaneObjectType, Resources2.PlanePrompt(), true);
			RegisterControl(6, FaceObjectType, Resources2.FacePrompt(), true);

			RegisterControl(7, StringTable.GetString124(), Resources2.ParametersImage(), true);
			RegisterControl(7, FragmentObjectType, Resources2.FragmentPrompt(), true);

			RegisterControl(8, StringTable.GetString124(), Resources2.ParametersImage(), true);
			RegisterControl(9, StringTable.GetString124(), Resources2.ParametersImage(), true);
			RegisterControl(10, StringTable.GetString124(), Resources2.ParametersImage(), true);
			RegisterControl(11, StringTable.GetString124(), Resources2.ParametersImage(), true);
		}

		private void EnsureEditor()
		{
			// An existing editor is reset rather than replaced, so its subscriptions stay in
			// place.
			if (editor != null)
			{
				GetEditor()?.Reset();
				return;
			}

			editor = new SpiralStairsFavoriteEditor(Services, mode)
			{
				Caption = Resources2.EditorCaption()
			};
			GetEditor()?.ApplyParameters(parameters);
			SubscribeEditor();
		}

		private IModelNotifier GetEditor()
		{
			return editor;
		}

		private void SubscribeEditor()
		{
			if (GetEditor() == null)
			{
				return;
			}

			// Opened marks parameter changes; Closed, Changed, Refreshed and Started open the item
			// and part prompts; Stopped and Updated jump to base and axis selection.
			GetEditor().AddOpened(OnEditorChanged);
			GetEditor().AddClosed(OnItemRequested);
			GetEditor().AddChanged(OnFirstPartRequested);
			GetEditor().AddRefreshed(OnSecondPartRequested);
			GetEditor().AddStarted(OnThirdPartRequested);
			GetEditor().AddStopped(OnBaseSelectionRequested);
			GetEditor().AddUpdated(OnAxisSelectionRequested);
			GetEditor().AddBaseCleared(OnBaseCleared);
			GetEditor().AddAxisCleared(OnAxisCleared);
		}

		private void OnEditorChanged(object sender, EventArgs args)
		{
			MenuMode difference = parameters.GetChanges(savedParameters);
			// Example: if the diff against the snapshot is None, Parameters is still set, so any
			// editor notification counts as a change.
			changes |= difference != MenuMode.None ? difference : MenuMode.Parameters;
			ApplyState(state, changes, baseSelected, built);
		}

		private void SaveParameters()
		{
			if (savedParameters == null)
			{
				savedParameters = new ModelParameters(dataSource);
			}
			savedParameters.Assign(parameters);
		}

		private void OnBaseSelectionRequested(object sender, EventArgs args)
		{
			SwitchToBaseSelection();
		}

		private void OnAxisSelectionRequested(object sender, EventArgs args)
		{
			SwitchToAxisSelection();
		}

		private void OnBaseCleared(object sender, ChangeEventArgs args)
		{
			// The object named in the event is preferred; the stored base is used when the event
			// carries none.
			ModelObject cleared = (args as SelectionEventArgs)?.GetObjects()?.FirstOrDefault() ?? baseObject;

			if (cleared != null)
			{
				FromObject(cleared);
				ReleaseObject(cleared);
			}

			baseObject = null;
			baseSelected = false;
			changes |= MenuMode.Position;
			state = PromptState.SelectBase;
			ApplyState(state, changes, baseSelected, built);
		}

		private void OnAxisCleared(object sender, ChangeEventArgs args)
		{
			ModelObject cleared = (args as SelectionEventArgs)?.GetObjects()?.FirstOrDefault() ?? axisObject;

			if (cleared != null)
			{
				FromObject(cleared);
				ReleaseObject(cleared);
			}

			axisObject = null;
			axisSelected = false;
			axisAligned = false;
			changes |= MenuMode.Position;
			// Without a base, clearing the axis also sends the user back to base selection.
			state = baseSelected ? PromptState.SelectAxis : PromptState.SelectBase;
			ApplyState(state, changes, baseSelected, built);
		}

		private void OnItemRequested(object sender, EventArgs args)
		{
			// Each sub-prompt remembers the current state so Confirm, a drop or a fragment pick
			// can return to it.
			previousState = state;
			state = PromptState.SelectItem;
			ApplyState(state, changes, baseSelected, built);
		}

		private void OnFirstPartRequested(object sender, EventArgs args)
		{
			previousState = state;
			state = PromptState.SelectFirstPart;
			ApplyState(state, changes, baseSelected, built);
		}

		private void OnSecondPartRequested(object sender, EventArgs args)
		{
			previousState = state;
			state = PromptState.SelectSecondPart;
			ApplyState(state, changes, baseSelected, built);
		}

		private void OnThirdPartRequested(object sender, EventArgs args)
		{
			previousState = state;
			state = PromptState.SelectThirdPart;
			ApplyState(state, changes, baseSelected, built);
		}

		private void RestoreFromCalculator()
		{
			// Does nothing outside edit mode, or when the calculator has no operation to restore.
			if (mode != CommandMode.Edit || calculator == null || calculator.GetOperation() == null) return;
			assemblyGroupName = calculator.GetGroupName();
			lcs = calculator.GetOperation().TargetLCS;

			// Counts the base as selected because the restored LCS already holds the position.
			baseSelected = true;
			changes = MenuMode.None;
			GetEditor()?.ApplyParameters(parameters);
		}

		private void AttachPropertiesWindow()
		{
			PropertiesWindow = editor;
		}

		private void BeginChanges()
		{
			// A change that is already open is reused, not nested.
			if (Document.IsChanging()) return;

			Document.BeginChanges(mode == CommandMode.Edit
				? Resources2.EditChangesName()
				: Resources2.CreateChangesName());
		}

		private void Cleanup()
		{
			ClearMarks();

			// Preview operations are deleted only in create mode; edit mode keeps the edited
			// object.
			if (mode != CommandMode.Edit && calculator != null && calculator.HasOperations())
			{
				calculator.DeleteOperations(Document);
				operations.Clear();
			}

			Document.Selection.DeselectAll();

			if (uiLock != null)
			{
				uiLock.Dispose();
				uiLock = null;
			}

			axisAligned = false;
			rotationApplied = false;

			// Any change still open is cancelled, then links are refreshed and the document fully
			// regenerated to undo preview effects.
			if (Document.IsChanging())
			{
				Document.CancelChanges();
				Document.FileLinks.RefreshAll();
				Document.Regenerate(new RegenerateOptions { Full = true });
			}

			if (editor != null)
			{
				editor.Dispose();
				editor = null;
			}

			if (PropertiesWindow != null)
			{
				PropertiesWindow.Dispose();
				PropertiesWindow = null;
			}

			Application.ActiveMainWindow.StatusBar.UnlockProgress();
			Application.ActiveMainWindow.StatusBar.Prompt = string.Empty;
		}

		protected override void OnCursorEvent(CursorEvent cursorEvent)
		{
			base.OnCursorEvent(cursorEvent);
			ModelObject selected = cursorEvent.GetArgs().SelectedObject;

			// In item and part prompts a click only passes a picked Operation to FromObject; the
			// values themselves arrive through OnObjectDropped.
			switch (state)
			{
				case PromptState.SelectBase:
					PickBase(selected);
					break;
				case PromptState.SelectAxis:
					PickAxis(selected);
					break;
				case PromptState.SelectFirstPlane:
					PickPlane(selected, true);
					break;
				case PromptState.SelectSecondPlane:
					PickPlane(selected, false);
					break;
				case PromptState.SelectFragment:
					PickFragment(selected);
					break;
				case PromptState.SelectItem:
				case PromptState.SelectFirstPart:
				case PromptState.SelectSecondPart:
				case PromptState.SelectThirdPart:
					if (selected is Operation operation)
					{
						FromObject(operation);
					}
					break;
			}

			// Every cursor event is marked handled and refreshes the prompt, whether or not
			// anything was picked.
			cursorEvent.GetArgs().Handled = true;
			ApplyState(state, changes, baseSelected, built);
		}

		private void PickBase(ModelObject selected)
		{
			ModelObject resolved = SelectionHelper.Resolve(selected, Document);
			if (resolved == null) return;

			ModelObject previous = baseObject;

			// The previous base, which may be null, is given back to the editor before the new one
			// is added.
			GetEditor()?.InsertObject(previous);
			GetEditor()?.AddObject(resolved);
			baseObject = resolved;
			baseSelected = true;
			changes |= MenuMode.Position;

			// The old object is passed to FromObject before the new one is marked, so only the
			// current pick keeps the selected style.
			FromObject(previous);
			MarkObject(resolved, SelectedStyle);
			ApplySelection(resolved, previous);

			NextState();
		}

		private void PickAxis(ModelObject selected)
		{
			ModelObject resolved = SelectionHelper.Resolve(selected, Document);
			if (resolved == null) return;

			ModelObject previous = axisObject;

			GetEditor()?.DetachObject(previous);
			GetEditor()?.RemoveObject(resolved);
			axisObject = resolved;
			axisSelected = true;
			changes |= MenuMode.Position;

			FromObject(previous);
			MarkObject(resolved, SelectedStyle);
			ApplySelection(resolved, previous);

			NextState();
		}

		private void PickPlane(ModelObject selected, bool first)
		{
			ModelObject plane = SelectionHelper.Resolve(selected, Document);
			// A plane already in either slot is ignored, so the two planes always differ.
			// Re-picking the same plane for the same slot does nothing.
			if (plane == null || ReferenceEquals(plane, firstPlane) || ReferenceEquals(plane, secondPlane)) return;

			// Work planes are always accepted; other objects must be planar within a tolerance of
			// 1e-5.
			if (!(plane is Workplane || ItemFactory.IsPlanar(plane, 1e-5))) return;

			ModelObject previous = first ? firstPlane : secondPlane;
			if (first) { firstPlane = plane; firstPlaneSelected = true; }
			else { secondPlane = plane; secondPlaneSelected = true; }

			// The distance is recomputed only once both planes are set.
			if (firstPlane != null && secondPlane != null)
			{
				UpdateDistance();
			}

			FromObject(previous);
			MarkObject(plane, SelectedStyle);
			ApplySelection(plane, previous);

			NextState();
		}

		private void UpdateDistance()
		{
			// The distance becomes an expression over the two plane names, kept in a variable that
			// is created the first time it is needed.
			DistanceExpression expression = DistanceExpression.Create(firstPlane.Name, secondPlane.Name, StringTable.GetString106());

			if (parameters.GetDistance().Variable == null)
			{
				parameters.GetDistance().Variable = new Variable(Document);
			}
			parameters.GetDistance().Variable.Expression = expression.ToString();
			parameters.GetDistance().Variable.Regenerate(true);

			GetEditor()?.Reset();

			changes |= MenuMode.Parameters;
		}

		private void PickFragment(ModelObject selected)
		{
			Fragment3D fragment = FragmentLookup.FindFragment(selected, Document);
			if (fragment == null) return;

			logger.Info(StringTable.GetString125());

			var fragmentParameters = new ModelParameters(dataSource);
			fragmentParameters.Load(fragment, Document, logger);

			// The diff is taken before Assign; after Assign the two sets would match and the diff
			// would be empty.
			changes |= parameters.GetChanges(fragmentParameters);
			parameters.Assign(fragmentParameters);

			GetEditor()?.ApplyParameters(parameters);

			GetEditor()?.Reset();

			state = previousState;
			logger.Info(StringTable.GetString126());
		}

		protected override void OnObjectDropped(ModelObject target, ItemValue value)
		{
			ItemEntity entity = ItemFactory.FindEntity(value.GetEntry().Guid.ToString(), dataSource, value.GetParameter(), null);
			// A failed lookup still returns to the previous state, so the prompt does not stay
			// stuck.
			if (entity == null)
			{
				logger.Warn(StringTable.GetString127());
				state = previousState;
				return;
			}
			// A drop in any other state sets nothing, but still resets the editor and returns to
			// the previous state.
			switch (state)
			{
				case PromptState.SelectItem:
					parameters.Set(BoolFlag.Yes);
					parameters.Set(ItemFlag.None);
					parameters.Set(entity);
					parameters.Set(entity.GetValue());
					parameters.Set(value.GetParameter());
					changes |= MenuMode.Parameters | MenuMode.Material | MenuMode.Item | MenuMode.Favorite;
					break;
				case PromptState.SelectFirstPart:
					parameters.GetParts().SetFirst(entity);
					parameters.GetParts().SetFirst(entity.GetValue());
					parameters.GetParts().SetFirst(value.GetParameter());
					changes |= MenuMode.Parameters | MenuMode.Stringers;
					break;
				case PromptState.SelectSecondPart:
					parameters.GetParts().SetSecond(entity);
					parameters.GetParts().SetSecond(entity.GetValue());
					parameters.GetParts().SetSecond(value.GetParameter());
					changes |= MenuMode.Parameters | MenuMode.Stringers;
					break;
				case PromptState.SelectThirdPart:
					parameters.GetParts().SetThird(entity);
					parameters.GetParts().SetThird(entity.GetValue());
					parameters.GetParts().SetThird(value.GetParameter());
					changes |= MenuMode.Parameters | MenuMode.Railing;
					break;
			}
			GetEditor()?.Reset();
			state = previousState;
		}

		private void NextState()
		{
			// Each state moves on to the first unselected item in a fixed order. For example,
			// after a base pick with the axis and first plane already set, the next state is
			// SelectSecondPlane; with all four set it is Done.
			switch (state)
			{
				case PromptState.SelectAxis:
					if (!baseSelected) { state = PromptState.SelectBase; return; }
					if (!firstPlaneSelected) { state = PromptState.SelectFirstPlane; return; }
					if (!secondPlaneSelected) { state = PromptState.SelectSecondPlane; return; }
					state = PromptState.Done;
					return;
				case PromptState.SelectBase:
					if (!axisSelected) { state = PromptState.SelectAxis; return; }
					if (!firstPlaneSelected) { state = PromptState.SelectFirstPlane; return; }
					if (!secondPlaneSelected) { state = PromptState.SelectSecondPlane; return; }
					state = PromptState.Done;
					return;
				case PromptState.SelectFirstPlane:
					if (!baseSelected) { state = PromptState.SelectBase; return; }
					if (!axisSelected) { state = PromptState.SelectAxis; return; }
					if (!secondPlaneSelected) { state = PromptState.SelectSecondPlane; return; }
					state = PromptState.Done;
					return;
				case PromptState.SelectSecondPlane:
					if (!baseSelected) { state = PromptState.SelectBase; return; }
					if (!axisSelected) { state = PromptState.SelectAxis; return; }
					if (!firstPlaneSelected) { state = PromptState.SelectFirstPlane; return; }
					state = PromptState.Done;
					return;
				default:
					return;
			}
		}

		private void RotateX()
		{
			Rotate(TransformationCoordinate.X, RotationAngle);
		}

		private void RotateY()
		{
			Rotate(TransformationCoordinate.Y, RotationAngle);
		}

		private void RotateZ()
		{
			// With an LCS present the rotation is applied at once; otherwise the turn is counted
			// and wraps to 0 after four presses.
			if (lcs != null)
			{
				Rotate(TransformationCoordinate.Z, RotationAngle);
				return;
			}

			rotationSteps++;
			if (rotationSteps >= 4)
			{
				rotationSteps = 0;
			}
			ApplyState(state, changes, baseSelected, built);
		}

		private void Rotate(TransformationCoordinate coordinate, double angle)
		{
			// RotateX and RotateY have no deferred path, so without an LCS they do nothing.
			if (lcs == null)
			{
				return;
			}

			if (lcs.Transformations.GetBaseTransfCount() == 0)
			{
				lcs.Transformations.AddBaseTransfGroup();
			}

			lcs.Transformations.GetBaseTransfGroupAt(0).AddRotateTransf(coordinate, angle);

			// The rotation stays in the LCS even when the change is not applied yet.
			if (!ModeCatalog.ApplyEnabled)
			{
				return;
			}

			Document.ApplyChanges(ModeCatalog.ApplyOptions);
		}
	}
}
