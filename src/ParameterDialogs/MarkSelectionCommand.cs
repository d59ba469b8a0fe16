/*
 * Runs an interactive command in which the user picks fragments in a 3D document and records hole
 * marks through a MarkController. The constructor registers an empty mark list with a MarkManager.
 * OnInitialize opens a change block, builds the controller, properties window, menu and pick
 * filters, and remembers the active 3D view's semitransparent setting. Picks at Step2 give the
 * controller a point, face, X direction and operation, and edits in the properties window give it
 * alignment and array data. Key events apply (mark holes and commit), preview marks, or finish,
 * which cancels open changes, restores the view setting, clears marks and returns to the previous
 * command state.
 */
using System;
using System.Collections.Generic;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D.Visual;

using Model3D = TFlex.Model.Model3D;


namespace ParameterDialogs {
	public class MarkSelectionCommand : App.Commands.SelectionCommand {

		/// <summary>
		/// Key codes matched in OnKeyEvent; each one leads to a single action.
		/// </summary>
		private const TFlex.Command.KeyCode RestartKey = (TFlex.Command.KeyCode)80;
		private const TFlex.Command.KeyCode ShowMarksKey = (TFlex.Command.KeyCode)82;
		private const TFlex.Command.KeyCode HelpKey = (TFlex.Command.KeyCode)1009;
		private const TFlex.Command.KeyCode ApplyKey = (TFlex.Command.KeyCode)1014;
		private const TFlex.Command.KeyCode CancelKey = (TFlex.Command.KeyCode)1021;
		private const TFlex.Command.KeyCode ExitKey = (TFlex.Command.KeyCode)10001;

		/// <summary>
		/// Object types passed to the pick filters in SetFilters.
		/// </summary>
		private const ObjectType FaceType = (ObjectType)107;
		private const ObjectType FillingType = (ObjectType)23;
		private const ObjectType NoteType = (ObjectType)24;
		private const ObjectType AxisType = (ObjectType)25;
		private const ObjectType MaterialType = (ObjectType)29;

		public override string GetName() {
			return Localization.StringTable.GetString123();
		}

		private readonly Document document;
		private MenuBuilder menuBuilder;
		private Level level;
		private BoltVariables.MarkController controller;
		private MarkManager markManager;
		/// <summary>
		/// Registered with markManager in the constructor, and registered again after each Apply
		/// once it has been cleared.
		/// </summary>
		private List<KeyValuePair<Model3D.Object3D, MarkManager.Style>> marks;
		private BoltPropertiesWindow propertiesWindow;
		/// <summary>
		/// The view's semitransparent draw mode as found at initialization; Finish puts it back if
		/// it has changed.
		/// </summary>
		private bool semitransparentMode;
		private Model3D.View3D view;

		/// <summary>
		/// Level starts at Step2, the only level at which OnObjectPicked processes picks. Multiple
		/// selection is switched on for the document's selection.
		/// </summary>
		public MarkSelectionCommand( App.Commands.MainPlugin man, Document BndDocument, Bootstrap.IResolver options ) : base( man, ParameterModel.ViewAdapter.a( BndDocument ), options ) {
			this.document = BndDocument;
			this.level = Level.Step2;
			this.markManager = new MarkManager();
			this.marks = new List<KeyValuePair<Model3D.Object3D, MarkManager.Style>>();
			this.markManager.Add( marks );
			this.document.Selection.EnableMultipleSelection( true );
		}

		/// <summary>
		/// Order matters: changes start before the controller is created, the window is subscribed
		/// before it is attached, and menuBuilder must exist before ApplyState calls
		/// UpdateAutomenu. If the active view isn't a View3D, view stays null and Finish skips
		/// restoring the draw style.
		/// </summary>
		public override void OnInitialize( InitializeEventArgs a ) {
			base.OnInitialize(a);
			this.StartChanges();
			this.controller = new BoltVariables.MarkController( this.document );
			this.propertiesWindow = new BoltPropertiesWindow( new BoltModel() );
			this.SubscribeWindow();
			this.AttachPropertiesWindow();
			this.menuBuilder = new MenuBuilder( this.level, this.controller.GetOptions().b() );
			this.SetFilters();
			this.ApplyState();
			if (!(this.document.ActiveView is Model3D.View3D)) {
				return;
			}
			this.view = this.document.ActiveView as Model3D.View3D;
			this.semitransparentMode = this.view.GetParameters().DrawStyle.SemitransparentMode;
		}

		/// <summary>
		/// Opens a change block only when none is open, so an open block is reused; Apply ends the
		/// block and Finish cancels it.
		/// </summary>
		private void StartChanges() {
			if (this.document.IsChanging()) {
				return;
			}
			this.document.BeginChanges( Labels.CommandLabels.s() );
		}

		private void SubscribeWindow() {
			this.propertiesWindow.AddChanged( new EventHandler( this.OnPropertiesChanged ) );
		}

		/// <summary>
		/// Every edit in the window pushes both alignment and array data to the controller, not
		/// only the value that changed.
		/// </summary>
		void OnPropertiesChanged( object sender, EventArgs e ) {
			this.controller.SetAlignment( this.propertiesWindow.GetModel().A().B() );
			this.controller.SetArrayData( this.propertiesWindow.GetModel().a() );
		}

		private void AttachPropertiesWindow() {
			base.PropertiesWindow = this.propertiesWindow;
		}

		public override void OnExit( ExitEventArgs a ) {
			base.OnExit( a );
			Finish();
		}

		/// <summary>
		/// Rebuilds the menu, sets the base command's current index from level, then updates the
		/// status-bar prompt.
		/// </summary>
		internal void ApplyState() {
			UpdateAutomenu();
			base.SetCurrentCommand( (int) this.level );
			UpdatePrompt();
		}

		protected override void OnObjectPicked( App.Selection.PickEventArgs a ) {
			base.OnObjectPicked(a);
			TFlex.Command.KeyEventArgs cursor = a.GetKeyArgs();
			ModelObject selected_object = cursor.SelectedObject;
			// Picks at any other level get only the base handling.
			if (this.level != Level.Step2) {
				return;
			}
			this.SelectFragment( selected_object, a );
		}

		/// <summary>
		/// Continues only when the pick resolves to a found or group operation that is also a
		/// Fragment3D; otherwise nothing changes. If the pick event yields no PickResult, a mark is
		/// created on the operation with no base point. The point of the named reference node on
		/// the fragment is used both to look up the face and as the controller's point.
		/// </summary>
		private void SelectFragment( ModelObject obj, App.Selection.PickEventArgs mpe ) {
			Model3D.Operation geom_oper = null;
			G.ResolveStatus result = OperationTools.OperationLookup.Resolve( obj as Model3D.Operation, out geom_oper, true );
			if (result != G.ResolveStatus.Found && result != G.ResolveStatus.Group) {
				return;
			}
			Model3D.Fragment3D fragment = geom_oper as Model3D.Fragment3D;
			if (fragment == null) {
				return;
			}
			global::J.PickResult mark = null;
			if (mpe != null) {
				mark = mpe.ResolveObject<global::J.PickResult>();
			}
			if (mark == null) {
				OperationTools.OperationLookup.CreateMark( geom_oper, (Model3D.Geometry.BasePoint3D)null );
			}
			Model3D.Node3D node = Attachments.ReferenceFinder.C( fragment, Localization.StringTable.GetString114() ) as Model3D.ReferenceNode3D;
			Model3D.Geometry.ModelFace face = Attachments.ReferenceFinder.A( geom_oper, node.Geometry.Point, (Model3D.Geometry.BaseDirection)null );
			// A face reference is created only when a face was found; the controller is given the
			// face whether or not it is null.
			if (face != null) {
				face.CreateReference( this.document );
			}
			Model3D.LCS lcs = ParameterModel.LcsFactory.A( fragment, Localization.StringTable.GetString124() );
			this.controller.SetPoint( node.Geometry.Point );
			this.controller.SetFace( face );
			this.controller.SetDirectionX( lcs.Geometry.DirectionX );
			this.controller.SetOperation( geom_oper );
		}

		protected override void OnKeyEvent( App.Commands.KeyPressArgs a ) {
			base.OnKeyEvent(a);
			TFlex.Command.KeyCode key = a.GetKeyCode();
			switch (key) {
				case RestartKey:
					this.Restart();
					return;
				case ShowMarksKey:
					this.ShowMarks();
					return;
				case HelpKey:
					TFlex.Application.ShowHelp();
					return;
				// Both codes end the command through Finish, which discards uncommitted changes.
				case CancelKey:
				case ExitKey:
					this.Cancel();
					return;
				case ApplyKey:
					this.Apply();
					return;
			}
		}

		/// <summary>
		/// Commits the work: marks holes with false (ShowMarks passes true), ends the open change
		/// block and pushes the window state. It then resets to Step2 with an emptied mark list
		/// registered again, and the command stays active.
		/// </summary>
		private void Apply() {
			if (this.controller == null) {
				this.controller = new BoltVariables.MarkController( this.document );
			}
			if (this.controller != null) {
				this.controller.MarkHoles( false );
			}
			if (this.document.IsChanging()) {
				this.document.EndChanges();
			}
			this.propertiesWindow.PushState();
			this.level = Level.Step2;
			this.marks.Clear();
			this.markManager.Add( this.marks );
			this.ApplyState();
		}

		/// <summary>
		/// Unlike Apply, this leaves the change block open and the level unchanged.
		/// </summary>
		private void ShowMarks() {
			if (this.controller == null) {
				this.controller = new BoltVariables.MarkController( this.document );
			}
			if (this.controller == null) {
				return;
			}
			this.controller.MarkHoles( true );
		}

		/// <summary>
		/// Returns to Step2 and refreshes menu and prompt, leaving the controller, marks and
		/// changes as they are.
		/// </summary>
		private void Restart() {
			this.level = Level.Step2;
			this.ApplyState();
		}

		private void Cancel() {
			Finish();
		}

		/// <summary>
		/// The prompt is set between unlocking and relocking the status bar's progress. A level
		/// with no case here keeps the previous prompt.
		/// </summary>
		private void UpdatePrompt() {
			TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
			switch (this.level) {
				case Level.Step1:
					TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Labels.CommandActions.Hc();
					break;
				case Level.Step2:
					TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Labels.CommandActions.JQ();
					break;
				case Level.Step3:
					TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Labels.CommandActions.Jm();
					break;
				case Level.Step4:
					TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Labels.CommandActions.JO();
					break;
				case Level.Step5:
					TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Labels.CommandActions.Jy();
					break;
				case Level.Step6:
					TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Labels.CommandActions.jA();
					break;
				case Level.Step7:
					TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Labels.CommandActions.Jk();
					break;
				case Level.Step8:
					TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Labels.CommandActions.Jr();
					break;
			}
			TFlex.Application.ActiveMainWindow.StatusBar.LockProgress();
		}

		internal void UpdateAutomenu() {
			// A new menu is built on each call and assigned to both this command and the base
			// command.
			this.Automenu = this.menuBuilder.BuildMenu();
			base.Command.Automenu = this.Automenu;
		}

		/// <summary>
		/// Filters are grouped by the integer first argument. Face and filling filters use 2, 4 and
		/// 5, the two named filters use only 2, notes 3, axes 6 and 7, and materials 8.
		/// </summary>
		private void SetFilters() {
			base.AddObjectTypeFilter( 2, FaceType, Labels.CommandActions.hB(), true );
			base.AddObjectTypeFilter( 4, FaceType, Labels.CommandActions.hB(), true );
			base.AddObjectTypeFilter( 5, FaceType, Labels.CommandActions.hB(), true );
			base.AddObjectTypeFilter( 2, FillingType, Labels.CommandActions.QP(), true );
			base.AddObjectTypeFilter( 4, FillingType, Labels.CommandActions.QP(), true );
			base.AddObjectTypeFilter( 5, FillingType, Labels.CommandActions.QP(), true );
			base.AddNamedFilter( 2, Localization.StringTable.GetString121(), Labels.CommandActions.I(), true );
			base.AddNamedFilter( 2, Localization.StringTable.GetString122(), Labels.CommandActions.CY(), true );
			base.AddObjectTypeFilter( 3, NoteType, Labels.CommandActions.ct(), true );
			base.AddObjectTypeFilter( 6, AxisType, Labels.CommandActions.aO(), true );
			base.AddObjectTypeFilter( 7, AxisType, Labels.CommandActions.aO(), true );
			base.AddObjectTypeFilter( 8, MaterialType, Labels.CommandActions.Hf(), true );
		}

		/// <summary>
		/// Reached from both OnExit and Cancel. It deselects, cancels any open change block and
		/// regenerates 3D. It writes the view parameters back only when the draw mode differs from
		/// the saved value, then clears marks, unlocks the status bar progress and returns to the
		/// previous command state.
		/// </summary>
		private void Finish() {
			this.document.Selection.DeselectAll();
			if (this.document.IsChanging()) {
				this.document.CancelChanges();
			}
			this.document.Regenerate3D();
			if (this.view != null) {
				Model3D.View3D.Parameters parameters = this.view.GetParameters();
				if (parameters.DrawStyle.SemitransparentMode != this.semitransparentMode) {
					parameters.DrawStyle.SemitransparentMode = this.semitransparentMode;
					this.view.SetParameters( parameters );
				}
			}
			this.ClearMarks();
			TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
			base.Command.GoToPrevState();
		}

		/// <summary>
		/// Deselects, asks the properties window to refresh, and removes the marks held by
		/// markManager.
		/// </summary>
		private void ClearMarks() {
			this.document.Selection.DeselectAll();
			this.propertiesWindow.RequestRefresh();
			this.markManager.Remove();
		}
	}
}
