/*
 * Builds a part properties window from an object selector panel and a tab control with four pages:
 * posts, object selection, a single panel and settings. All four pages share one FragmentBuilder
 * context. The constructor stores that context, builds and wires every page, and then calls
 * ReinitializePages. SetContext later pushes a new context into each page and rebuilds them.
 * Events from the inner parts reach callers through delegate fields with Add/Remove method pairs,
 * and many of them end in contextChanged. The kind read through context.GetSettings().k().aYa
 * decides which pages are shown, enabled or reloaded.
 */
using System;
using System.Collections.Generic;
using a;
using App.Fragments;
using App.Text.Railings;
using c;
using e;
using F;
using Gui;
using I;
using J;
using Localization;
using m;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Model;
using HeaderPanel = F.HeaderPanel;
using StringTable = App.Text.Railings.StringTable;
using ManipulatorEventArgs = App.Fragments.Railings.ManipulatorEventArgs;

namespace ParameterDialogs
{
    using Resources2 = global::Localization.Resources2;
	public class PartPropertiesWindow : PropertiesWindow
	{
		private HeaderPanel headerPanel;

		private ObjectSelectorPanel selectorPanel;

		private PostsWindowController postsController;

		private ObjectSelectPresenter selectPresenter;

		private SinglePanelPresenter panelPresenter;

		private SettingsDialog settingsDialog;

		private Tab postsTab;

		private Tab selectTab;

		private Tab panelTab;

		private Tab settingsTab;

		/// <summary>
		/// Shared builder passed to every page at construction. It is replaced only by SetContext,
		/// which calls ApplyContext so each page receives the new value.
		/// </summary>
		private FragmentBuilder context;

		/// <summary>
		/// Given only to the posts controller at construction. Being readonly, it stays the same
		/// when the context changes.
		/// </summary>
		private readonly ApplicationContext application;

		/// <summary>
		/// Backing delegates for the Add/Remove pairs. Each is null until a handler is added, and
		/// each raise site uses ?.Invoke, so raising with no subscribers does nothing.
		/// </summary>
		private EventHandler contextChanged;

		private EventHandler detailsChanged;

		private EventHandler layoutChanged;

		private EventHandler displayChanged;

		private EventHandler parameterChanged;

		private EventHandler validationChanged;

		private EventHandler selectionChanged;

		private EventHandler modeChanged;

		private EventHandler modelChanged;

		private EventHandler objectChanged;

		private EventHandler reloadRequested;

		private EventHandler commitRequested;

		/// <summary>
		/// The typed fields relay events of the selector panel and the select presenter, passing
		/// sender and args through unchanged.
		/// </summary>
		private EventHandler<ActivationEventArgs> selectorActivated;

		private EventHandler<ItemEventArgs> selectorItemChanged;

		private EventHandler<ManipulatorEventArgs> panelManipulatorChanged;

		private EventHandler<ItemEventArgs> panelItemChanged;

		private PanelEvents.ObjectsClearedHandler panelObjectsChosen;

		private EventHandler<ItemEventArgs> panelItemActivated;

		private EventHandler<ItemEventArgs> panelItemDeleted;

		private EventHandler<ItemEventArgs> panelItemCancelled;

		public FragmentBuilder GetContext()
		{
			return context;
		}

		/// <summary>
		/// Stores the builder and re-applies it at once. The builder must be non-null: ApplyContext
		/// ends in ReinitializePages, whose UpdateTabVisibility calls GetSettings on it.
		/// </summary>
		public void SetContext(FragmentBuilder builder)
		{
			context = builder;
			ApplyContext();
		}

		/// <summary>
		/// Lock-free subscribe. It combines the value last seen with the handler, and
		/// CompareExchange stores the result only if the field still holds that value; otherwise it
		/// retries with the newer value. Example: the field holds A and B is added. If nothing
		/// changed meanwhile, A+B is stored on the first pass. If another thread stored C first,
		/// the loop retries and stores C+B. When the field is null, Combine returns the handler
		/// itself.
		/// </summary>
		private static void AddHandler<THandler>(ref THandler field, THandler handler) where THandler : Delegate
		{
			THandler current = field;
			THandler previous;
			do
			{
				previous = current;
				THandler combined = (THandler)Delegate.Combine(previous, handler);
				current = System.Threading.Interlocked.CompareExchange(ref field, combined, previous);
			}
			while ((object)current != previous);
		}

		/// <summary>
		/// Same retry loop using Delegate.Remove. Removing a handler that was never added leaves
		/// the list as it was. Removing the last one makes the field null again, so raise sites
		/// skip it.
		/// </summary>
		private static void RemoveHandler<THandler>(ref THandler field, THandler handler) where THandler : Delegate
		{
			THandler current = field;
			THandler previous;
			do
			{
				previous = current;
				THandler remaining = (THandler)Delegate.Remove(previous, handler);
				current = System.Threading.Interlocked.CompareExchange(ref field, remaining, previous);
			}
			while ((object)current != previous);
		}

		/// <summary>
		/// Each pair below edits one delegate field through the retry loops. Remove needs a
		/// delegate equal to the one added, meaning the same target and method.
		/// </summary>
		public void AddContextChanged(EventHandler handler)
		{
			AddHandler(ref contextChanged, handler);
		}

		public void RemoveContextChanged(EventHandler handler)
		{
			RemoveHandler(ref contextChanged, handler);
		}

		public void AddDetailsChanged(EventHandler handler)
		{
			AddHandler(ref detailsChanged, handler);
		}

		public void RemoveDetailsChanged(EventHandler handler)
		{
			RemoveHandler(ref detailsChanged, handler);
		}

		public void AddLayoutChanged(EventHandler handler)
		{
			AddHandler(ref layoutChanged, handler);
		}

		public void RemoveLayoutChanged(EventHandler handler)
		{
			RemoveHandler(ref layoutChanged, handler);
		}

		public void AddDisplayChanged(EventHandler handler)
		{
			AddHandler(ref displayChanged, handler);
		}

		public void RemoveDisplayChanged(EventHandler handler)
		{
			RemoveHandler(ref displayChanged, handler);
		}

		public void AddParameterChanged(EventHandler handler)
		{
			AddHandler(ref parameterChanged, handler);
		}

		public void RemoveParameterChanged(EventHandler handler)
		{
			RemoveHandler(ref parameterChanged, handler);
		}

		public void AddValidationChanged(EventHandler handler)
		{
			AddHandler(ref validationChanged, handler);
		}

		public void RemoveValidationChanged(EventHandler handler)
		{
			RemoveHandler(ref validationChanged, handler);
		}

		public void AddSelectionChanged(EventHandler handler)
		{
			AddHandler(ref selectionChanged, handler);
		}

		public void RemoveSelectionChanged(EventHandler handler)
		{
			RemoveHandler(ref selectionChanged, handler);
		}

		public void AddModeChanged(EventHandler handler)
		{
			AddHandler(ref modeChanged, handler);
		}

		public void RemoveModeChanged(EventHandler handler)
		{
			RemoveHandler(ref modeChanged, handler);
		}

		public void AddModelChanged(EventHandler handler)
		{
			AddHandler(ref modelChanged, handler);
		}

		public void RemoveModelChanged(EventHandler handler)
		{
			RemoveHandler(ref modelChanged, handler);
		}

		public void AddObjectChanged(EventHandler handler)
		{
			AddHandler(ref objectChanged, handler);
		}

		public void RemoveObjectChanged(EventHandler handler)
		{
			RemoveHandler(ref objectChanged, handler);
		}

		public void AddReloadRequested(EventHandler handler)
		{
			AddHandler(ref reloadRequested, handler);
		}

		public void RemoveReloadRequested(EventHandler handler)
		{
			RemoveHandler(ref reloadRequested, handler);
		}

		public void AddCommitRequested(EventHandler handler)
		{
			AddHandler(ref commitRequested, handler);
		}

		public void RemoveCommitRequested(EventHandler handler)
		{
			RemoveHandler(ref commitRequested, handler);
		}

		/// <summary>
		/// These overloads share names with the plain EventHandler pairs but, chosen by argument
		/// type, edit other fields. This one edits selectorActivated, which is raised when the
		/// select presenter adds an object.
		/// </summary>
		public void AddContextChanged(EventHandler<ActivationEventArgs> handler)
		{
			AddHandler(ref selectorActivated, handler);
		}

		public void RemoveContextChanged(EventHandler<ActivationEventArgs> handler)
		{
			RemoveHandler(ref selectorActivated, handler);
		}

		/// <summary>
		/// Edits selectorItemChanged, which is raised when the select presenter removes an object.
		/// </summary>
		public void AddContextChanged(EventHandler<ItemEventArgs> handler)
		{
			AddHandler(ref selectorItemChanged, handler);
		}

		public void RemoveContextChanged(EventHandler<ItemEventArgs> handler)
		{
			RemoveHandler(ref selectorItemChanged, handler);
		}

		/// <summary>
		/// Edits panelManipulatorChanged, which relays the selector panel's Manipulated event.
		/// </summary>
		public void AddContextChanged(EventHandler<ManipulatorEventArgs> handler)
		{
			AddHandler(ref panelManipulatorChanged, handler);
		}

		public void RemoveContextChanged(EventHandler<ManipulatorEventArgs> handler)
		{
			RemoveHandler(ref panelManipulatorChanged, handler);
		}

		/// <summary>
		/// Edits panelItemChanged, which relays the selector panel's Changed event.
		/// </summary>
		public void AddDetailsChanged(EventHandler<ItemEventArgs> handler)
		{
			AddHandler(ref panelItemChanged, handler);
		}

		public void RemoveDetailsChanged(EventHandler<ItemEventArgs> handler)
		{
			RemoveHandler(ref panelItemChanged, handler);
		}

		/// <summary>
		/// Edits panelObjectsChosen, which relays the selector panel's SelectionChanged event
		/// together with its list of model objects.
		/// </summary>
		public void AddObjectsChosen(PanelEvents.ObjectsClearedHandler handler)
		{
			AddHandler(ref panelObjectsChosen, handler);
		}

		public void RemoveObjectsChosen(PanelEvents.ObjectsClearedHandler handler)
		{
			RemoveHandler(ref panelObjectsChosen, handler);
		}

		/// <summary>
		/// Edits panelItemActivated, which relays the selector panel's Activated event.
		/// </summary>
		public void AddLayoutChanged(EventHandler<ItemEventArgs> handler)
		{
			AddHandler(ref panelItemActivated, handler);
		}

		public void RemoveLayoutChanged(EventHandler<ItemEventArgs> handler)
		{
			RemoveHandler(ref panelItemActivated, handler);
		}

		/// <summary>
		/// Edits panelItemDeleted, which relays the selector panel's Deleted event.
		/// </summary>
		public void AddDisplayChanged(EventHandler<ItemEventArgs> handler)
		{
			AddHandler(ref panelItemDeleted, handler);
		}

		public void RemoveDisplayChanged(EventHandler<ItemEventArgs> handler)
		{
			RemoveHandler(ref panelItemDeleted, handler);
		}

		/// <summary>
		/// Edits panelItemCancelled, which relays the selector panel's Cancelled event.
		/// </summary>
		public void AddParameterChanged(EventHandler<ItemEventArgs> handler)
		{
			AddHandler(ref panelItemCancelled, handler);
		}

		public void RemoveParameterChanged(EventHandler<ItemEventArgs> handler)
		{
			RemoveHandler(ref panelItemCancelled, handler);
		}

		public PartPropertiesWindow(FragmentBuilder builder, ApplicationContext application)
		{
			// Both fields must be set before InitializeComponents, which hands them to the pages
			// it creates. ReinitializePages then needs those pages to exist.
			context = builder;
			this.application = application;
			InitializeComponents();
			ReinitializePages();
		}

		/// <summary>
		/// Creates the header, the selector panel and the four page objects, and subscribes this
		/// window's relay handlers to them. It then appends the selector panel's window first and a
		/// form holding the tab control second.
		/// </summary>
		private void InitializeComponents()
		{
			headerPanel = new HeaderPanel();
			headerPanel.AddRenamedHandler(new EventHandler(OnHeaderChanged));
			selectorPanel = new ObjectSelectorPanel();
			selectorPanel.Changed += new EventHandler<ItemEventArgs>(OnPanelItemChanged);
			selectorPanel.SelectionChanged += new PanelEvents.ObjectsClearedHandler(OnPanelObjectsChosen);
			selectorPanel.Manipulated += new EventHandler<ManipulatorEventArgs>(OnPanelManipulatorChanged);
			selectorPanel.Activated += new EventHandler<ItemEventArgs>(OnPanelItemActivated);
			selectorPanel.Deleted += new EventHandler<ItemEventArgs>(OnPanelItemDeleted);
			selectorPanel.Cancelled += new EventHandler<ItemEventArgs>(OnPanelItemCancelled);
			// The posts controller's Refreshed, Changed and Applied events each end in
			// contextChanged, after any page updates of their own.
			postsController = new PostsWindowController(context, application);
			postsController.AddRefreshed(new EventHandler(OnPostsRefreshed));
			postsController.AddChanged(new EventHandler(OnContentChanged));
			postsController.AddApplied(new EventHandler(OnPostsApplied));
			selectPresenter = new ObjectSelectPresenter(context);
			selectPresenter.ContentChanged += new EventHandler(OnContentChanged);
			selectPresenter.StatusChanged += new EventHandler(OnSelectStatusChanged);
			// The ActivationEventArgs and ItemEventArgs handlers subscribe to the selector's object
			// events, apart from the plain content change above.
			selectPresenter.ObjectAdded += new EventHandler<ActivationEventArgs>(OnSelectorActivated);
			selectPresenter.ObjectRemoved += new EventHandler<ItemEventArgs>(OnSelectorItemChanged);
			panelPresenter = new SinglePanelPresenter(context);
			panelPresenter.AddValueChanged(new EventHandler(OnPresenterValueChanged));
			settingsDialog = new SettingsDialog(context);
			settingsDialog.AddChanged(new EventHandler(OnSettingsChanged));
			settingsDialog.AddFirstCommitted(new EventHandler(OnFirstCommitted));
			settingsDialog.AddSecondCommitted(new EventHandler(OnSecondCommitted));
			settingsDialog.AddThirdCommitted(new EventHandler(OnThirdCommitted));
			settingsDialog.AddFlagChanged(new EventHandler(OnFlagChanged));
			settingsDialog.AddCommitted(new EventHandler(OnSettingsCommitted));
			base.Caption = Resources2.eD();
			AppendBaseForm(selectorPanel.Window);
			ControlsWindowForm controlsWindowForm = new ControlsWindowForm(StringTable.GetString361());
			controlsWindowForm.Caption = Resources2.dr();
			TabControl tabControl = new TabControl(StringTable.GetString362());
			// Each tab wraps a page's root control and sets the label on that control.
			// UpdateTabVisibility later toggles IsVisible on the same control objects.
			postsTab = new Tab();
			postsTab.Control = postsController.GetLayout();
			postsTab.Control.Label = Resources2.Es();
			selectTab = new Tab();
			selectTab.Control = selectPresenter.Grid;
			selectTab.Control.Label = Resources2.ES();
			panelTab = new Tab();
			panelTab.Control = panelPresenter.Grid;
			panelTab.Control.Label = Resources2.eB();
			settingsTab = new Tab();
			settingsTab.Control = settingsDialog.LayoutGrid;
			settingsTab.Control.Label = Resources2.eK();
			tabControl.Tabs.Add(postsTab);
			tabControl.Tabs.Add(selectTab);
			tabControl.Tabs.Add(panelTab);
			tabControl.Tabs.Add(settingsTab);
			controlsWindowForm.Controls.Add(tabControl);
			AppendBaseForm(controlsWindowForm);
		}

		/// <summary>
		/// A settings commit is raised as modeChanged, keeping the dialog as sender.
		/// </summary>
		private void OnSettingsCommitted(object sender, EventArgs args)
		{
			modeChanged?.Invoke(sender, args);
		}

		internal void RefreshModelPanel()
		{
			selectorPanel.ClearSelection();
		}

		internal void ResetPanel()
		{
			selectorPanel.ResetState();
		}

		internal void SetModelPanelEnabled(bool enabled)
		{
			selectorPanel.SetSelectAll(enabled);
		}

		/// <summary>
		/// Calls the panel's AddObject, which is a different call from the AddItem used by
		/// AddPanelObject.
		/// </summary>
		public void SetPanelModelObject(ModelObject modelObject)
		{
			selectorPanel.AddObject(modelObject);
		}

		/// <summary>
		/// Hands the current context to all four pages and rebuilds them. It then raises
		/// contextChanged with this window as sender and null args, so subscribers must not
		/// dereference args.
		/// </summary>
		public void ApplyContext()
		{
			postsController.SetData(context);
			selectPresenter.Context = context;
			panelPresenter.Model = context;
			settingsDialog.Model = context;
			ReinitializePages();
			contextChanged?.Invoke(this, null);
		}

		/// <summary>
		/// A header rename is raised as selectionChanged.
		/// </summary>
		private void OnHeaderChanged(object sender, EventArgs args)
		{
			selectionChanged?.Invoke(sender, args);
		}

		/// <summary>
		/// The settings dialog's flag, third, second and first commit events map to
		/// validationChanged, parameterChanged, displayChanged and layoutChanged respectively. The
		/// original sender is passed on, not this window.
		/// </summary>
		private void OnFlagChanged(object sender, EventArgs args)
		{
			validationChanged?.Invoke(sender, args);
		}

		private void OnThirdCommitted(object sender, EventArgs args)
		{
			parameterChanged?.Invoke(sender, args);
		}

		private void OnSecondCommitted(object sender, EventArgs args)
		{
			displayChanged?.Invoke(sender, args);
		}

		private void OnFirstCommitted(object sender, EventArgs args)
		{
			layoutChanged?.Invoke(sender, args);
		}

		private void OnSettingsChanged(object sender, EventArgs args)
		{
			contextChanged?.Invoke(sender, args);
		}

		/// <summary>
		/// Recomputes visibility and the panel flag from the current kind before notifying, so
		/// subscribers see pages that match that kind.
		/// </summary>
		private void OnPostsApplied(object sender, EventArgs args)
		{
			UpdateTabVisibility();
			UpdateDisplayPage();
			contextChanged?.Invoke(sender, args);
		}

		/// <summary>
		/// Sets enable and visibility states by kind. Primary enables the posts panels, makes
		/// selection non-interactive, and shows the panel and settings tabs. Secondary enables the
		/// posts settings, makes selection interactive and hides only the panel tab. None disables
		/// both posts parts and hides both tabs. The posts and selection tabs are not toggled here.
		/// A kind outside these three leaves every state as it was.
		/// </summary>
		public void UpdateTabVisibility()
		{
			if (context.GetSettings().k().aYa == BendKind.Primary)
			{
				postsController.SetPanelsEnabled(true);
				postsController.SetSettingsEnabled(false);
				selectPresenter.Interactive = false;
				panelTab.Control.IsVisible = true;
				settingsTab.Control.IsVisible = true;
			}
			else if (context.GetSettings().k().aYa == BendKind.Secondary)
			{
				postsController.SetPanelsEnabled(false);
				postsController.SetSettingsEnabled(true);
				selectPresenter.Interactive = true;
				panelTab.Control.IsVisible = false;
				settingsTab.Control.IsVisible = true;
			}
			else if (context.GetSettings().k().aYa == BendKind.None)
			{
				postsController.SetPanelsEnabled(false);
				postsController.SetSettingsEnabled(false);
				selectPresenter.Interactive = false;
				panelTab.Control.IsVisible = false;
				settingsTab.Control.IsVisible = false;
			}
		}

		/// <summary>
		/// A value change in the single panel reloads the posts panel first and only then notifies.
		/// </summary>
		private void OnPresenterValueChanged(object sender, EventArgs args)
		{
			postsController.ReloadPanel();
			contextChanged?.Invoke(sender, args);
		}

		/// <summary>
		/// Reloads the settings page, which happens only for Primary, before notifying.
		/// </summary>
		private void OnPostsRefreshed(object sender, EventArgs args)
		{
			RefreshStylePage();
			contextChanged?.Invoke(sender, args);
		}

		/// <summary>
		/// Only Primary reloads the settings from the model. Other kinds keep whatever the editors
		/// already hold.
		/// </summary>
		public void RefreshStylePage()
		{
			if (context.GetSettings().k().aYa == BendKind.Primary)
			{
				settingsDialog.LoadFromModel();
			}
		}

		/// <summary>
		/// The flag is true exactly when the kind is Primary. For example, Secondary or None pass
		/// false.
		/// </summary>
		public void UpdateDisplayPage()
		{
			panelPresenter.SetFlag(context.GetSettings().k().aYa == BendKind.Primary);
		}

		/// <summary>
		/// Shared by the posts controller's Changed event and the select presenter's ContentChanged
		/// event.
		/// </summary>
		private void OnContentChanged(object sender, EventArgs args)
		{
			contextChanged?.Invoke(sender, args);
		}

		/// <summary>
		/// Resets the selector panel to the Default input kind and refreshes every page. Visibility
		/// and the settings reload run last, so they follow the current kind after all refreshes.
		/// </summary>
		public void ReinitializePages()
		{
			selectorPanel.ApplySettings(InputKind.InputKindValue.Default);
			postsController.RefreshAll();
			selectPresenter.ClearSelection();
			panelPresenter.ApplyFlag();
			settingsDialog.RefreshEditors();
			UpdateTabVisibility();
			RefreshStylePage();
		}

		/// <summary>
		/// Restores the document path for the context and then updates it. Both steps go to
		/// BendLineBuilder with the same context, in this order.
		/// </summary>
		internal void BindContext()
		{
			RestorePath();
			BendLineBuilder.UpdateDocumentPath(context);
		}

		private void RestorePath()
		{
			BendLineBuilder.RestoreDocumentPath(context);
		}

		/// <summary>
		/// Resets the posts page, commits the select presenter and clears the panel flag. Unlike
		/// ReinitializePages, it leaves visibility and the selector panel untouched.
		/// </summary>
		public void ResetPages()
		{
			postsController.ResetAll();
			selectPresenter.Commit();
			panelPresenter.ClearFlag();
		}

		/// <summary>
		/// The four style setters forward to the settings dialog. SetStyleConstraint goes to
		/// SetFirstValue, RemoveStyleConstraint to SetSecondValue, ApplyStyleConstraint to
		/// SetThirdValue and SetStyleDimension to SetFlagValue.
		/// </summary>
		internal void SetStyleConstraint(ParameterValue value)
		{
			settingsDialog.SetFirstValue(value);
		}

		internal void RemoveStyleConstraint(ParameterValue value)
		{
			settingsDialog.SetSecondValue(value);
		}

		internal void ApplyStyleConstraint(ParameterValue value)
		{
			settingsDialog.SetThirdValue(value);
		}

		internal void SetStyleDimension(BendOperation value)
		{
			settingsDialog.SetFlagValue(value);
		}

		internal void SetTitleText(string text)
		{
			headerPanel.SetText(text);
		}

		/// <summary>
		/// Sets the selector panel's input kind. GetPanelViewState reads it back, and
		/// ReinitializePages resets it to Default.
		/// </summary>
		internal void SetPanelViewState(InputKind.InputKindValue state)
		{
			selectorPanel.ApplySettings(state);
		}

		internal void AddPanelObject(ModelObject modelObject)
		{
			selectorPanel.AddItem(modelObject);
		}

		internal void RemovePanelObject(ModelObject modelObject)
		{
			selectorPanel.RemoveItem(modelObject);
		}

		internal void HighlightPanelObject(ModelObject modelObject)
		{
			selectorPanel.SelectItem(modelObject);
		}

		/// <summary>
		/// The getters read the panel's three slots. GetPanelObjectId returns the primary id.
		/// GetPanelReferenceId and GetPanelText return the secondary id and name. GetPanelPrimaryId
		/// and GetPanelName return the tertiary id and name.
		/// </summary>
		internal ObjectId GetPanelObjectId()
		{
			return selectorPanel.GetPrimaryObjectId();
		}

		internal ObjectId GetPanelReferenceId()
		{
			return selectorPanel.GetSecondaryObjectId();
		}

		internal string GetPanelText()
		{
			return selectorPanel.GetSecondaryName();
		}

		internal ObjectId GetPanelPrimaryId()
		{
			return selectorPanel.GetTertiaryObjectId();
		}

		internal string GetPanelName()
		{
			return selectorPanel.GetTertiaryName();
		}

		public InputKind.InputKindValue GetPanelViewState()
		{
			return selectorPanel.GetSettings();
		}

		/// <summary>
		/// The parameter object goes through the select presenter, not the selector panel.
		/// GetParameterObject reads that presenter's current selection.
		/// </summary>
		public void SetParameterObject(ModelObject modelObject)
		{
			selectPresenter.AddObject(modelObject);
		}

		public ModelObject GetParameterObject()
		{
			return selectPresenter.GetSelectedObject();
		}

		/// <summary>
		/// The panel relays forward the selector panel's events to the matching typed fields, with
		/// sender and args unchanged.
		/// </summary>
		private void OnPanelItemChanged(object sender, ItemEventArgs args)
		{
			panelItemChanged?.Invoke(sender, args);
		}

		private void OnPanelObjectsChosen(object sender, List<ModelObject> objects)
		{
			panelObjectsChosen?.Invoke(sender, objects);
		}

		private void OnPanelManipulatorChanged(object sender, ManipulatorEventArgs args)
		{
			panelManipulatorChanged?.Invoke(sender, args);
		}

		private void OnPanelItemActivated(object sender, ItemEventArgs args)
		{
			panelItemActivated?.Invoke(sender, args);
		}

		private void OnPanelItemDeleted(object sender, ItemEventArgs args)
		{
			panelItemDeleted?.Invoke(sender, args);
		}

		private void OnPanelItemCancelled(object sender, ItemEventArgs args)
		{
			panelItemCancelled?.Invoke(sender, args);
		}

		/// <summary>
		/// A status change in the select presenter is raised as commitRequested.
		/// </summary>
		private void OnSelectStatusChanged(object sender, EventArgs args)
		{
			commitRequested?.Invoke(sender, args);
		}

		/// <summary>
		/// The selector relays forward the select presenter's object-added and object-removed
		/// events to the typed fields edited by the AddContextChanged overloads.
		/// </summary>
		private void OnSelectorActivated(object sender, ActivationEventArgs args)
		{
			selectorActivated?.Invoke(sender, args);
		}

		private void OnSelectorItemChanged(object sender, ItemEventArgs args)
		{
			selectorItemChanged?.Invoke(sender, args);
		}
	}
}
