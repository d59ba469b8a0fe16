/*
 * Builds a three-form properties window for rod connections and keeps it in step with a
 * RodConnectionModel. The constructor creates the selection, options and parameters forms. It
 * fills them with two object selections, a model handle, a finish choice and two parameter tabs,
 * then wires events and loads values from the model. Events from the two selection hosts are
 * re-raised as the window's public events, and ProcessRodConnectionA/B push picked connection ends
 * into the selections and the model's records. A Refreshing flag sits between the two directions:
 * model changes refresh the controls, control edits write to the model, and the flag stops one
 * from feeding the other.
 */
using ChangeEventArgs = A.Connections.ChangeEventArgs;
using A;
using ParameterBinder = A.Connections.ParameterBinder;
using a;
using c;
using E;
using App.Strings;
using h;
using H;
using J;
using m;
using N;
using Q;
using RodConnectionCommands;
using ParameterDialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;
using ResourceStrings = E.ResourceStrings;
namespace RodConnections {
	public class RodConnectionsWindow : PropertiesWindow {
		private ControlsWindowForm selectionForm;

		private ControlsWindowForm optionsForm;

		private ControlsWindowForm parametersForm;

		private ModelHandle modelHandle;

		private SelectionGroup<Finish> finishSelector;

		private GridControl finishGrid;

		private TabControl tabControl;

		private SpacingPanel spacingPanel;

		private ConnectionPanel connectionPanel;

		protected readonly ServiceContainer Host;

		protected readonly ParameterBinder Handlers;

		protected readonly NLog.ILogger logger;

		protected readonly RodViewModelBase Document;

		/// <summary>
		/// Set only while RefreshFromModel runs. The finish handler and RefreshFromModel itself
		/// return early while it is true, so values pushed into controls are not written back to
		/// the model, and a PropertyChanged raised during a refresh does not start a nested
		/// refresh.
		/// </summary>
		protected bool Refreshing;

		protected IconMenuItem SelectionA;

		protected IconMenuItem SelectionB;

		/// <summary>
		/// Document is assigned only from the constructor's RodConnectionModel argument, so this
		/// returns that same object, or null when the argument was null.
		/// </summary>
		private RodConnectionModel Model {
			get {
				return (Document as RodConnectionModel);
			}
		}

		public event EventHandler DetailsAChanged;

		public event EventHandler DetailsBChanged;

		public event EventHandler<SelectionChangedEventArgs> SelectionAChanged;

		public event EventHandler<SelectionChangedEventArgs> SelectionBChanged;

		public event EventHandler<SelectionChangedEventArgs> ItemsCChanged;

		public event EventHandler<DetailsEventArgs> DetailsARequested;

		public event EventHandler<DetailsEventArgs> DetailsBRequested;

		// The objects removed from the two lists under the profile command's names (its handlers drop those objects' records).
		public event EventHandler<a.SelectionChangedEventArgs> SelectedObjectChangedFirstList
		{
			// Wraps the handler's Invoke in a new delegate. Removal builds an equal wrapper only
			// around the same handler instance, so unsubscribing needs the instance that was
			// added.
			add => DetailsARequested += value.Invoke;
			remove => DetailsARequested -= value.Invoke;
		}

		public event EventHandler<a.SelectionChangedEventArgs> SelectedObjectChangedSecondList
		{
			add => DetailsBRequested += value.Invoke;
			remove => DetailsBRequested -= value.Invoke;
		}

		public RodConnectionsWindow(ServiceContainer host, NLog.ILogger logger, RodConnectionModel document) {
			this.Host = host;
			this.logger = logger;
			this.Document = document;
			// Created before CreateControls because both tab panels receive it.
			this.Handlers = new ParameterBinder(null, null, null);
			// Order matters: AddControls fills the forms made by CreateForms. RefreshFromModel
			// runs last so that every control it updates exists, and the handlers attached just
			// before ignore the refresh because Refreshing is set.
			this.CreateForms();
			this.CreateControls();
			this.AddControls();
			this.AppendForms();
			this.SubscribeEvents();
			this.RefreshFromModel();
		}

		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
			// Null-conditional so disposal does not throw when the handle was never created.
			this.modelHandle?.Dispose();
		}

		private void CreateForms() {
			this.selectionForm = new ControlsWindowForm {
				Caption = UiStrings.StringResource13
			};
			this.optionsForm = new ControlsWindowForm {
				Caption = UiStrings.StringResource05
			};
			this.parametersForm = new ControlsWindowForm {
				Caption = UiStrings.StringResource12
			};
		}

		private void CreateControls() {
			this.CreateSelections();
			this.CreateModelHandle();
			this.CreateFinishSelector();
			this.CreateTabs();
		}

		private void CreateModelHandle() {
			// Starts with an empty ControlItem array, so the handle holds no child items here.
			this.modelHandle = new ModelHandle(ApplicationHost.amN, StringTable.GetString383(), new ControlItem[0]);
		}

		private void CreateFinishSelector() {
			// Maps each of the four Finish values to a pair of resource values shown for that
			// choice.
			ChoiceItem[] finishItems = new ChoiceItem[] {
				new ChoiceItem(Finish.Raw, RodPropertyProvider.c(), ResourceStrings.M()),
				new ChoiceItem(Finish.Coated, RodPropertyProvider.C(), ResourceStrings.l()),
				new ChoiceItem(Finish.Anodized, RodPropertyProvider.B(), ResourceStrings.k()),
				new ChoiceItem(Finish.Polished, RodPropertyProvider.b(), ResourceStrings.L())
			};
			List<ChoiceItem> finishList = new List<ChoiceItem>(finishItems);
			this.finishSelector = new SelectionGroup<Finish>(false, null, null);
			this.finishSelector.A(finishList);
			// The selector's control is framed under a header and placed in a one-cell grid whose
			// only column sizes itself. The grid, not the selector, is what AddControls puts on
			// the options form.
			FrameControl frameControl = new FrameControl();
			frameControl.HeaderText = ResourceStrings.Fl();
			frameControl.Children.Add(this.finishSelector.B());
			this.finishGrid = new GridControl();
			this.finishGrid.SetDimensions(1, 1);
			this.finishGrid.SetAutoWidth(0);
			this.finishGrid.SetControl(0, 0, frameControl);
		}

		private void CreateSelections() {
			// Both selections get the same arguments except the caption. A feeds the model's
			// primary records and B its secondary ones.
			this.SelectionA = new IconMenuItem(UiStrings.StringResource03, null, true, 0.0);
			this.SelectionB = new IconMenuItem(UiStrings.StringResource25, null, true, 0.0);
		}

		private void CreateTabs() {
			this.tabControl = new TabControl();
			this.spacingPanel = new SpacingPanel(this.Host, this.Handlers, this.Model);
			// Each panel builds its layout before its tab is read. The spacing tab is added first
			// and the connection tab second.
			this.spacingPanel.InitializeView();
			this.tabControl.Tabs.Add(((FileTabBase)this.spacingPanel).GetActiveTab());
			this.connectionPanel = new ConnectionPanel(this.Handlers, this.Model);
			((DialogPageBase)this.connectionPanel).BuildLayout();
			this.tabControl.Tabs.Add(((DialogPageBase)this.connectionPanel).Tab);
		}

		private void AddControls() {
			// The casts reach ISelectionHost members, which hand out each selection's control for
			// the form.
			ISelectionHost<ModelObject[]> selectionA = this.SelectionA;
			ISelectionHost<ModelObject[]> selectionB = this.SelectionB;
			this.selectionForm.Controls.Add(selectionA.a());
			this.selectionForm.Controls.Add(selectionB.a());
			this.optionsForm.Controls.Add(this.modelHandle.A());
			this.optionsForm.Controls.Add(this.finishGrid);
			this.parametersForm.Controls.Add(this.tabControl);
		}

		private void AppendForms() {
			// Forms are appended in selection, options, parameters order.
			base.AppendForm(this.selectionForm);
			base.AppendForm(this.optionsForm);
			base.AppendForm(this.parametersForm);
		}

		private void SubscribeEvents() {
			ISelectionHost<ModelObject[]> selectionA = this.SelectionA;
			ISelectionHost<ModelObject[]> selectionB = this.SelectionB;
			selectionA.A(new EventHandler<DetailsEventArgs>(this.OnSelectionADetails));
			selectionA.A(new EventHandler<SelectionChangedEventArgs>(this.OnSelectionAChanged));
			selectionA.A(new EventHandler<ChangeEventArgs>(this.OnSelectionAValueChanged));
			selectionB.A(new EventHandler<DetailsEventArgs>(this.OnSelectionBDetails));
			selectionB.A(new EventHandler<SelectionChangedEventArgs>(this.OnSelectionBChanged));
			selectionB.A(new EventHandler<ChangeEventArgs>(this.OnSelectionBValueChanged));
			this.finishSelector.A(delegate(object sender, object value)
			{
				// Skipped during RefreshFromModel, so the value the refresh just set is not
				// written back. Also skipped when there is no model to write to.
				bool flag = this.Refreshing || this.Model == null;
				if (!flag)
				{
					Finish finish = (Finish)value;
					this.Model.Mode = finish;
				}
			});
			INotifyPropertyChanged notifyPropertyChanged = this.Model;
			if (notifyPropertyChanged != null)
			{
				// Every model property change reloads the whole window. A change raised while a
				// refresh is already running is ignored by the Refreshing guard.
				notifyPropertyChanged.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e)
				{
					this.RefreshFromModel();
				};
			}
		}

		/// <summary>
		/// When Document.IsVisible() is true, the end's object is added to selection A beside what
		/// is already there. Otherwise selection A is emptied first, so it ends up holding only
		/// this object. A primary record is added only when the selection accepts the object.
		/// </summary>
		public void ProcessRodConnectionA(ConnectionEnd end, ModelObject modelObject, ModelFace face) {
			ISelectionHost<ModelObject[]> selection = this.SelectionA;
			if (this.Document.IsVisible())
			{
				if (selection.A(ModelObjectConverter.A(end.l())))
				{
					this.Model.AddPrimaryRecord(new RodConnectionGroupedRecord(end, modelObject, face));
				}
				return;
			}
			// Removes the first selected object until none remain. For each one it drops from
			// Document.Records() every record whose ModelObject is that exact instance. For
			// example, with X and Y selected, X and its records go, then Y and its records, before
			// the new object is added.
			while (!(selection.A().FirstOrDefault<ModelObject>() is null))
			{
				ModelObject target = selection.A().First<ModelObject>();
				selection.a(target);
				List<RodConnectionGroupedRecord> list = this.Document.Records();
				list.RemoveAll(record => ReferenceEquals(record.ModelObject, target));
			}
			bool flag = selection.A(ModelObjectConverter.A(end.l()));
			if (flag)
			{
				this.Model.AddPrimaryRecord(new RodConnectionGroupedRecord(end, modelObject, face));
			}
		}

		/// <summary>
		/// Mirrors ProcessRodConnectionA for selection B. Here appending depends on
		/// Document.IsLocked(), the cleared records come from Document.SelectedRecords(), and the
		/// record added is secondary.
		/// </summary>
		public void ProcessRodConnectionB(ConnectionEnd end, ModelObject modelObject, ModelFace face) {
			ISelectionHost<ModelObject[]> selection = this.SelectionB;
			if (this.Document.IsLocked())
			{
				if (selection.A(ModelObjectConverter.A(end.l())))
				{
					this.Model.AddSecondaryRecord(new RodConnectionGroupedRecord(end, modelObject, face));
				}
				return;
			}
			while (!(selection.A().FirstOrDefault<ModelObject>() is null))
			{
				ModelObject target = selection.A().First<ModelObject>();
				selection.a(target);
				List<RodConnectionGroupedRecord> list = this.Document.SelectedRecords();
				list.RemoveAll(record => ReferenceEquals(record.ModelObject, target));
			}
			bool flag = selection.A(ModelObjectConverter.A(end.l()));
			if (flag)
			{
				this.Model.AddSecondaryRecord(new RodConnectionGroupedRecord(end, modelObject, face));
			}
		}

		private void RefreshFromModel() {
			bool flag = this.Refreshing || this.Model == null;
			if (!flag)
			{
				this.Refreshing = true;
				try
				{
					// The document refreshes before the finish choice and panels read their state.
					// The panels are null-checked.
					this.Document.Refresh();
					this.RefreshFinish();
					this.spacingPanel?.Refresh();
					this.connectionPanel?.RefreshFromModel();
				}
				finally
				{
					// Reset in finally so an exception during the refresh does not leave
					// Refreshing set, which would block all later refreshes and finish edits.
					this.Refreshing = false;
				}
			}
		}

		private void RefreshFinish() {
			// Model is non-null here because the only caller returns early when it is null.
			this.finishSelector?.A(this.Model.State());
		}

		/// <summary>
		/// This and the handlers below only re-raise selection host events as the window's public
		/// events. The value-changed ones surface as DetailsAChanged and DetailsBChanged.
		/// </summary>
		private void OnSelectionADetails(object sender, DetailsEventArgs e) {
			this.DetailsARequested?.Invoke(sender, e);
		}

		private void OnSelectionAChanged(object sender, SelectionChangedEventArgs e) {
			this.SelectionAChanged?.Invoke(sender, e);
		}

		private void OnSelectionAValueChanged(object sender, ChangeEventArgs e) {
			this.DetailsAChanged?.Invoke(sender, e);
		}

		private void OnSelectionBDetails(object sender, DetailsEventArgs e) {
			this.DetailsBRequested?.Invoke(sender, e);
		}

		private void OnSelectionBChanged(object sender, SelectionChangedEventArgs e) {
			this.SelectionBChanged?.Invoke(sender, e);
		}

		private void OnSelectionBValueChanged(object sender, ChangeEventArgs e) {
			this.DetailsBChanged?.Invoke(sender, e);
		}
	}
}
