/*
 * Three interactive commands collect user-picked rod profiles and faces into a shared session as
 * grouped connection records, then apply them to the document on a confirming key press. Each
 * command builds its properties window or presenter in OnInitialize and wires that object's change
 * and removal events back to handlers that update the session. After every change, RefreshState
 * rebuilds the Automenu so the OK button tracks whether any records exist. Removing selected
 * operations drops the matching records by reference and clears their object marks. The third
 * command also parks the layout stage when its form closes and restores it once a suitable model
 * value arrives.
 */
using WELBETOR.RalreRio.RodConnections.Storage.Model;

namespace RodConnectionCommands { public class ProfileOperationCommand : ParameterDialogs.MarkingCommand { private RodConnections.RodConnectionWindow window;
/// <summary>
/// Typed view of the base Session. The as-cast gives null when the session is another type, and the
/// dereferencing uses below would then throw NullReferenceException.
/// </summary>
private NotifyingFlag Core {
	get {
		return Session as NotifyingFlag;
	}
}
public ProfileOperationCommand(App.Commands.MainPlugin welbetor_RalreRio_Shared_Parameters_Rods_Connections_AusklinkungCommandParameters, System.Guid
 guid, c.ServiceContainer disposablesManager, NotifyingFlag ausklinkungCommandCore, RodConnections.RodConnectionBuilder commandPropertiesWindowConfig) : base(welbetor_RalreRio_Shared_Parameters_Rods_Connections_AusklinkungCommandParameters, guid, disposablesManager, ausklinkungCommandCore, commandPropertiesWindowConfig) { }
/// <summary>
/// Order matters here: CreatePropertiesWindow must assign the window field before
/// SubscribeWindowEvents dereferences it. RefreshState runs after wiring, so the first Automenu
/// reflects the session's record count at start.
/// </summary>
public override void OnInitialize(TFlex.Command.InitializeEventArgs
 initializeEventArgs) {
	base.OnInitialize(initializeEventArgs);
	this.AddPrompts();
	CreatePropertiesWindow();
	this.SubscribeWindowEvents();
	this.RefreshState();
	this.OnModeChanged();
}
/// <summary>
/// Both handlers are registered through AddItemChangedHandler, and the overload is picked by
/// delegate type: the plain EventHandler goes to OnItemChanged and the SelectionChangedEventArgs
/// form goes to OnSelectionRemoved.
/// </summary>
private void SubscribeWindowEvents() {
	window.AddItemChangedHandler(new System.EventHandler(this.OnItemChanged));
	window.AddItemChangedHandler(new System.EventHandler<a.SelectionChangedEventArgs>(this.OnSelectionRemoved));
}
/// <summary>
/// OfType keeps only the Operation objects among the event's selected objects. For each one, every
/// session record whose profile belongs to that operation is removed. Example: with two records on
/// operation A and one on B, an event carrying A removes both A records and keeps the B record.
/// Objects that are not operations are still passed on to ApplyObjectMarks below.
/// </summary>
private void OnSelectionRemoved(object sender, a.SelectionChangedEventArgs eventArgs) {
	using (System.Collections.Generic.IEnumerator<TFlex.Model.Model3D.Operation> operations = System.Linq.Enumerable.OfType<TFlex.Model.Model3D.Operation>((System.Collections.IEnumerable) ((A.ISelectionSource)eventArgs).GetSelectedObjects()).GetEnumerator()) {
		while (operations.MoveNext()) {
			// A new matcher for each iteration keeps the predicate bound to the current operation
			// alone.
			ProfileOperationCommand.OperationMatchState matchState = new ProfileOperationCommand.OperationMatchState();
			matchState.targetOperation = operations.Current;
			this.Session.Records().RemoveAll(new System.Predicate<RodConnectionGroupedRecord>(matchState.MatchesOperation));
		}
	}
	// Runs once after the whole removal loop, with false as the last argument for every selected
	// object of the event. RefreshState follows so the OK style reflects the reduced record list.
	RodConnections.RodConnectionBuilder.ApplyObjectMarks(base.GetDocument(), MarkedObjects, Marks, System.Linq.Enumerable.ToList<TFlex.Model.ModelObject>((System.Collections.Generic.IEnumerable<TFlex.Model.ModelObject>) ((A.ISelectionSource)eventArgs).GetSelectedObjects()), false);
	this.RefreshState();
}
/// <summary>
/// The session is set to the Running stage before command action 1 is sent, then made visible.
/// RefreshState comes last so the OK style tracks any records the change added.
/// </summary>
private void OnItemChanged(object sender, System.EventArgs e) {
	this.Session.Layout(ParameterDialogs.Stage.Running);
	((ParameterDialogs.RodViewModelBase)this.Core).Info((g.CommandAction)1);
	this.Session.IsVisible(true);
	this.RefreshState();
}
/// <summary>
/// Rebuilds the Automenu from scratch on every call. The OK button starts at style 1 and switches
/// to style 0 only when the session holds at least one record, while the back button always uses
/// style 0. Example: zero records give OK style 1, and one recorded face gives style 0.
/// </summary>
protected override void RefreshState() {
	TFlex.Command.Button.Style okStyle = (TFlex.Command.Button.Style)1;
	TFlex.Command.Button.Style backStyle = (TFlex.Command.Button.Style)0;
	if (this.Session.Records().Count >
	 0) {
		okStyle = (TFlex.Command.Button.Style)0;
	}
	TFlex.Command.DefaultButton okButton = new TFlex.Command.DefaultButton((TFlex.Command.DefaultButton.Kind)0, okStyle);
	TFlex.Command.DefaultButton backButton = new TFlex.Command.DefaultButton((TFlex.Command.DefaultButton.Kind)2, backStyle);
	System.Collections.Generic.List<TFlex.Command.Button> buttons = new System.Collections.Generic.List<TFlex.Command.Button>() {okButton, backButton};
	// The new menu is stored on this command and also assigned to the host command, and only then
	// does OnModeChanged run.
	this.Automenu = new TFlex.Command.Automenu(buttons.ToArray());
	base.Command.Automenu = this.Automenu;
	this.OnModeChanged();
}
/// <summary>
/// The picked end, object and face go straight to the window, which records them as a connection.
/// </summary>
protected override void AttachProfile(J.ConnectionEnd end, TFlex.Model.ModelObject modelObject, TFlex.Model.Model3D.Geometry.ModelFace
 face) {
	window.RecordConnection(end, modelObject, face);
}
protected override void ReplaceProfile(J.ConnectionEnd end, TFlex.Model.ModelObject modelObject, TFlex.Model.Model3D.Geometry.ModelFace
 face) {}
/// <summary>
/// Assigns the window field that SubscribeWindowEvents and AttachProfile dereference, passing it
/// the typed session, then registers it as the command's properties window.
/// </summary>
private void CreatePropertiesWindow() {
	window = new RodConnections.RodConnectionWindow(Services, Logger, this.Core);
	base.PropertiesWindow = (TFlex.Command.PropertiesWindow) window;
}
private void AddPrompts() {
	base.AddSelectionPrompt(1, App.Strings.StringTable.GetString587(), App.Strings.StringTable.GetString588(), true);
}
/// <summary>
/// The base handler runs first. On key code 1014 the session's records are applied as connections,
/// using the code from the width profile. The document changes are then applied and the change
/// block is ended, and the session is reset last, after the connections exist in the document.
/// </summary>
public override void OnKeyPressed(TFlex.Command.KeyEventArgs
 keyEventArgs) {
	base.OnKeyPressed(keyEventArgs);
	if ((int)keyEventArgs.Code ==
	 1014) {
		base.GetCommandHelper().ApplyConnections((ParameterDialogs.RodViewModelBase)this.Core, this.Core.Width.GetProfile().AKcode);
		base.GetDocument().ApplyChanges();
		base.GetDocument().EndChanges(true, true, false);
		base.ResetSession();
	}
}
/// <summary>
/// The display name comes from the string table, and each of the three commands reads a different
/// entry.
/// </summary>
public override string ToolName {
	get {
		return App.Strings.StringTable.GetString680();
	}
}
/// <summary>
/// Holds the operation for the RemoveAll predicate. Both sides are cast to object, so the test is
/// reference identity and ignores any overloaded equality. A record whose profile yields a null
/// operation matches only a null target.
/// </summary>
private sealed class OperationMatchState {
	public TFlex.Model.Model3D.Operation
 targetOperation;
	public OperationMatchState() { }
	internal bool MatchesOperation(RodConnectionGroupedRecord record) {
		return (object) record.Profil.GetOperation() == (object)targetOperation;
	}
} } }
namespace RodConnectionCommands { public class ProfileDualCommand : ParameterDialogs.MarkingCommand { private RodConnections.RodConnectionDetailsWindow window;
/// <summary>
/// Same as-cast pattern over a SectionCalculator session, which is null on a type mismatch.
/// </summary>
private SectionCalculator Core {
	get {
		return Session as SectionCalculator;
	}
}
public ProfileDualCommand(App.Commands.MainPlugin welbetor_RalreRio_Shared_Parameters_Rods_Connections_InsertRodConnectionCommandParameters, System.Guid
 guid, c.ServiceContainer disposablesManager, SectionCalculator insertRodConnectionCommandCore, RodConnections.RodConnectionBuilder commandPropertiesWindowConfig) : base(welbetor_RalreRio_Shared_Parameters_Rods_Connections_InsertRodConnectionCommandParameters, guid, disposablesManager, insertRodConnectionCommandCore, commandPropertiesWindowConfig) { }
public override void OnInitialize(TFlex.Command.InitializeEventArgs
 initializeEventArgs) {
	base.OnInitialize(initializeEventArgs);
	this.AddPrompts();
	CreatePropertiesWindow();
	this.SubscribeWindowEvents();
	this.RefreshState();
	this.OnModeChanged();
}
/// <summary>
/// Two event families are wired. Item-changed events drive the first record list and item-committed
/// events drive the second, each with a change handler and a removal handler chosen by delegate
/// type.
/// </summary>
private void SubscribeWindowEvents() {
	window.AddItemChangedHandler(new System.EventHandler(this.OnFirstItemChanged));
	window.AddItemChangedHandler(new System.EventHandler<a.SelectionChangedEventArgs>(this.OnFirstSelectionRemoved));
	window.AddItemCommittedHandler(new System.EventHandler(this.OnSecondItemChanged));
	window.AddItemCommittedHandler(new System.EventHandler<a.SelectionChangedEventArgs>(this.OnSecondSelectionRemoved));
}
/// <summary>
/// Removes from Records every record tied to each removed operation. The window is cast to its
/// profile-window base and refreshed after the loop, before the marks are cleared. That direct cast
/// throws InvalidCastException if the window is not of that type.
/// </summary>
private void OnFirstSelectionRemoved(object sender, a.SelectionChangedEventArgs eventArgs) {
	using (System.Collections.Generic.IEnumerator<TFlex.Model.Model3D.Operation> operations = System.Linq.Enumerable.OfType<TFlex.Model.Model3D.Operation>((System.Collections.IEnumerable) ((A.ISelectionSource)eventArgs).GetSelectedObjects()).GetEnumerator()) {
		while (operations.MoveNext()) {
			ProfileDualCommand.OperationMatchStateFirst matchState = new ProfileDualCommand.OperationMatchStateFirst();
			matchState.targetOperation = operations.Current;
			((ParameterDialogs.RodViewModelBase)this.Core).Records().RemoveAll(new System.Predicate<RodConnectionGroupedRecord>(matchState.MatchesOperation));
		}
	}
	((RodConnections.RodProfileWindowBase<D.BoltSource>) window).Refresh();
	RodConnections.RodConnectionBuilder.ApplyObjectMarks(base.GetDocument(), MarkedObjects, Marks, System.Linq.Enumerable.ToList<TFlex.Model.ModelObject>((System.Collections.Generic.IEnumerable<TFlex.Model.ModelObject>) ((A.ISelectionSource)eventArgs).GetSelectedObjects()), false);
	this.RefreshState();
}
/// <summary>
/// Same shape as the first removal handler, but it prunes SelectedRecords instead of Records and
/// does not refresh the window. RefreshState checks only Records, so removals here leave the OK
/// style as it was.
/// </summary>
private void OnSecondSelectionRemoved(object sender, a.SelectionChangedEventArgs eventArgs) {
	using (System.Collections.Generic.IEnumerator<TFlex.Model.Model3D.Operation> operations = System.Linq.Enumerable.OfType<TFlex.Model.Model3D.Operation>((System.Collections.IEnumerable) ((A.ISelectionSource)eventArgs).GetSelectedObjects()).GetEnumerator()) {
		while (operations.MoveNext()) {
			ProfileDualCommand.OperationMatchStateSecond matchState = new ProfileDualCommand.OperationMatchStateSecond();
			matchState.targetOperation = operations.Current;
			((ParameterDialogs.RodViewModelBase)this.Core).SelectedRecords().RemoveAll(new System.Predicate<RodConnectionGroupedRecord>(matchState.MatchesOperation));
		}
	}
	RodConnections.RodConnectionBuilder.ApplyObjectMarks(base.GetDocument(), MarkedObjects, Marks, System.Linq.Enumerable.ToList<TFlex.Model.ModelObject>((System.Collections.Generic.IEnumerable<TFlex.Model.ModelObject>) ((A.ISelectionSource)eventArgs).GetSelectedObjects()), false);
	this.RefreshState();
}
/// <summary>
/// Visibility is first set to true and then set back to false when ProfileType converts to 0. The
/// session therefore ends visible exactly when ProfileType is not 0. Example: ProfileType 0 leaves
/// it hidden, and any other value leaves it visible. RefreshState runs in both cases.
/// </summary>
private void OnFirstItemChanged(object sender, System.EventArgs e) {
	((ParameterDialogs.RodViewModelBase)this.Core).Layout(ParameterDialogs.Stage.Running);
	((ParameterDialogs.RodViewModelBase)this.Core).Info((g.CommandAction)1);
	this.Session.IsVisible(true);
	if ((int)this.Core.ProfileType ==
	 0) {
		this.Session.IsVisible(false);
	}
	this.RefreshState();
}
/// <summary>
/// A committed second item sends action 2 instead of 1, and it unlocks the session rather than
/// changing visibility.
/// </summary>
private void OnSecondItemChanged(object sender, System.EventArgs e) {
	((ParameterDialogs.RodViewModelBase)this.Core).Layout(ParameterDialogs.Stage.Running);
	((ParameterDialogs.RodViewModelBase)this.Core).Info((g.CommandAction)2);
	this.Session.IsLocked(false);
	this.RefreshState();
}
/// <summary>
/// Same button rule as the single-list command: OK gets style 0 only when Records is non-empty, and
/// the contents of SelectedRecords play no part.
/// </summary>
protected override void RefreshState() {
	TFlex.Command.Button.Style okStyle = (TFlex.Command.Button.Style)1;
	TFlex.Command.Button.Style backStyle = (TFlex.Command.Button.Style)0;
	if (((ParameterDialogs.RodViewModelBase)this.Core).Records().Count > 0) {
		okStyle = (TFlex.Command.Button.Style)0;
	}
	TFlex.Command.DefaultButton okButton = new TFlex.Command.DefaultButton((TFlex.Command.DefaultButton.Kind)0, okStyle);
	TFlex.Command.DefaultButton backButton = new TFlex.Command.DefaultButton((TFlex.Command.DefaultButton.Kind)2, backStyle);
	System.Collections.Generic.List<TFlex.Command.Button> buttons = new System.Collections.Generic.List<TFlex.Command.Button>() {okButton, backButton};
	this.Automenu = new TFlex.Command.Automenu(buttons.ToArray());
	base.Command.Automenu = this.Automenu;
	this.OnModeChanged();
}
/// <summary>
/// First picks go to RecordConnectionSelection, while ReplaceProfile below sends replacement picks
/// to RecordProfileConnection. The two pick paths therefore reach different window entry points.
/// </summary>
protected override void AttachProfile(J.ConnectionEnd end, TFlex.Model.ModelObject modelObject, TFlex.Model.Model3D.Geometry.ModelFace
 face) {
	window.RecordConnectionSelection(end, modelObject, face);
}
protected override void ReplaceProfile(J.ConnectionEnd end, TFlex.Model.ModelObject modelObject, TFlex.Model.Model3D.Geometry.ModelFace
 face) {
	window.RecordProfileConnection(end, modelObject, face);
}
private void CreatePropertiesWindow() {
	window = new RodConnections.RodConnectionDetailsWindow(Services, Logger, this.Core);
	base.PropertiesWindow = (TFlex.Command.PropertiesWindow) window;
}
private void AddPrompts() {
	base.AddSelectionPrompt(1, App.Strings.StringTable.GetString587(), App.Strings.StringTable.GetString588(), true);
}
/// <summary>
/// Same commit sequence as the other commands, except that the connection code comes from the
/// session's GetGuid result.
/// </summary>
public override void OnKeyPressed(TFlex.Command.KeyEventArgs
 keyEventArgs) {
	base.OnKeyPressed(keyEventArgs);
	if ((int)keyEventArgs.Code ==
	 1014) {
		base.GetCommandHelper().ApplyConnections((ParameterDialogs.RodViewModelBase)this.Core, this.Core.GetGuid().Code);
		base.GetDocument().ApplyChanges();
		base.GetDocument().EndChanges(true, true, false);
		base.ResetSession();
	}
}
public override string ToolName {
	get {
		return App.Strings.StringTable.GetString681();
	}
}
/// <summary>
/// One matcher per removal handler, both using the same reference-identity test against a single
/// held operation.
/// </summary>
private sealed class OperationMatchStateFirst {
	public TFlex.Model.Model3D.Operation
 targetOperation;
	public OperationMatchStateFirst() { }
	internal bool MatchesOperation(RodConnectionGroupedRecord record) {
		return (object) record.Profil.GetOperation() == (object)targetOperation;
	}
}
private sealed class OperationMatchStateSecond {
	public TFlex.Model.Model3D.Operation
 targetOperation;
	public OperationMatchStateSecond() { }
	internal bool MatchesOperation(RodConnectionGroupedRecord record) {
		return (object) record.Profil.GetOperation() == (object)targetOperation;
	}
} } }
namespace RodConnectionCommands { public class ProfileSelectionCommand : ParameterDialogs.MarkingCommand { private RodConnections.AngleConnectionPresenter presenter;
/// <summary>
/// Same as-cast pattern over a ProfileParameters session.
/// </summary>
private ProfileParameters Core {
	get {
		return Session as ProfileParameters;
	}
}
public ProfileSelectionCommand(App.Commands.MainPlugin welbetor_RalreRio_Shared_Parameters_Rods_Connections_PositionTrimmingCommandParameters, System.Guid
 guid, c.ServiceContainer disposablesManager, ProfileParameters positionTrimmingCommandCore, RodConnections.RodConnectionBuilder commandPropertiesWindowConfig) : base(welbetor_RalreRio_Shared_Parameters_Rods_Connections_PositionTrimmingCommandParameters, guid, disposablesManager, positionTrimmingCommandCore, commandPropertiesWindowConfig) { }
public override void OnInitialize(TFlex.Command.InitializeEventArgs
 initializeEventArgs) {
	base.OnInitialize(initializeEventArgs);
	this.AddPrompts();
	CreatePropertiesWindow();
	this.SubscribeWindowEvents();
	this.RefreshState();
	this.OnModeChanged();
}
/// <summary>
/// Presenter events take the place of window events here. Model-state changes feed the first record
/// list and model-selection changes feed the second.
/// </summary>
private void SubscribeWindowEvents() {
	presenter.AddModelStateChanged(new System.EventHandler(this.OnFirstItemChanged));
	presenter.AddModelStateChanged(new System.EventHandler<a.SelectionChangedEventArgs>(this.OnFirstSelectionRemoved));
	presenter.AddModelSelectionChanged(new System.EventHandler(this.OnSecondItemChanged));
	presenter.AddModelSelectionChanged(new System.EventHandler<a.SelectionChangedEventArgs>(this.OnSecondSelectionRemoved));
}
/// <summary>
/// Prunes Records for each removed operation, refreshes the presenter through its profile-window
/// base, then clears the marks and rebuilds the buttons. The direct cast to that base throws if the
/// presenter is not of that type.
/// </summary>
private void OnFirstSelectionRemoved(object sender, a.SelectionChangedEventArgs eventArgs) {
	using (System.Collections.Generic.IEnumerator<TFlex.Model.Model3D.Operation> operations = System.Linq.Enumerable.OfType<TFlex.Model.Model3D.Operation>((System.Collections.IEnumerable) ((A.ISelectionSource)eventArgs).GetSelectedObjects()).GetEnumerator()) {
		while (operations.MoveNext()) {
			ProfileSelectionCommand.OperationMatchStateThird matchState = new ProfileSelectionCommand.OperationMatchStateThird();
			matchState.targetOperation = operations.Current;
			((ParameterDialogs.RodViewModelBase)this.Core).Records().RemoveAll(new System.Predicate<RodConnectionGroupedRecord>(matchState.MatchesOperation));
		}
	}
	((RodConnections.RodProfileWindowBase<D.ConnectionRecord>) presenter).Refresh();
	RodConnections.RodConnectionBuilder.ApplyObjectMarks(base.GetDocument(), MarkedObjects, Marks, System.Linq.Enumerable.ToList<TFlex.Model.ModelObject>((System.Collections.Generic.IEnumerable<TFlex.Model.ModelObject>) ((A.ISelectionSource)eventArgs).GetSelectedObjects()), false);
	this.RefreshState();
}
/// <summary>
/// Prunes SelectedRecords instead of Records and skips the presenter refresh. The OK style
/// therefore stays unaffected, as in the dual command.
/// </summary>
private void OnSecondSelectionRemoved(object sender, a.SelectionChangedEventArgs eventArgs) {
	using (System.Collections.Generic.IEnumerator<TFlex.Model.Model3D.Operation> operations = System.Linq.Enumerable.OfType<TFlex.Model.Model3D.Operation>((System.Collections.IEnumerable) ((A.ISelectionSource)eventArgs).GetSelectedObjects()).GetEnumerator()) {
		while (operations.MoveNext()) {
			ProfileSelectionCommand.OperationMatchStateFourth matchState = new ProfileSelectionCommand.OperationMatchStateFourth();
			matchState.targetOperation = operations.Current;
			((ParameterDialogs.RodViewModelBase)this.Core).SelectedRecords().RemoveAll(new System.Predicate<RodConnectionGroupedRecord>(matchState.MatchesOperation));
		}
	}
	RodConnections.RodConnectionBuilder.ApplyObjectMarks(base.GetDocument(), MarkedObjects, Marks, System.Linq.Enumerable.ToList<TFlex.Model.ModelObject>((System.Collections.Generic.IEnumerable<TFlex.Model.ModelObject>) ((A.ISelectionSource)eventArgs).GetSelectedObjects()), false);
	this.RefreshState();
}
/// <summary>
/// Unlike the dual command, the session is made visible whatever its profile type.
/// </summary>
private void OnFirstItemChanged(object sender, System.EventArgs e) {
	((ParameterDialogs.RodViewModelBase)this.Core).Layout(ParameterDialogs.Stage.Running);
	((ParameterDialogs.RodViewModelBase)this.Core).Info((g.CommandAction)1);
	((ParameterDialogs.RodViewModelBase)this.Core).IsVisible(true);
	this.RefreshState();
}
private void OnSecondItemChanged(object sender, System.EventArgs e) {
	((ParameterDialogs.RodViewModelBase)this.Core).Layout(ParameterDialogs.Stage.Running);
	((ParameterDialogs.RodViewModelBase)this.Core).Info((g.CommandAction)2);
	this.Session.IsLocked(false);
	this.RefreshState();
}
/// <summary>
/// The OK style follows the same record-count rule as the other two commands.
/// </summary>
protected override void RefreshState() {
	TFlex.Command.Button.Style okStyle = (TFlex.Command.Button.Style)1;
	TFlex.Command.Button.Style backStyle = (TFlex.Command.Button.Style)0;
	if (((ParameterDialogs.RodViewModelBase)this.Core).Records().Count > 0) {
		okStyle = (TFlex.Command.Button.Style)0;
	}
	TFlex.Command.DefaultButton okButton = new TFlex.Command.DefaultButton((TFlex.Command.DefaultButton.Kind)0, okStyle);
	TFlex.Command.DefaultButton backButton = new TFlex.Command.DefaultButton((TFlex.Command.DefaultButton.Kind)2, backStyle);
	System.Collections.Generic.List<TFlex.Command.Button> buttons;
	// While the stage is Aborted, only the back button is offered, whatever the record count.
	// Example: records present with stage Running give OK style 0 plus back, while stage Aborted
	// gives back alone.
	if (Session.Layout() == ParameterDialogs.Stage.Aborted) {
		buttons = new System.Collections.Generic.List<TFlex.Command.Button>() {backButton};
	} else {
		buttons = new System.Collections.Generic.List<TFlex.Command.Button>() {okButton, backButton};
	}
	this.Automenu = new TFlex.Command.Automenu(buttons.ToArray());
	base.Command.Automenu = this.Automenu;
	this.OnModeChanged();
}
protected override void AttachProfile(J.ConnectionEnd end, TFlex.Model.ModelObject modelObject, TFlex.Model.Model3D.Geometry.ModelFace
 face) {
	presenter.OnFaceSelected(end, modelObject, face);
}
protected override void ReplaceProfile(J.ConnectionEnd end, TFlex.Model.ModelObject modelObject, TFlex.Model.Model3D.Geometry.ModelFace
 face) {
	presenter.OnSecondaryFaceSelected(end, modelObject, face);
}
/// <summary>
/// FormClosed is subscribed right after the presenter is constructed, before it is registered, so
/// any later close reaches OnFormClosed.
/// </summary>
private void CreatePropertiesWindow() {
	presenter = new RodConnections.AngleConnectionPresenter(Services, Logger, this.Core);
	presenter.AddFormClosed(new System.EventHandler(this.OnFormClosed));
	base.PropertiesWindow = (TFlex.Command.PropertiesWindow) presenter;
}
/// <summary>
/// The current stage is saved into ResetMode before it is overwritten with Aborted, and
/// OnModelObjectChanged later puts the saved stage back. Example: stage Running means ResetMode
/// becomes Running and the stage becomes Aborted, so the menu shows back only. A qualifying model
/// value then sets the stage to Running again.
/// </summary>
private void OnFormClosed(object sender, System.EventArgs e) {
	ResetMode = Session.Layout();
	Session.Layout(ParameterDialogs.Stage.Aborted);
	this.RefreshState();
	this.OnModeChanged();
}
/// <summary>
/// Besides the shared prompt 1, a second prompt 4 is added, with its hint taken from
/// ResourceStrings.
/// </summary>
private void AddPrompts() {
	base.AddSelectionPrompt(1, App.Strings.StringTable.GetString587(), App.Strings.StringTable.GetString588(), true);
	base.AddSelectionPrompt(4, App.Strings.StringTable.GetString587(), E.ResourceStrings.GetPromptText(), true);
}
/// <summary>
/// Same commit sequence, with the code read from the session's Parameters.
/// </summary>
public override void OnKeyPressed(TFlex.Command.KeyEventArgs
 keyEventArgs) {
	base.OnKeyPressed(keyEventArgs);
	if ((int)keyEventArgs.Code ==
	 1014) {
		base.GetCommandHelper().ApplyConnections((ParameterDialogs.RodViewModelBase)this.Core, this.Core.Parameters.GetCode());
		base.GetDocument().ApplyChanges();
		base.GetDocument().EndChanges(true, true, false);
		base.ResetSession();
	}
}
/// <summary>
/// A null value is ignored. If the element or its description is missing, the null-conditional
/// chain gives null, and GetValueOrDefault then yields the enum's default, which passes only if
/// that default is one of the listed kinds. A passing value is forwarded to the presenter with its
/// name, and then the stage saved in ResetMode is restored.
/// </summary>
protected override void OnModelObjectChanged(TFlex.Model.ModelObject modelObject, D.ConnectionValue
 value) {
	// The set is rebuilt on each call and lists six element kinds; any other kind leaves both the
	// presenter and the stage untouched.
	System.Collections.Generic.HashSet<a.ElementKind> allowedKinds = new System.Collections.Generic.HashSet<a.ElementKind>() {a.ElementKind.Type_Lines, a.ElementKind.Type_Points, a.ElementKind.Type_PlaneParts, a.ElementKind.Type_Plane, a.ElementKind.Type_Cloud, a.ElementKind.Type_HyperLine};
	if (value != null && allowedKinds.Contains((value.GetElement()?.Description?.Type).GetValueOrDefault())) {
		presenter.ForwardRodValue(value, value.GetName());
		Session.Layout(ResetMode);
	}
}
public override string ToolName {
	get {
		return App.Strings.StringTable.GetString682();
	}
}
/// <summary>
/// Same reference-identity matcher as the other commands; OperationMatchStateFourth below serves
/// the second removal handler in the same way.
/// </summary>
private sealed class OperationMatchStateThird {
	public TFlex.Model.Model3D.Operation
 targetOperation;
	public OperationMatchStateThird() { }
	internal bool MatchesOperation(RodConnectionGroupedRecord record) {
		return (object) record.Profil.GetOperation() == (object)targetOperation;
	}
}
private sealed class OperationMatchStateFourth {
	public TFlex.Model.Model3D.Operation
 targetOperation;
	public OperationMatchStateFourth() { }
	internal bool MatchesOperation(RodConnectionGroupedRecord record) {
		return (object) record.Profil.GetOperation() == (object)targetOperation;
	}
} } }
