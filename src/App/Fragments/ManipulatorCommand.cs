/*
 * Runs an interactive command that gathers picked points and edges into a FragmentBuilder, shows a
 * translation manipulator at each gathered point, and turns them into fragments on preview (R) and
 * commit (F5). Control flows through a state machine: cursor picks, key presses and
 * properties-window events set currentState, picking prompts save the state to return to in
 * previousState, and RefreshAutomenu pushes the automenu, filter state and prompt for the current
 * state. The needsRefresh flag records that inputs changed since the last build, and BuildPreview
 * and ApplyFragments rebuild only when it is set. Document edits live in one change set opened by
 * BeginChangeSet, cancelled before each rebuild and committed by EndChanges in ApplyFragments. The
 * exitCode field tells Cleanup and OnExit whether the command is really ending or only handing
 * control to another command state it will resume from.
 */
using App.Naming;
using App.Text.Railings;
using ParameterDialogs;
using M;
using c;
using D;
using e;
using CommandContext = App.Commands.MainPlugin;
using a;
using VectorMath = App.Config.VectorMath;
using ConnectorLookup = E.ConnectorLookup;
using ManipulatorHelper = App.Fragments.PointReference;
using ParameterValue = J.ParameterValue;
using ObjectList = A.ObjectList;
using ManipulatorEventArgs = App.Fragments.Railings.ManipulatorEventArgs;
using BendOperation = J.BendOperation;
using ObjectRef = F.ObjectRef;
using Result = Gui.DimensionResult;
using OperationFinder = f.OperationFinder;

namespace App.Fragments
{
    /// <summary>
    /// The builder, marks and manipulators persist across state switches and across hand-offs to
    /// child or railing command states; ApplyFragments clears them after a commit, and CancelOrExit
    /// together with Cleanup clears them on exit.
    /// </summary>
    public class ManipulatorCommand : ManipulatorCommandBase
    {
		private PartPropertiesWindow propertiesWindow;
		/// <summary>
		/// Normally one manipulator per gathered point, in the same order as
		/// workingState.GetAllPoints(); null until EnsureManipulators runs in InitializeScene, and
		/// UpdateManipulators indexes it without a null check.
		/// </summary>
		private System.Collections.Generic.List<TFlex.Model.Model3D.Visual.Manipulators.TranslationManipulator> manipulators;
		private TFlex.Model.Model3D.Visual.DecorationManager decorationManager;
		private TFlex.Model.Model3D.Visual.MarkManager markManager;
		/// <summary>
		/// Each entry pairs an object with its highlight style. The list is edited in place and
		/// then handed to markManager.Add again, and each edit in this class is followed by that
		/// call (or by Remove in Cleanup) to make it visible.
		/// </summary>
		private System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<TFlex.Model.Model3D.Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style>> marks;
		/// <summary>
		/// Taken in the constructor; Cleanup disposes it and sets it to null, so a second Cleanup
		/// skips it.
		/// </summary>
		private System.IDisposable uiLock;
		internal TFlex.Model.Document document;
		/// <summary>
		/// Collects the points, input mode, settings and built fragments; nearly every handler
		/// reads or writes it.
		/// </summary>
		internal FragmentBuilder workingState;
		internal ManipulatorMode modeSettings;
		internal AutomenuProvider automenuProvider;
		internal CommandState2 currentState;
		/// <summary>
		/// previousState is the state a picking prompt returns to. The prompt handlers overwrite it
		/// only when the current state is not itself in PromptStates, so a prompt opened from
		/// another prompt still returns to the state outside both.
		/// </summary>
		internal CommandState2 previousState;
		/// <summary>
		/// True when inputs changed since the last fragment build. BuildPreview runs only when it
		/// is set, ApplyFragments rebuilds before committing when it is set, and
		/// AutomenuProvider.Build receives it.
		/// </summary>
		internal bool needsRefresh;
		/// <summary>
		/// BuildPreview does nothing while this is true.
		/// </summary>
		internal bool isLocked;
		/// <summary>
		/// Set only around CreateFragmentsForDocument; while true, OnKeyPressed ignores every key
		/// except Escape, so Escape can still request an abort.
		/// </summary>
		private bool isBusy;
		private ChildCommand childCommand;
		/// <summary>
		/// Why the command last left its own state. None means a real exit, so Cleanup cancels
		/// changes and releases resources; Command, PendingCommand and ChildCommand mean control
		/// went to another command state, and those steps are skipped. OnInitialize resets it to
		/// None on return.
		/// </summary>
		private Gui.ExitCode exitCode;
		/// <summary>
		/// False until the first InitializeScene. It decides whether entry creates the properties
		/// window and imports the document selection, or only reattaches the window and
		/// reinitializes its pages.
		/// </summary>
		private bool isInitialized;
		private readonly DisplaySettings displaySettings;

		public override string GetTitle()
		{
			return StringTable.GetString464();
		}

		#region Phase 0
		/// <summary>
		/// Read when committing and passed to ApplyFragmentSettings.
		/// </summary>
		private bool IsSettingEnabled()
		{
			return this.ReadSetting();
		}

		/// <summary>
		/// Returns null when the base command is not a ProgressCommand, because it uses an as-cast.
		/// </summary>
		internal ProgressCommand GetCustomCommand()
		{
			return base.Command as ProgressCommand;
		}

		/// <summary>
		/// The base class receives the model document resolved by DocumentHelper, while the
		/// document field keeps the target passed in; change sets, selection and lookups here go
		/// through that field.
		/// </summary>
		public ManipulatorCommand(CommandContext context, TFlex.Model.Document targetDocument, ApplicationContext appContext, ManipulatorMode mode) : base(context, global::a.DocumentHelper.GetModelDocument(targetDocument), appContext)
		{
			document = targetDocument;
			workingState = new FragmentBuilder(document);
			// The builder's automatic preview is switched off; fragments are built here explicitly
			// by BuildPreview and ApplyFragments.
			workingState.GetSettings().ShowPreview = false;
			needsRefresh = false;
			currentState = CommandState2.SelectObjects;
			modeSettings = mode;
			automenuProvider = new AutomenuProvider(workingState, modeSettings);
			childCommand = null;
			exitCode = Gui.ExitCode.None;
			isInitialized = false;
			decorationManager = TFlex.Model.Model3D.Visual.DecorationManager.GetManager(document);
			markManager = new TFlex.Model.Model3D.Visual.MarkManager();
			marks = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<TFlex.Model.Model3D.Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style>>();
			// Registers the still-empty list; later edits are pushed by calling Add again with the
			// same list.
			markManager.Add(marks);
			// The lock is held for the whole command and released in Cleanup.
			uiLock = TFlex.Application.LockUpdateUI(document);
			displaySettings = appContext.Get<DisplaySettings>();
		}

		/// <summary>
		/// Fragments from the last build; cleared and refilled on every preview or rebuild, and
		/// cleared after a commit.
		/// </summary>
		private System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D> createdFragments = new System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D>();

		private void AttachPropertiesWindow()
		{
			// Runs on every InitializeScene, including re-entry after a child command, so the base
			// class shows this window again.
			base.PropertiesWindow = propertiesWindow;
		}

		/// <summary>
		/// Connects the window's events to the state handlers. Several Add methods have overloads
		/// with different delegate types, so one Add name can feed different handlers;
		/// AddContextChanged, for example, feeds OnContextItemChanged, OnContextChanged and
		/// OnInputModeChanged.
		/// </summary>
		private void CreatePropertiesWindow()
		{
			propertiesWindow = new PartPropertiesWindow(workingState, this.AppContext);
			propertiesWindow.AddCommitRequested(new System.EventHandler(this.OnCommitRequested));
			propertiesWindow.AddContextChanged(new System.EventHandler<ItemEventArgs>(this.OnContextItemChanged));
			propertiesWindow.AddSelectionChanged(new System.EventHandler(this.OnSelectFragmentRequested));
			propertiesWindow.AddDetailsChanged(new System.EventHandler<ItemEventArgs>(this.OnObjectsRemoved));
			propertiesWindow.AddObjectsChosen(new PanelEvents.ObjectsClearedHandler(this.OnObjectsChosen));
			propertiesWindow.AddContextChanged(new System.EventHandler(this.OnContextChanged));
			propertiesWindow.AddLayoutChanged(new System.EventHandler(this.OnLayoutRequested));
			propertiesWindow.AddDisplayChanged(new System.EventHandler(this.OnDisplayRequested));
			propertiesWindow.AddParameterChanged(new System.EventHandler(this.OnParameterRequested));
			propertiesWindow.AddValidationChanged(new System.EventHandler(this.OnDimensionRequested));
			propertiesWindow.AddModeChanged(new System.EventHandler(OnChildCommandRequested));
			propertiesWindow.AddContextChanged(new System.EventHandler<ManipulatorEventArgs>(this.OnInputModeChanged));
			propertiesWindow.AddLayoutChanged(new System.EventHandler<ItemEventArgs>(OnStartPointCleared));
			propertiesWindow.AddDisplayChanged(new System.EventHandler<ItemEventArgs>(this.OnOriginPointCleared));
			propertiesWindow.AddParameterChanged(new System.EventHandler<ItemEventArgs>(this.OnAxisPointCleared));
			propertiesWindow.AddModelChanged(new System.EventHandler(this.OnCommandRequested));
			propertiesWindow.AddObjectChanged(new System.EventHandler(this.OnObjectChanged));
			propertiesWindow.AddReloadRequested(new System.EventHandler(this.OnReloadRequested));
		}

		private void OnCommitRequested(object sender, System.EventArgs e)
		{
		}

		private void OnContextItemChanged(object sender, ItemEventArgs e)
		{
		}

		/// <summary>
		/// Hands control to RailingCommands.instance.Command. Open changes are cancelled first, and
		/// exitCode Command keeps Cleanup and OnExit from releasing this command's resources, so it
		/// can be resumed.
		/// </summary>
		private void OnCommandRequested(object sender, System.EventArgs e)
		{
			if (document.IsChanging())
				document.CancelChanges();
			exitCode = Gui.ExitCode.Command;
			((TFlex.Command.CustomCommand)this.GetCustomCommand()).GoToNextState((TFlex.Command.CommandState)RailingCommands.instance.Command);
		}

        private void OnObjectChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The same hand-off as OnCommandRequested, but to the pending command and marked with
		/// exitCode PendingCommand.
		/// </summary>
		private void OnReloadRequested(object sender, System.EventArgs e)
		{
			if (document.IsChanging())
				document.CancelChanges();
			exitCode = Gui.ExitCode.PendingCommand;
			((TFlex.Command.CustomCommand)this.GetCustomCommand()).GoToNextState((TFlex.Command.CommandState)RailingCommands.instance.PendingCommand);
		}

        /// <summary>
        /// The child command is created on the first request and reused afterwards. It receives the
        /// current style section as a dimension; when control comes back, OnInitialize reads the
        /// child's section unless the child was cancelled.
        /// </summary>
        private void OnChildCommandRequested(object sender, System.EventArgs e)
		{
			if (null == childCommand)
			{
				childCommand = new ChildCommand(global::a.DocumentHelper.GetModelDocument(document), this.CommandContext, this.AppContext, SideKind.None, ActionKind.Edit);
			}
			exitCode = Gui.ExitCode.ChildCommand;
			childCommand.SetDimension(workingState.GetSettings().GetStyle().GetSection().ToDimension());
			base.Command.GoToNextState((TFlex.Command.CommandState)childCommand);
		}

		/// <summary>
		/// Re-styles marks in two passes. First every RightHalf mark becomes Chosen; FindAll
		/// returns a separate list, so removing from and adding to marks inside the loop does not
		/// disturb the enumeration. Then each chosen object that is marked Chosen becomes
		/// RightHalf, and an unmarked one is added as RightHalf. Example: marks {A RightHalf, B
		/// Chosen} with objects [B, C] gives A Chosen, B RightHalf, C RightHalf. Remove followed by
		/// Add moves the entry to the end of the list.
		/// </summary>
		private void OnObjectsChosen(object sender, System.Collections.Generic.List<TFlex.Model.ModelObject> objects)
		{
			foreach (System.Collections.Generic.KeyValuePair<TFlex.Model.Model3D.Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style> mark in marks.FindAll((System.Collections.Generic.KeyValuePair<TFlex.Model.Model3D.Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style> item) => item.Value == TFlex.Model.Model3D.Visual.MarkManager.Style.RightHalf))
			{
				var chosenMark =
					new System.Collections.Generic.KeyValuePair<TFlex.Model.Model3D.Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style>(
						mark.Key, TFlex.Model.Model3D.Visual.MarkManager.Style.Chosen);
				marks.Remove(mark);
				marks.Add(chosenMark);
			}
			foreach (TFlex.Model.ModelObject chosen in objects)
			{
				int index = marks.FindIndex((System.Collections.Generic.KeyValuePair<TFlex.Model.Model3D.Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style> item) => item.Key == chosen);
				if (index >= 0)
				{
					if (marks[index].Value == TFlex.Model.Model3D.Visual.MarkManager.Style.Chosen)
					{
						marks.Remove(marks[index]);
						marks.Add(new System.Collections.Generic.KeyValuePair<TFlex.Model.Model3D.Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style>(chosen as TFlex.Model.Model3D.Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style.RightHalf));
					}
				}
				else
				{
					marks.Add(new System.Collections.Generic.KeyValuePair<TFlex.Model.Model3D.Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style>(chosen as TFlex.Model.Model3D.Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style.RightHalf));
				}
			}
			markManager.Add(marks);
			this.RefreshAutomenu();
		}

		/// <summary>
		/// Removes each listed object from the builder and from marks, then discards any open
		/// changes, which drops a built preview, and goes back to object gathering. The event args
		/// must be an ObjectList for the cast to succeed.
		/// </summary>
		private void OnObjectsRemoved(object sender, ItemEventArgs e)
		{
			foreach (TFlex.Model.ModelObject removed in ((ObjectList)e).GetItems())
			{
				workingState.RemoveObject(removed);
				int index = marks.FindIndex((System.Collections.Generic.KeyValuePair<TFlex.Model.Model3D.Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style> item) => item.Key == removed);
				if (index >= 0)
				{
					marks.Remove(marks[index]);
				}
			}
			markManager.Add(marks);
			if (document.IsChanging())
				document.CancelChanges();
			// HideManipulators empties the list, so UpdateManipulators creates fresh manipulators
			// for the remaining points; with no points left it returns at once and none are shown.
			this.HideManipulators();
			this.UpdateManipulators();
			currentState = CommandState2.SelectObjects;
			this.RefreshAutomenu();
		}

		/// <summary>
		/// Enters fragment picking after saving the state to return to; OnCursorEvent on a found
		/// fragment, or Escape, restores it.
		/// </summary>
		private void OnSelectFragmentRequested(object sender, System.EventArgs e)
		{
			if (!System.Linq.Enumerable.Contains(PromptStateList.PromptStates, currentState))
				previousState = currentState;
			currentState = CommandState2.SelectFragment;
			this.RefreshAutomenu();
		}

		/// <summary>
		/// The same save-and-switch pattern, for layout joint picking; OnObjectAccepted or Escape
		/// restores previousState.
		/// </summary>
		private void OnLayoutRequested(object sender, System.EventArgs e)
		{
			if (!System.Linq.Enumerable.Contains(PromptStateList.PromptStates, currentState))
				previousState = currentState;
			currentState = CommandState2.SelectLayoutJoint;
			this.RefreshAutomenu();
		}

		/// <summary>
		/// The same save-and-switch pattern, for dimension picking; a resolved pick in
		/// OnCursorEvent or Escape restores previousState.
		/// </summary>
		private void OnDimensionRequested(object sender, System.EventArgs e)
		{
			if (!System.Linq.Enumerable.Contains(PromptStateList.PromptStates, currentState))
				previousState = currentState;
			currentState = CommandState2.SelectDimension;
			this.RefreshAutomenu();
		}

		/// <summary>
		/// The same save-and-switch pattern, for parameter joint picking.
		/// </summary>
		private void OnParameterRequested(object sender, System.EventArgs e)
		{
			if (!System.Linq.Enumerable.Contains(PromptStateList.PromptStates, currentState))
				previousState = currentState;
			currentState = CommandState2.SelectParameterJoint;
			this.RefreshAutomenu();
		}

		/// <summary>
		/// The same save-and-switch pattern, for display joint picking.
		/// </summary>
		private void OnDisplayRequested(object sender, System.EventArgs e)
		{
			if (!System.Linq.Enumerable.Contains(PromptStateList.PromptStates, currentState))
				previousState = currentState;
			currentState = CommandState2.SelectDisplayJoint;
			this.RefreshAutomenu();
		}

		/// <summary>
		/// Only marks the inputs as changed; nothing is rebuilt until a preview or commit.
		/// </summary>
		private void OnContextChanged(object sender, System.EventArgs e)
		{
			needsRefresh = true;
			this.RefreshAutomenu();
		}
		#endregion
		#region Shared Phase
		/// <summary>
		/// Builds the automenu from the current state and refresh flag, installs it on the command,
		/// switches the base filter state to the numeric value of currentState and updates the
		/// prompt. Handlers call it after changing currentState or needsRefresh, so the menu and
		/// picking filters match the state.
		/// </summary>
		internal void RefreshAutomenu()
		{
			this.Automenu = automenuProvider.Build(currentState, needsRefresh); 
			base.Command.Automenu = this.Automenu; 
			base.ApplyState((int)currentState);
			UpdatePrompt();
		}

        private void UpdatePrompt()
        {
	        PromptSetter.SetPrompt(currentState, 0);
        }
		#endregion
		#region Phase 1
        /// <summary>
        /// Runs on first entry and again whenever control returns from a child or railing state.
        /// InitializeScene may set needsRefresh, but the branch below overwrites it: it is true
        /// only when a child command returned without being cancelled, and then the child's
        /// dimension is copied into the style and the window. exitCode is then reset to None, so a
        /// later exit counts as final.
        /// </summary>
        public override void OnInitialize(TFlex.Command.InitializeEventArgs e)
		{
			base.OnInitialize(e);
			this.InitializeScene();
			this.RegisterFilters();
			this.RefreshAutomenu();
			if (Gui.ExitCode.ChildCommand == exitCode && !childCommand.IsCancelled())
			{
				BendOperation dimension = childCommand.GetSection().ToDimension();
				workingState.GetSettings().GetStyle().SetDimension(dimension);
				propertiesWindow.SetStyleDimension(dimension);
				needsRefresh = true;
			}
			else
			{
				needsRefresh = false;
			}
			exitCode = Gui.ExitCode.None;
			// Rebuilt a second time because needsRefresh may have changed since the first refresh.
			this.RefreshAutomenu();
		}

		/// <summary>
		/// On the first run it creates the window, imports the current document selection into the
		/// builder when no hand-off is recorded, and shows the selected objects in the panel. On
		/// later runs it only reattaches the window and reinitializes its pages. Both paths then
		/// make sure the manipulator list exists and place manipulators on the points.
		/// </summary>
		internal virtual void InitializeScene()
		{
			if (!isInitialized)
			{
				this.CreatePropertiesWindow();
				this.AttachPropertiesWindow();
			}
			else
			{
				this.AttachPropertiesWindow();
			}
			if (!isInitialized)
			{
				if (Gui.ExitCode.None == exitCode)
				{
					workingState.AddSelectedObjects();
				}
				if (workingState.HasPoints())
				{
					System.Collections.Generic.List<TFlex.Model.ModelObject> selectedObjects = workingState.SelectedObjects;
					foreach (TFlex.Model.ModelObject selectedObject in selectedObjects)
					{
						propertiesWindow.SetPanelModelObject(selectedObject);
					}
				}
			}
			else
			{
				propertiesWindow.ReinitializePages();
			}
			// EnsureManipulators has to come before UpdateManipulators, which indexes the list
			// without a null check.
			this.EnsureManipulators();
			this.UpdateManipulators();
			if (workingState.HasPoints())
			{
				needsRefresh = true;
			}
			isInitialized = true;
			this.RefreshAutomenu();
		}

		/// <summary>
		/// Each call ties a numeric state id to an object type, or to a type name from the string
		/// table, with a prompt text. The ids are the same kind of number that RefreshAutomenu
		/// passes to ApplyState as (int)currentState, and several types can share one id, as ids 2,
		/// 3, 4 and 23 show.
		/// </summary>
		private void RegisterFilters()
		{
			base.RegisterFilter(2, TFlex.Model.ObjectType.LineSegment, Localization.Resources2.SelectEdge(), true);
			base.RegisterFilter(2, TFlex.Model.ObjectType.Point3D, Localization.Resources2.SelectPoint(), true);
			base.RegisterFilter(3, TFlex.Model.ObjectType.LineSegment, Localization.Resources2.SelectEdge(), true);
			base.RegisterFilter(4, TFlex.Model.ObjectType.LineSegment, Localization.Resources2.SelectEdge(), true);
			base.RegisterFilter(3, TFlex.Model.ObjectType.Point3D, Localization.Resources2.SelectPoint(), true);
			base.RegisterFilter(4, TFlex.Model.ObjectType.Point3D, Localization.Resources2.SelectPoint(), true);
			base.RegisterFilter(5, TFlex.Model.ObjectType.PlaneXY, Localization.Resources2.SelectPlane(), true);
			base.RegisterFilter(17, StringTable.GetString357(), Localization.Resources2.SelectObject(), true);
			base.RegisterFilter(23, TFlex.Model.ObjectType.LCS, Localization.Resources2.SelectLcs(), true);
			base.RegisterFilter(23, StringTable.GetString357(), Localization.Resources2.SelectObject(), true);
			base.RegisterFilter(23, StringTable.GetString358(), Localization.Resources2.SelectBody(), true);
			base.RegisterFilter(7, StringTable.GetString357(), Localization.Resources2.SelectObject(), true);
			base.RegisterFilter(8, StringTable.GetString357(), Localization.Resources2.SelectObject(), true);
			base.RegisterFilter(9, StringTable.GetString357(), Localization.Resources2.SelectObject(), true);
			base.RegisterFilter(10, StringTable.GetString358(), Localization.Resources2.SelectBody(), true);
		}
        
		/// <summary>
		/// Handles a pick according to currentState. The picked object is normalized first: a
		/// topology reference is replaced by a reference created from its topology, or, when the
		/// pick comes through assembly context data of a different document, by a reference created
		/// in the event document.
		/// </summary>
		protected override void OnCursorEvent(CursorEvent cursorEvent)
		{
			base.OnCursorEvent(cursorEvent);
			TFlex.Model.ModelObject selected = cursorEvent.GetArgs().SelectedObject;
			TFlex.Model.Document eventDocument = cursorEvent.GetArgs().Document;
			bool fromAssemblyContext = false;

			// workaround against the AssemblyContextData3D appearing
			if (eventDocument != null && TFlex.Model.Model3D.Document3D.GetAssemblyContextData3D(eventDocument) != null && selected != null && selected.Document != eventDocument)
			{
				fromAssemblyContext = true;
			}

			if (selected is TFlex.Model.Model3D.TopolReference)
			{
				selected = !fromAssemblyContext ? (selected as TFlex.Model.Model3D.TopolReference).Topol.CreateReference() : ((TFlex.Model.Model3D.Object3D) (selected as TFlex.Model.Model3D.TopolReference)).CreateReference(eventDocument);
			}
			TFlex.Model.ModelObject parameterObject;
			switch (currentState)
			{
				// Object gathering. The pick is marked Chosen first, then TryAddPoint resolves a
				// point for it. Only when the builder accepts the point does the panel get the
				// object, the new last point get its source, an existing parameter object re-align
				// the layout, and the manipulators and layout length get updated.
				case CommandState2.SelectObjects:
					marks.Add(new System.Collections.Generic.KeyValuePair<TFlex.Model.Model3D.Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style>(selected as TFlex.Model.Model3D.Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style.Chosen));
					markManager.Add(marks);
					if (selected != null && workingState.TryAddPoint(this.GetPoint(selected), selected))
					{
						System.Linq.Enumerable.Last(workingState.Points).SetSource(selected as TFlex.Model.Model3D.Object3D);
						propertiesWindow.SetPanelModelObject(selected);
						currentState = CommandState2.SelectObjects;
						needsRefresh = true;
						parameterObject = propertiesWindow.GetParameterObject();
						if (parameterObject != null)
						{
							this.AlignToObject(parameterObject);
						}
						this.UpdateManipulators();
						LinearDimension selectionParameters = workingState.GetSettings().GetLayout().GetParameters();
						// The layout length is recomputed only when an anchor direction and origin
						// are already set, as they are after AlignToObject, and the calculated
						// distance is positive.
						if (selectionParameters.Anchor.GetDirection() != null && selectionParameters.Anchor.GetOrigin() != null)
						{
							DirectionCalculator selectionCalculation = DirectionCalculator.Calculate(selectionParameters.Anchor.GetDirection(), selectionParameters.Anchor.GetOrigin(), workingState.GetBaseDirection(), workingState.GetFirstPoint(), this.GetReferencePoint(), document);
							if (selectionCalculation != null && selectionCalculation.GetDistance() > 0)
							{
								selectionParameters.Side = selectionCalculation.GetSide();
                                selectionParameters.Angle = -selectionCalculation.GetAngle();
								// Length is the distance plus half the width divided by sin(90 -
								// angle), which equals cos(angle), with angles in degrees.
								// Example: distance 100, width 20 and angle 30 give 100 + 10 /
								// 0.866 = 111.547. The angle is stored negated.
								selectionParameters.SetLength(selectionCalculation.GetDistance() + selectionParameters.GetWidth() * 0.5 / System.Math.Sin(Gui.AngleHelper.ToRadians(90 - selectionCalculation.GetAngle())));
							}
						}
						this.RefreshAutomenu();
					}

					break;
				// Axis mode, first pick. The origin replaces the previous origin mark (UpdateMarks
				// target 1), the builder switches to ByAxis and the state moves on to
				// SelectAxisPoint, so the origin and the axis point are picked in that order. The
				// layout is then recalculated as in SelectObjects, and the panel pages are
				// reinitialized when the layout changes.
				case CommandState2.SelectOrigin:
					this.UpdateMarks(selected, 1);
					propertiesWindow.RemovePanelObject(selected);
					workingState.OriginPoint = ManipulatorHelper.Create(BendLineBuilder.GetPathReference(selected, eventDocument));
					workingState.OriginPoint.SetSource(selected as TFlex.Model.Model3D.Object3D);
					workingState.Mode = SideState.ByAxis;
					currentState = CommandState2.SelectAxisPoint;
					needsRefresh = true;
					this.UpdateManipulators();
					LinearDimension originParameters = workingState.GetSettings().GetLayout().GetParameters();
					if (originParameters.Anchor.GetDirection() != null && originParameters.Anchor.GetOrigin() != null)
					{
						DirectionCalculator originCalculation = DirectionCalculator.Calculate(originParameters.Anchor.GetDirection(), originParameters.Anchor.GetOrigin(), workingState.GetBaseDirection(), workingState.GetFirstPoint(), this.GetReferencePoint(), document);
						if (originCalculation != null && originCalculation.GetDistance() > 0)
						{
							originParameters.Side = originCalculation.GetSide();
							originParameters.Angle = -originCalculation.GetAngle();
							originParameters.SetLength(originCalculation.GetDistance() + originParameters.GetWidth() * 0.5 / System.Math.Sin(Gui.AngleHelper.ToRadians(90 - originCalculation.GetAngle())));
							propertiesWindow.ReinitializePages();
						}
					}
					this.RefreshAutomenu();
					break;
				// Second axis pick. It takes the same steps with UpdateMarks target 2, then
				// returns to SelectObjects.
				case CommandState2.SelectAxisPoint:
					this.UpdateMarks(selected, 2);
					propertiesWindow.HighlightPanelObject(selected);
					workingState.AxisPoint = ManipulatorHelper.Create(BendLineBuilder.GetPathReference(selected, eventDocument));
					workingState.AxisPoint.SetSource(selected as TFlex.Model.Model3D.Object3D);
					workingState.Mode = SideState.ByAxis;
					currentState = CommandState2.SelectObjects;
					needsRefresh = true;
					this.UpdateManipulators();
					LinearDimension axisParameters = workingState.GetSettings().GetLayout().GetParameters();
					if (axisParameters.Anchor.GetDirection() != null && axisParameters.Anchor.GetOrigin() != null)
					{
						DirectionCalculator axisCalculation = DirectionCalculator.Calculate(axisParameters.Anchor.GetDirection(), axisParameters.Anchor.GetOrigin(), workingState.GetBaseDirection(), workingState.GetFirstPoint(), this.GetReferencePoint(), document);
						if (axisCalculation != null && axisCalculation.GetDistance() > 0)
						{
							axisParameters.Side = axisCalculation.GetSide();
							axisParameters.Angle = -axisCalculation.GetAngle();
							axisParameters.SetLength(axisCalculation.GetDistance() + axisParameters.GetWidth() * 0.5 / System.Math.Sin(Gui.AngleHelper.ToRadians(90 - axisCalculation.GetAngle())));
							propertiesWindow.ReinitializePages();
						}
					}
					this.RefreshAutomenu();
					break;
				// Point mode. Target 0 also clears the origin and axis marks, the start point is
				// built from an LCS created on the picked edge, and the builder switches to
				// ByPoint before returning to SelectObjects.
				case CommandState2.SelectStartPoint:
					this.UpdateMarks(selected, 0);
					propertiesWindow.AddPanelObject(selected);
					workingState.StartPoint = this.CreateEdgeHelper(selected);
					workingState.StartPoint.SetSource(selected as TFlex.Model.Model3D.Object3D);
					workingState.Mode = SideState.ByPoint;
					needsRefresh = true;
					this.UpdateManipulators();
					LinearDimension startParameters = workingState.GetSettings().GetLayout().GetParameters();
					if (startParameters.Anchor.GetDirection() != null && startParameters.Anchor.GetOrigin() != null)
					{
						DirectionCalculator startCalculation = DirectionCalculator.Calculate(startParameters.Anchor.GetDirection(), startParameters.Anchor.GetOrigin(), workingState.GetBaseDirection(), workingState.GetFirstPoint(), this.GetReferencePoint(), document);
						if (startCalculation != null && startCalculation.GetDistance() > 0)
						{
							startParameters.Side = startCalculation.GetSide();
							startParameters.Angle = -startCalculation.GetAngle();
							startParameters.SetLength(startCalculation.GetDistance() + startParameters.GetWidth() * 0.5 / System.Math.Sin(Gui.AngleHelper.ToRadians(90 - startCalculation.GetAngle())));
							propertiesWindow.ReinitializePages();
						}
					}
					currentState = CommandState2.SelectObjects;
					this.RefreshAutomenu();
					break;
				// Joint prompts accept only operations. Any other pick leaves the state unchanged
				// and the prompt keeps waiting.
				case CommandState2.SelectLayoutJoint:
					var layoutOperation = selected as TFlex.Model.Model3D.Operation;
					if (layoutOperation != null)
					{
						base.PickJoint(layoutOperation);
					}
					break;
				case CommandState2.SelectDisplayJoint:
					var displayOperation = selected as TFlex.Model.Model3D.Operation;
					if (displayOperation != null)
					{
						base.PickJoint(displayOperation);
					}
					break;
				case CommandState2.SelectParameterJoint:
					var parameterOperation = selected as TFlex.Model.Model3D.Operation;
					if (parameterOperation != null)
					{
						base.PickJoint(parameterOperation);
					}
					break;
				// A pick that Resolve cannot turn into a dimension is ignored. Otherwise the
				// dimension goes to both the window and the style, and the saved state is
				// restored.
				case CommandState2.SelectDimension:
					Result dimensionResult = Gui.AngleHelper.Resolve(selected, false);
					if (dimensionResult != null)
					{
						propertiesWindow.SetStyleDimension(dimensionResult.GetDimension());
						workingState.GetSettings().GetStyle().SetDimension(dimensionResult.GetDimension());
						currentState = this.previousState;
						document.Selection.Deselect(selected);
						needsRefresh = true;
						this.RefreshAutomenu();
					}
					break;
				// Unlike the other prompts, alignment returns to SelectObjects rather than
				// previousState, and it does so whether or not AlignToObject found anything to
				// align to.
				case CommandState2.SelectAlignment:
					this.AlignToObject(selected);
					currentState = CommandState2.SelectObjects;
					needsRefresh = true;
					this.RefreshAutomenu();
					break;
				// Two routes find a fragment: a Fragment3D pick that IsExcludedFragment accepts,
				// or a pick that FragmentHolder resolves to a holder fragment with a
				// ParameterValue for the key from StringTable.GetString0(). foundInHolder
				// separates a holder that matched but gave no fragment, which shows the
				// not-supported prompt, from a pick that matched nothing, which is ignored and
				// keeps the prompt open.
				case CommandState2.SelectFragment:
					TFlex.Model.Model3D.Fragment3D fragment = null;
					bool foundInHolder = false;
					if ((selected is TFlex.Model.Model3D.Fragment3D) && BendLineBuilder.IsExcludedFragment(selected as TFlex.Model.Model3D.Operation))
					{
						fragment = BendLineBuilder.FindFragment(selected, workingState.GetSettings(), false, displaySettings);
					}
					else
					{
						TFlex.Model.Model3D.Fragment3D holderFragment = null;
						ObjectRef holderReference = null;
						if (FragmentHolder.TryResolve(selected, ref holderFragment, ref holderReference, default(TFlex.Model.ObjectType)))
						{
							var value = ParameterValue.Find(holderFragment, displaySettings, StringTable.GetString0());
							if (value != null)
							{
								foundInHolder = true;
								fragment = BendLineBuilder.FindFragment(selected, workingState.GetSettings(), false, displaySettings);
							}
						}
					}

					// On success the window title shows the fragment's name, the saved state is
					// restored, the status bar command text is set, the builder's pending offset
					// is applied and the window context is applied.
					if (fragment != null)
					{
						propertiesWindow.SetTitleText(fragment.Name);
						BendLineBuilder.ReservedHook(selected);
						currentState = this.previousState;
						needsRefresh = true;
						this.RefreshAutomenu();
						TFlex.Application.ActiveMainWindow.StatusBar.Command = StringTable.GetString465();
						BendLineBuilder.ApplyPendingOffset(workingState);
						propertiesWindow.ApplyContext();
						document.Selection.Deselect(selected);
					}
					else
					{
						if (foundInHolder)
						{
							// The progress lock is released around the prompt change and taken
							// again afterwards.
							TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
							TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Localization.Resources2.FragmentNotSupported();
							TFlex.Application.ActiveMainWindow.StatusBar.LockProgress();
						}
					}

					break;
			}
		}

		/// <summary>
		/// The three Apply methods each check currentState and return unless it is their own joint
		/// state, so at most one of them acts. They have to run before currentState is restored, or
		/// all three would return early.
		/// </summary>
		protected override void OnObjectAccepted(TFlex.Model.ModelObject modelObject, JointData joint)
		{
			this.ApplyLayoutJoint(joint);
			this.ApplyDisplayJoint(joint);
			this.ApplyParameterJoint(joint);
			currentState = this.previousState;
			document.Selection.Deselect(modelObject);
			needsRefresh = true;
			this.RefreshAutomenu();
		}

        /// <summary>
        /// Takes effect only in SelectLayoutJoint; the display and parameter variants below follow
        /// the same pattern for their own states.
        /// </summary>
        private void ApplyLayoutJoint(JointData joint)
        {
	        if (currentState != CommandState2.SelectLayoutJoint)
	        {
		        return;
	        }
	        ParameterValue value = ParameterValue.FromJoint(joint);
	        workingState.GetSettings().GetStyle().LayoutConstraint = value;
	        propertiesWindow.SetStyleConstraint(value);
        }

        private void ApplyDisplayJoint(JointData joint)
        {
	        if (currentState != CommandState2.SelectDisplayJoint)
	        {
		        return;
	        }
	        ParameterValue value = ParameterValue.FromJoint(joint);
	        workingState.GetSettings().GetStyle().DisplayConstraint = value;
	        propertiesWindow.RemoveStyleConstraint(value);
        }

        private void ApplyParameterJoint(JointData joint)
        {
	        if (currentState != CommandState2.SelectParameterJoint)
	        {
		        return;
	        }
	        ParameterValue value = ParameterValue.FromJoint(joint);
	        workingState.GetSettings().GetStyle().ParameterConstraint = value;
	        propertiesWindow.ApplyStyleConstraint(value);
        }

		/// <summary>
		/// Aligns the layout to a fragment's connector. It proceeds only when OperationFinder
		/// classifies the object as Object. The panel records the object as the parameter object
		/// even when no holder is found, and later point picks re-align through it in the
		/// SelectObjects branch of OnCursorEvent.
		/// </summary>
		private void AlignToObject(TFlex.Model.ModelObject modelObject)
		{
			TFlex.Model.Model3D.Operation foundOperation;
			if (OperationFinder.TryFind(modelObject as TFlex.Model.Model3D.Operation, out foundOperation, true) == Gui.OperationResult.Object)
			{
				FragmentHolder holder = this.FindHolder(modelObject);
				propertiesWindow.SetParameterObject(modelObject);
				if (holder != null)
				{
					AlignmentHelper alignment = AlignmentHelper.Create(modelObject as TFlex.Model.Model3D.Fragment3D, holder.GetConnector().GetAxis().Direction, BendLineBuilder.GetDocumentLcs(document));
					if (alignment != null)
					{
						LinearDimension parameters = workingState.GetSettings().GetLayout().GetParameters();
						BendParameters bendParameters = workingState.GetSettings().GetLayout().GetBendParameters();
						// The anchor is stored even when the calculation below fails, so later
						// picks can recompute the length from it in OnCursorEvent.
						parameters.Anchor.SetDirection(holder.GetConnector().GetAxis().Direction);
						parameters.Anchor.SetOrigin(holder.GetConnector().GetAxis().Origin);
						DirectionCalculator calculation = DirectionCalculator.Calculate(holder.GetConnector().GetAxis().Direction, holder.GetConnector().GetAxis().Origin, workingState.GetBaseDirection(), workingState.GetFirstPoint(), this.GetReferencePoint(), document);
						document.Selection.Deselect(modelObject);
						if (calculation != null && calculation.GetDistance() > 0)
						{
							parameters.SetWidth(alignment.GetWidth());
							parameters.Angle = -calculation.GetAngle();
							// Uses the same length formula as OnCursorEvent, but with the
							// alignment's width and rounded to two decimals: distance 100, width
							// 20 and angle 30 give 111.547, stored as 111.55. The bend length
							// copies the result.
							parameters.SetLength(System.Math.Round(calculation.GetDistance() + alignment.GetWidth() * 0.5 / System.Math.Sin(Gui.AngleHelper.ToRadians(90 - calculation.GetAngle())), 2));
							bendParameters.SetLength(parameters.GetLength());
							parameters.Side = calculation.GetSide();
							parameters.IsAligned = true;
							parameters.Thickness = alignment.GetProfile().GetThickness();
							parameters.Height = alignment.GetProfile().GetHeight();
							propertiesWindow.ReinitializePages();
						}
					}
				}
			}
		}

        /// <summary>
        /// Replaces the Chosen mark for one input point. Target 0 (start point) removes the start,
        /// origin and axis marks; 1 removes start and origin; 2 removes start and axis. Removal
        /// matches key and style together and drops only the first match, so a mark re-styled to
        /// RightHalf stays. The new object is then added as Chosen. Example: target 1 with all
        /// three points set keeps only the axis mark plus the new one.
        /// </summary>
        private void UpdateMarks(TFlex.Model.ModelObject modelObject, int target)
		{
			if (workingState.StartPoint != null)
			{
				marks.Remove(new System.Collections.Generic.KeyValuePair<TFlex.Model.Model3D.Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style>(workingState.StartPoint.GetSource(), TFlex.Model.Model3D.Visual.MarkManager.Style.Chosen));
			}
			if (target == 0 || target == 1)
			{
				if (workingState.OriginPoint != null)
				{
					marks.Remove(new System.Collections.Generic.KeyValuePair<TFlex.Model.Model3D.Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style>(workingState.OriginPoint.GetSource(), TFlex.Model.Model3D.Visual.MarkManager.Style.Chosen));
				}
			}
			if (target == 0 || target == 2)
			{
				if (workingState.AxisPoint != null)
				{
					marks.Remove(new System.Collections.Generic.KeyValuePair<TFlex.Model.Model3D.Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style>(workingState.AxisPoint.GetSource(), TFlex.Model.Model3D.Visual.MarkManager.Style.Chosen));
				}
			}
			if (modelObject != null)
			{
				marks.Add(new System.Collections.Generic.KeyValuePair<TFlex.Model.Model3D.Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style>(modelObject as TFlex.Model.Model3D.Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style.Chosen));
			}
			markManager.Add(marks);
		}

		/// <summary>
		/// Outside point mode it uses the point that GetPoint resolves for the panel's reference
		/// object, cast to BasePoint3D and null if it is not one. In point mode it uses the origin
		/// of the panel object. This point feeds every DirectionCalculator call.
		/// </summary>
		private TFlex.Model.Model3D.Geometry.BasePoint3D GetReferencePoint()
		{
			if (propertiesWindow.GetPanelViewState() != InputKind.InputKindValue.Point)
			{
				return this.GetPoint(document.GetObjectById(propertiesWindow.GetPanelReferenceId())) as TFlex.Model.Model3D.Geometry.BasePoint3D;
			}
			else
			{
				return this.GetObjectOrigin(document.GetObjectById(propertiesWindow.GetPanelObjectId()));
			}
		}

        /// <summary>
        /// Returns an LCS's origin or the first polyline vertex of an edge reference; any other
        /// object, or null, gives null.
        /// </summary>
        private TFlex.Model.Model3D.Geometry.BasePoint3D GetObjectOrigin(TFlex.Model.ModelObject modelObject)
		{
			if (modelObject == null)
			{
				return null;
			}
			TFlex.Model.Model3D.Geometry.BasePoint3D origin = null;
			if (modelObject is TFlex.Model.Model3D.LCS)
			{
				origin = (modelObject as TFlex.Model.Model3D.LCS).Geometry.Origin;
			}
			else
			{
				var reference = modelObject as TFlex.Model.Model3D.TopolReference;
				if (reference != null)
				{
					TFlex.Model.Model3D.Geometry.ModelEdge edge =
						(reference.Topol as TFlex.Model.Model3D.Geometry.ModelEdge);
					if ((TFlex.Model.Model3D.Geometry.ModelTopol) edge != null)
					{
						origin = (edge.GetPolyline())[0];
					}
				}
			}

			return origin;
		}

        /// <summary>
        /// Places one manipulator per gathered point along an axis perpendicular to the base
        /// direction. The normal is the normalized cross product of the document LCS Z axis (or
        /// global Z) with the base direction. It falls back to (0,1,0) when the base direction is
        /// missing or shorter than 0.00001, or when the cross product collapses because the base
        /// direction is parallel to Z. Example: base (1,0,0) with Z (0,0,1) gives normal (0,1,0),
        /// and with DirectionSign 1 each manipulator points along (0,-1,0).
        /// </summary>
        private void UpdateManipulators()
		{
			if (!workingState.HasPoints())
			{
				return;
			}
			System.Collections.Generic.List<TFlex.Model.Model3D.Geometry.ModelPoint3D> points = workingState.GetAllPoints();
			TFlex.Model.Model3D.Geometry.BaseDirection baseDirection = workingState.GetBaseDirection();
			TFlex.Model.Model3D.Geometry.BaseDirection normal;
			if (baseDirection == null || baseDirection.Magnitude < 0.00001)
			{
				normal = new TFlex.Model.Model3D.Geometry.Direction(0, 1, 0);
			}
			else
			{
				var lcs = BendLineBuilder.GetDocumentLcs(document);
				TFlex.Model.Model3D.Geometry.BaseDirection directionZ;
				if (lcs != null)
				{
					directionZ = lcs.Geometry.DirectionZ;
				}
				else
				{
					directionZ = new TFlex.Model.Model3D.Geometry.Direction(0, 0, 1);
				}
				normal = VectorMath.Normalize(directionZ.CrossProduct(baseDirection));
			}

			if (normal == null || normal.Magnitude < 0.00001)
			{
				normal = new TFlex.Model.Model3D.Geometry.Direction(0, 1, 0);
			}
			TFlex.Model.Model3D.Geometry.Axis defaultAxis;
			// With no points, one manipulator is kept at the origin and RemoveRange drops any
			// others.
			if (points == null || points.Count == 0)
			{
				defaultAxis = new TFlex.Model.Model3D.Geometry.Axis(new TFlex.Model.Model3D.Geometry.Point3D(0, 0, 0), (normal * (-1) * workingState.GetSettings().DirectionSign));
				// BeginChangeSet opens a change set only if none is open, so calling it for each
				// manipulator has no effect after the first call.
				this.BeginChangeSet();
				if (manipulators.Count == 0)
				{
					manipulators.Add(new TFlex.Model.Model3D.Visual.Manipulators.TranslationManipulator());
				}
				SetupManipulator(manipulators[0]);
				manipulators[0].SetAxis(defaultAxis);
				manipulators[0].ResetOffset(0);
				manipulators[0].Visible = true;
				manipulators.RemoveRange(1, manipulators.Count - 1);
			}
			else
			{
				int existingCount;
				// Existing manipulators are reused for the first min(points, manipulators) points;
				// a null point is placed at the origin.
				for (int index = 0; index < System.Math.Min(points.Count, manipulators.Count); index++)
				{
					TFlex.Model.Model3D.Geometry.ModelPoint3D point = points[index];
					TFlex.Model.Model3D.Geometry.Point3D position = null;
					if (point != null)
					{
						position = new TFlex.Model.Model3D.Geometry.Point3D(point);
					}
					if (position == null)
					{
						position = new TFlex.Model.Model3D.Geometry.Point3D(0, 0, 0);
					}
					TFlex.Model.Model3D.Geometry.Axis axis = new TFlex.Model.Model3D.Geometry.Axis(position, normal * (-1) * (double) workingState.GetSettings().DirectionSign);
					this.BeginChangeSet();
					TFlex.Model.Model3D.Visual.Manipulators.TranslationManipulator manipulator = manipulators[index];
					SetupManipulator(manipulator);
					manipulator.SetAxis(axis);
					manipulator.ResetOffset(0);
					manipulator.Visible = true;
				}

				existingCount = manipulators.Count;
				// Extra manipulators are dropped from the list and the method returns; otherwise
				// new ones are created for the remaining points. Example: 3 manipulators and 5
				// points reuse 0 to 2 and create 3 and 4, while 5 manipulators and 2 points reuse
				// 0 and 1 and drop 2 to 4.
				if (points.Count < manipulators.Count)
				{
					manipulators.RemoveRange(points.Count, manipulators.Count - points.Count);
					return;
				}
				for (int index = existingCount; index < points.Count; index++)
				{
					TFlex.Model.Model3D.Geometry.ModelPoint3D point = points[index];
					TFlex.Model.Model3D.Geometry.Point3D position = null;
					if (point != null)
					{
						position = new TFlex.Model.Model3D.Geometry.Point3D(point);
					}
					if (position == null)
					{
						position = new TFlex.Model.Model3D.Geometry.Point3D(0, 0, 0);
					}
					TFlex.Model.Model3D.Geometry.Axis axis = new TFlex.Model.Model3D.Geometry.Axis(position, normal * (-1) * (double) workingState.GetSettings().DirectionSign);
					this.BeginChangeSet();
					TFlex.Model.Model3D.Visual.Manipulators.TranslationManipulator manipulator = new TFlex.Model.Model3D.Visual.Manipulators.TranslationManipulator();
					SetupManipulator(manipulator);
					manipulator.SetAxis(axis);
					manipulator.ResetOffset(0);
					manipulator.Visible = true;
					manipulators.Add(manipulator);
				}
			}
		}

		/// <summary>
		/// Looks up the connector holder whose axis AlignToObject aligns to.
		/// </summary>
		private FragmentHolder FindHolder(TFlex.Model.ModelObject modelObject)
		{
			return Localization.ConnectorLookup.FindHolder(modelObject, false, true, 0, 0);
		}

		/// <summary>
		/// Builds a point reference from an LCS created on the picked edge; it is used for start
		/// points.
		/// </summary>
		private ManipulatorHelper CreateEdgeHelper(TFlex.Model.ModelObject modelObject)
		{
			return ManipulatorHelper.Create(BendLineBuilder.CreateEdgeLcs(modelObject));
		}

		private TFlex.Model.Model3D.Geometry.ModelPoint3D GetPoint(TFlex.Model.ModelObject modelObject)
		{
			return Localization.ConnectorLookup.GetPoint(modelObject, document);
		}

		/// <summary>
		/// Keyboard shortcuts. While a build is running, only Escape gets through, so a running
		/// build can still be aborted.
		/// </summary>
		protected override void OnKeyPressed(KeyEvent keyEvent)
		{
			base.OnKeyPressed(keyEvent);
			if (this.isBusy && TFlex.Command.KeyCode.Escape != keyEvent.GetKeyCode())
			{
				return;
			}
			switch (keyEvent.GetKeyCode())
			{
				case TFlex.Command.KeyCode.Escape:
                    this.CancelOrExit();
					break;
				// Z switches to axis input starting with the origin pick, while U goes straight to
				// the axis point pick.
				case TFlex.Command.KeyCode.Z:
					currentState = CommandState2.SelectOrigin;
					propertiesWindow.SetPanelViewState(InputKind.InputKindValue.Axis);
					this.UpdateManipulators();
					this.RefreshAutomenu();
					break;
				case TFlex.Command.KeyCode.X:
					this.SwitchToPointInput();
					break;
				case TFlex.Command.KeyCode.U:
					currentState = CommandState2.SelectAxisPoint;
					propertiesWindow.SetPanelViewState(InputKind.InputKindValue.Axis);
					this.UpdateManipulators();
					this.RefreshAutomenu();
					break;
				case TFlex.Command.KeyCode.P:
					this.ResetToSelection();
					break;
				case TFlex.Command.KeyCode.F10:
					this.CancelOrExit();
					break;
				case TFlex.Command.KeyCode.F1:
					TFlex.Application.ShowHelp();
					break;
				// G flips the direction, H starts alignment picking, R builds a preview and F5
				// commits.
				case TFlex.Command.KeyCode.G:
					this.FlipDirection();
					break;
				case TFlex.Command.KeyCode.H:
					this.BeginAlignment();
					break;
				case TFlex.Command.KeyCode.R:
					this.BuildPreview();
					break;
				case TFlex.Command.KeyCode.F5:
					this.ApplyFragments();
					break;
			}
		}

		private void BeginAlignment()
		{
			if (!System.Linq.Enumerable.Contains(PromptStateList.PromptStates, currentState))
				previousState = currentState;
			currentState = CommandState2.SelectAlignment;
			this.RefreshAutomenu();
		}
		/// <summary>
		/// Only the origin, axis and start states switch to point input; in other states only the
		/// menu is refreshed.
		/// </summary>
		private void SwitchToPointInput()
		{
			switch (currentState)
			{
				case CommandState2.SelectOrigin:
				case CommandState2.SelectAxisPoint:
				case CommandState2.SelectStartPoint:
					currentState = CommandState2.SelectStartPoint;
					propertiesWindow.SetPanelViewState(InputKind.InputKindValue.Point);
					this.UpdateManipulators();
					break;
			}

			this.RefreshAutomenu();
		}

		/// <summary>
		/// Returns to object gathering from the point-input states and from SelectProfile; other
		/// states stay as they are.
		/// </summary>
		private void ResetToSelection()
		{
			switch (currentState)
			{
				case CommandState2.SelectOrigin:
				case CommandState2.SelectAxisPoint:
				case CommandState2.SelectStartPoint:
				case CommandState2.SelectProfile:
					currentState = CommandState2.SelectObjects;
					break;
			}

			this.RefreshAutomenu();
		}

		/// <summary>
		/// Escape handling depends on the state. In the gathering, preview and abort states it
		/// either requests an abort of a running interactive build or, when nothing is building,
		/// clears everything and ends the command by going to a null state.
		/// </summary>
		private void CancelOrExit()
		{
			switch (currentState)
			{
				case CommandState2.SelectObjects:
				case CommandState2.Previewing:
				case CommandState2.Aborting:
					// isBusy is true only inside CreateFragmentsForDocument, so this branch needs
					// the key to arrive during an interactive build. The IsAborted flag is checked
					// by BuildPreview and ApplyFragments once the build returns.
					if (isBusy && workingState.IsInteractive)
					{
						workingState.IsAborted = true;
						currentState = CommandState2.Aborting;
						UpdatePrompt();
						return;
					}
					document.Selection.DeselectAll();
					workingState.ClearFragments();
					workingState.ClearAll();
					this.Cleanup();
					base.Command.GoToNextState(null);
					break;
				// Point-input states fall back to gathering, and prompt states return to their
				// saved state.
				case CommandState2.SelectOrigin:
				case CommandState2.SelectAxisPoint:
				case CommandState2.SelectStartPoint:
					currentState = CommandState2.SelectObjects;
					this.RefreshAutomenu();
					break;
				case CommandState2.SelectLayoutJoint:
				case CommandState2.SelectDisplayJoint:
				case CommandState2.SelectParameterJoint:
				case CommandState2.SelectDimension:
				case CommandState2.SelectAlignment:
				case CommandState2.SelectFragment:
					currentState = this.previousState;
					this.RefreshAutomenu();
					break;
			}
		}

		/// <summary>
		/// Tears down the visible session: marks, decorations, selection and the UI lock are
		/// removed in every case. Changes are cancelled and resources released only when exitCode
		/// is None, so a hand-off to another command state keeps its open change set and windows
		/// for when control returns.
		/// </summary>
		private void Cleanup()
		{
			marks.Clear();
			markManager.Remove();
			decorationManager.RemoveAllDecorations();
			document.Selection.DeselectAll();
			if (null != uiLock)
			{
				uiLock.Dispose();
				uiLock = null;
			}
			if (document.IsChanging() && Gui.ExitCode.None == exitCode)
			{
				document.CancelChanges();
			}
			if (Gui.ExitCode.None == exitCode)
			{
				this.ReleaseResources();
				if (null != childCommand)
				{
					childCommand.ReleaseResources();
				}
			}
			TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
			TFlex.Application.ActiveMainWindow.StatusBar.Prompt = StringTable.GetString0();
		}

		/// <summary>
		/// Builds a preview from any editing state, provided inputs changed and the command is not
		/// locked. During the build the state shows as Previewing. Decorations and old fragments
		/// are removed, and any open change set is cancelled and reopened, so each preview replaces
		/// the previous one inside a single change set.
		/// </summary>
		private void BuildPreview()
		{
			switch (currentState)
			{
				case CommandState2.SelectObjects:
				case CommandState2.SelectOrigin:
				case CommandState2.SelectAxisPoint:
				case CommandState2.SelectStartPoint:
				case CommandState2.SelectLayoutJoint:
				case CommandState2.SelectDisplayJoint:
				case CommandState2.SelectParameterJoint:
				case CommandState2.SelectDimension:
				case CommandState2.SelectAlignment:
				case CommandState2.SelectReference:
				case CommandState2.SelectFragment:
				case CommandState2.EditFragment:
					if (needsRefresh && !isLocked)
					{
						// previousState is overwritten with the state the preview started from,
						// and that state is restored at the end.
						previousState = currentState;
						needsRefresh = false;
						currentState = CommandState2.Previewing;
						this.RefreshAutomenu();
						decorationManager.RemoveAllDecorations();
						workingState.ClearFragments();
						if (System.Linq.Enumerable.Any(workingState.Points))
							document.GetObjectById(workingState.Points[0].GetObjectId());
						if (document.IsChanging())
						{
							document.CancelChanges();
						}
						if (System.Linq.Enumerable.Any(workingState.Points))
							document.GetObjectById(workingState.Points[0].GetObjectId());
						this.BeginChangeSet();
						isBusy = true;
						if (System.Linq.Enumerable.Any(workingState.Points))
							document.GetObjectById(workingState.Points[0].GetObjectId());
						createdFragments.Clear();
						// The fragments live in the open change set; ApplyFragments commits them
						// without rebuilding while needsRefresh is still false.
						createdFragments.AddRange(workingState.CreateFragmentsForDocument(document, true, false, false));
						workingState.RemoveFragmentAttributes();
						this.isBusy = false;
						// On abort the partial build is cancelled, a fresh change set is opened,
						// and needsRefresh stays true so the next R builds again. Otherwise
						// IsDecorated records that a preview exists.
						if (workingState.IsInteractive && workingState.IsAborted)
						{
							needsRefresh = true;
							workingState.IsAborted = false;
							document.CancelChanges();
							this.BeginChangeSet();
						}
						else
						{
							workingState.IsDecorated = true;
							needsRefresh = false;
						}

						currentState = previousState;
						this.RefreshAutomenu();
					}

					break;
			}
		}

		/// <summary>
		/// Reverses the build direction: DirectionSign is negated and the angle is turned by 180
		/// degrees, then wrapped once by subtracting 360. Example: 270 becomes 450 and then 90. The
		/// manipulators are re-pointed at once, and needsRefresh ends up true, so the next preview
		/// or commit rebuilds.
		/// </summary>
		private void FlipDirection()
		{
			this.BeginChangeSet();
			workingState.GetSettings().DirectionSign = workingState.GetSettings().DirectionSign * (-1);
			workingState.SetAngle(workingState.GetAngle() + 180);
			if (workingState.GetAngle() >= 360)
			{
				workingState.SetAngle(workingState.GetAngle() - 360);
			}
			needsRefresh = false;
			this.UpdateManipulators();
			this.RefreshAutomenu();
			if (workingState.IsDecorated)
			{
				this.BuildPreview();
			}
			needsRefresh = true;
			this.RefreshAutomenu();
		}

		/// <summary>
		/// Commits the fragments. If inputs changed since the last build, they are rebuilt first in
		/// a fresh change set, and an aborted rebuild restores previousState and returns without
		/// committing. Otherwise any previewed fragments already in the open change set are
		/// committed as they are. After EndChanges, the builder, panel, marks and manipulators are
		/// reset, and a new change set is opened for the next round in SelectObjects.
		/// </summary>
		private void ApplyFragments()
		{
			decorationManager.RemoveAllDecorations();
			if (needsRefresh)
			{
				workingState.ClearFragments();
				if (document.IsChanging())
				{
					document.CancelChanges();
				}
				this.BeginChangeSet();
				isBusy = true;
				createdFragments.Clear();
				createdFragments.AddRange(workingState.CreateFragmentsForDocument(document, true, false, false));
				this.isBusy = false;
				if (workingState.IsInteractive && workingState.IsAborted)
				{
					needsRefresh = true;
					workingState.IsAborted = false;
					document.CancelChanges();
					this.currentState = this.previousState;
					this.BeginChangeSet();
					this.RefreshAutomenu();
					return;
				}
			}
			propertiesWindow.BindContext();
			workingState.RemoveFragmentAttributes();
			// The flag from ReadSetting reaches the builder before names and file links are
			// refreshed and the change set is committed.
			workingState.ApplyFragmentSettings(this.IsSettingEnabled());
			App.Naming.DocumentHelper.RefreshNames(document);
			document.FileLinks.RefreshNonActual();
			document.EndChanges(true, true);
			if (0 < workingState.FragmentCount)
			{
				workingState.CountValidOperations();
			}
			createdFragments.Clear();
			workingState.StartPoint = null;
			workingState.ClearFragments();
			workingState.ClearAll();
			propertiesWindow.RefreshModelPanel();
			propertiesWindow.ResetPanel();
			marks.Clear();
			markManager.Add(marks);
			this.HideManipulators();
			workingState.IsDecorated = false;
			currentState = CommandState2.SelectObjects;
			this.BeginChangeSet();
			needsRefresh = false;
			this.RefreshAutomenu();
		}

		/// <summary>
		/// Hides every manipulator and empties the list. The list itself stays allocated, so
		/// EnsureManipulators does not recreate it and UpdateManipulators fills it again.
		/// </summary>
		private void HideManipulators()
		{
			if (manipulators == null)
			{
				return;
			}
			for (int index = 0; index < manipulators.Count; index++)
			{
				TFlex.Model.Model3D.Visual.Manipulators.TranslationManipulator manipulator = manipulators[index];
				if (manipulator != null)
				{
					manipulator.Visible = false;
				}
			}

			manipulators.Clear();
		}

		/// <summary>
		/// Allocates the list once; later calls keep the existing list.
		/// </summary>
		private void EnsureManipulators()
		{
			if (manipulators != null)
			{
				return;
			}
			manipulators = new System.Collections.Generic.List<TFlex.Model.Model3D.Visual.Manipulators.TranslationManipulator>();
		}

		/// <summary>
		/// Applies the common styling. It also hides the manipulator and resets its offset, so
		/// callers set the axis and make the manipulator visible afterwards.
		/// </summary>
		private static void SetupManipulator(TFlex.Model.Model3D.Visual.Manipulators.TranslationManipulator manipulator)
		{
			manipulator.Color = System.Drawing.Color.GreenYellow;
			manipulator.UseDynamicEditor = true;
			manipulator.ResetOffset(0);
			manipulator.Visible = false;
		}

        /// <summary>
        /// Follows the panel's input kind. Point input enters SelectStartPoint with ByPoint, and
        /// any other kind enters SelectOrigin with ByAxis; the marks of the points already set for
        /// that mode are then restored. In axis mode UpdateMarks runs with target 1 and then 2, and
        /// the second call does not remove origin marks, so both the origin and axis marks stay.
        /// </summary>
        private void OnInputModeChanged(object sender, ManipulatorEventArgs e)
        {
	        if (propertiesWindow.GetPanelViewState() == InputKind.InputKindValue.Point)
	        {
		        currentState = CommandState2.SelectStartPoint;
		        workingState.Mode = SideState.ByPoint;
		        if (workingState.StartPoint != null)
		        {
			        UpdateMarks(workingState.StartPoint.GetSource(), 0);
		        }
	        }
	        else
	        {
		        currentState = CommandState2.SelectOrigin;
		        workingState.Mode = SideState.ByAxis;
		        if (workingState.OriginPoint != null)
		        {
			        UpdateMarks(workingState.OriginPoint.GetSource(), 1);
		        }
		        if (workingState.AxisPoint != null)
		        {
			        UpdateMarks(workingState.AxisPoint.GetSource(), 2);
		        }
	        }
	        UpdateManipulators();
	        needsRefresh = true;
	        RefreshAutomenu();
        }

        /// <summary>
        /// Clears the stored axis point, and does nothing if none is set. Marks and manipulators
        /// are not touched here.
        /// </summary>
        private void OnAxisPointCleared(object sender, ItemEventArgs e)
        {
	        if (workingState.AxisPoint == null)
	        {
		        return;
	        }
	        workingState.AxisPoint = null;
	        needsRefresh = true;
	        RefreshAutomenu();
        }

        /// <summary>
        /// The same as OnAxisPointCleared, for the origin point.
        /// </summary>
        private void OnOriginPointCleared(object sender, ItemEventArgs e)
        {
	        if (workingState.OriginPoint == null)
	        {
		        return;
	        }
	        workingState.OriginPoint = null;
	        needsRefresh = true;
	        RefreshAutomenu();
        }

        /// <summary>
        /// The same as OnAxisPointCleared, for the start point.
        /// </summary>
        private void OnStartPointCleared(object sender, ItemEventArgs e)
        {
	        if (workingState.StartPoint == null)
	        {
		        return;
	        }
	        workingState.StartPoint = null;
	        needsRefresh = true;
	        RefreshAutomenu();
        }

        /// <summary>
        /// Disposes both this command's and the base's properties windows and clears the shared
        /// RailingCommands entries, releasing the stored command and the pending command's UI. In
        /// this class, Cleanup calls it only when exitCode is None.
        /// </summary>
        internal virtual void ReleaseResources()
        {
	        HideManipulators();
	        if (propertiesWindow != null)
	        {
		        propertiesWindow.ResetPages();
		        propertiesWindow.Dispose();
		        propertiesWindow = null;
	        }
	        if (base.PropertiesWindow != null)
	        {
		        base.PropertiesWindow.Dispose();
		        base.PropertiesWindow = null;
	        }
	        RailingCommands.instance.ActiveCommand = null;
	        if (RailingCommands.instance.Command != null)
	        {
		        RailingCommands.instance.Command.ReleaseResources();
		        RailingCommands.instance.Command = null;
	        }
	        if (RailingCommands.instance.PendingCommand != null)
	        {
		        RailingCommands.instance.PendingCommand.DisposeUi();
		        RailingCommands.instance.PendingCommand = null;
	        }
        }

		/// <summary>
		/// Opens a change set only when none is open, so repeated calls join the same change set
		/// under Gui.BendConstants.UndoName.
		/// </summary>
		internal void BeginChangeSet()
        {
	        if (document.IsChanging())
	        {
		        return;
	        }
	        document.BeginChanges(Gui.BendConstants.UndoName);
        }

		/// <summary>
		/// Reads a stored boolean option through App.Naming.DocumentHelper with two string-table
		/// keys; the result reaches ApplyFragmentSettings on commit.
		/// </summary>
		private bool ReadSetting()
        {
	        return App.Naming.DocumentHelper.ReadBool(StringTable.GetString359(), StringTable.GetString360(), false);
        }

		/// <summary>
		/// Cleanup runs on every exit, but the base exit handling is skipped when exitCode shows a
		/// hand-off to another command state, so the command is not ended there.
		/// </summary>
		public override void OnExit(TFlex.Command.ExitEventArgs e)
		{
			this.Cleanup();
			if (Gui.ExitCode.None != exitCode)
			{
				return;
			}
			base.OnExit(e);
		}

		#endregion
	}
}
