/*
 * Builds a properties page that combines an object selector, a page dialog and five tabbed panels
 * into one form, with most panels bound to a shared PathFragmentBuilder model and its current
 * segment. Events from the panels are passed on as the page's own events, and some first refresh
 * other panels, for example by reloading the posts panel or saving the parameter grid. The current
 * segment's bend kind and profile check mode decide which panels are enabled and whether the
 * check-state tab shows. A favorite item's payload can be written into the model and later
 * refreshed from it. While a payload is applied, a flag stops child-panel edits from raising
 * Changed.
 */
using System;
using App.Fragments;
using App.Text.Railings;
using Gui;
using Localization;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Plugins.Railings.Plugins.Rails.DimensionsTab;
using TFlex.Dialogs;
using TFlex.Model;
using c;
using J;
using StringTable = App.Text.Railings.StringTable;
using DocumentServices = c.ApplicationContext;
// The values the page applies: profiles (J.ConstraintInfo, an empty placeholder, is the profile value) and plate sets.
using ConstraintInfo = J.ParameterValue;
using DimensionInfo = J.BendOperation;

namespace ParameterDialogs
{
    using Resources2 = global::Localization.Resources2;
/// <summary>
/// Favorite page for railings: the base page supplies the favorite holder (PrototypesStateManager)
/// and the general info form, and this class adds the railing-specific panels and passes their
/// events on.
/// </summary>
public class RailingsFavoritePage :
  PropertiesPageBase<RailingsFavoriteItemPayload>
{
  private ObjectSelectWindow objectSelectWindow;
  private PageDialogController pageDialogController;
  private RailingDialogController railingDialogController;
  private ParameterWindow parameterWindow;
  private PostsWindowController postsWindowController;
  private CheckStateDialog checkStateDialog;
  private ParameterGridPanel parameterGridPanel;
  private Tab railingTab;
  private Tab parameterTab;
  private Tab postsTab;
  private Tab checkStateTab;
  private Tab parameterGridTab;
  /// <summary>
  /// Shared model that every panel except the object selector reads; panels built in Init take
  /// segment data from its CurrentSegment at that moment, and BindModel later points them at the
  /// model's current state.
  /// </summary>
  private PathFragmentBuilder model;
  private readonly DocumentServices documentServices;
  /// <summary>
  /// Set while a payload is being applied; OnChildChanged and OnLayoutChanged check it and return
  /// early, so writing many values at once raises no Changed events and no layout refresh.
  /// </summary>
  private bool donotApplyVisualChanges;

  /// <summary>
  /// Assigning a model rebinds every panel and refreshes them at once through BindModel, so the
  /// panels never keep showing the previous model after the setter returns.
  /// </summary>
  public PathFragmentBuilder Model
  {
    get => this.model;
    set
    {
      this.model = value;
      this.BindModel();
    }
  }

  /// <summary>
  /// Raised for edits from several sources: child panels, layout changes, applied or refreshed
  /// posts, grid changes and check-state changes.
  /// </summary>
  public event EventHandler Changed;

  public event EventHandler ValuesChanged;

  public event EventHandler MaterialChanged;

  public event EventHandler HandrailChanged;

  public event EventHandler Loaded;

  public event EventHandler SelectionChanged;

  public event EventHandler PostSelected;

  public event EventHandler BalusterChanged;

  public event EventHandler TopChanged;

  public event EventHandler ModelSaved;

  public event EventHandler BaseChanged;

  public event EventHandler ParameterChanged;

  public event EventHandler GroupChanged;

  public event EventHandler DetailChanged;

  public event EventHandler Refreshed;

  public event EventHandler PostChanged;

  public event EventHandler StepChanged;

  public event EventHandler ShapeChanged;

  public event EventHandler SubmodelChanged;

  public event EventHandler ShapeSaved;

  public event EventHandler Closed;

  /// <summary>
  /// Init runs before any payload is applied, so the model passed in must be non-null and have a
  /// current segment, because Init reads CurrentSegment to build the posts, check-state and grid
  /// panels.
  /// </summary>
  public RailingsFavoritePage(PathFragmentBuilder model, DocumentServices documentServices)
    : base(documentServices, StringTable.GetString276())
  {
    this.model = model;
    this.documentServices = documentServices;
    this.Init();
    // When the holder has no prototype, the prototype has no railings favorite, or that favorite
    // has no payload, the constructor stops here, and BindModel is not called for this model.
    if (!(this.PrototypesStateManager.GetPrototype()?.GetFavoriteItem() is FavoriteItem<RailingsFavoriteItemPayload> favoriteItem) || favoriteItem.Payload == null)
      return;
    this.ApplyPayload(favoriteItem.Payload);
    this.BindModel();
  }

  /// <summary>
  /// Creates each panel, subscribes to its events, then adds the forms to the page in this order:
  /// general info, object selection, page dialog, and a controls form holding the tab control.
  /// </summary>
  private void Init()
  {
    this.objectSelectWindow = new ObjectSelectWindow();
    this.objectSelectWindow.SelectionChanged += new EventHandler(this.OnObjectSelectionChanged);
    // Several source events share one handler: the page dialog's CountChanged and the railing
    // dialog's ApplyRequested both go to OnLayoutChanged, and PagesChanged, ValueChanged and the
    // posts panel's Changed all go to OnChildChanged.
    this.pageDialogController = new PageDialogController(this.model);
    this.pageDialogController.CountChanged += new EventHandler(this.OnLayoutChanged);
    this.pageDialogController.PagesChanged += new EventHandler(this.OnChildChanged);
    this.pageDialogController.ApplyRequested += new EventHandler(this.OnMaterialChanged);
    this.pageDialogController.CancelRequested += new EventHandler(this.OnHandrailChanged);
    this.parameterWindow = new ParameterWindow(this.model);
    this.parameterWindow.Changed += new EventHandler(this.OnValuesChanged);
    this.railingDialogController = new RailingDialogController(this.model);
    this.railingDialogController.ApplyRequested += new EventHandler(this.OnLayoutChanged);
    this.railingDialogController.ValueChanged += new EventHandler(this.OnChildChanged);
    this.railingDialogController.CancelRequested += new EventHandler(this.OnMaterialChanged);
    this.railingDialogController.CloseRequested += new EventHandler(this.OnHandrailChanged);
    this.postsWindowController = new PostsWindowController(this.model.CurrentSegment.Core(), this.documentServices);
    this.postsWindowController.Refreshed += new EventHandler(this.OnPostsRefreshed);
    this.postsWindowController.Changed += new EventHandler(this.OnChildChanged);
    this.postsWindowController.Applied += new EventHandler(this.OnPostsApplied);
    this.checkStateDialog = new CheckStateDialog(this.model.CurrentSegment.Markers(), this.model.CurrentSegment.Core(), this.model.CurrentSegment.Graphics);
    // The check-state dialog takes its handler through a method call, not through the += event
    // syntax used for the other panels.
    this.checkStateDialog.Changed(new EventHandler(this.OnCheckStateChanged));
    this.parameterGridPanel = new ParameterGridPanel(this.model.CurrentSegment.Core(), this.model.CurrentSegment.Markers());
    this.parameterGridPanel.Changed += new EventHandler(this.OnGridChanged);
    // Each of the grid's events below is passed on as a separate page event, except Changed, which
    // also re-enables the railing dialog settings.
    this.parameterGridPanel.Refreshed += new EventHandler(this.OnBalusterChanged);
    this.parameterGridPanel.SelectionChanged += new EventHandler(this.OnTopChanged);
    this.parameterGridPanel.Validated += new EventHandler(this.OnModelSaved);
    this.parameterGridPanel.Activated += new EventHandler(this.OnBaseChanged);
    this.parameterGridPanel.Deactivated += new EventHandler(this.OnParameterChanged);
    this.parameterGridPanel.Updated += new EventHandler(this.OnGroupChanged);
    this.parameterGridPanel.Reset += new EventHandler(this.OnDetailChanged);
    this.parameterGridPanel.Edited += new EventHandler(this.OnRefreshed);
    this.parameterGridPanel.Cleared += new EventHandler(this.OnPostChanged);
    this.parameterGridPanel.Committed += new EventHandler(this.OnStepChanged);
    this.parameterGridPanel.Cancelled += new EventHandler(this.OnShapeChanged);
    this.parameterGridPanel.Closed += new EventHandler(this.OnPostSelected);

    this.Caption = Resources2.RailsFlyOutName();
    this.AppendBaseForm(this.GeneralInfoWindowForm);
    this.AppendBaseForm(this.objectSelectWindow.Window);
    this.AppendBaseForm(this.pageDialogController.Window);
    ControlsWindowForm cwf = new ControlsWindowForm(StringTable.GetString361());
    cwf.Caption = Resources2.RailsCaption();
    // The tabs are added in the order railing, parameters, posts, check state and grid;
    // UpdateDimensionTabVisibility changes only the check-state tab.
    TabControl tabControl1 = new TabControl(StringTable.GetString362());
    this.railingTab = new Tab();
    this.railingTab.Control = this.railingDialogController.GridControl;
    this.railingTab.Control.Label = Resources2.FirstTab();
    this.parameterTab = new Tab();
    this.parameterTab.Control = this.parameterWindow.ContentGrid;
    this.parameterTab.Control.Label = Resources2.SecondTabAnother();
    this.postsTab = new Tab();
    this.postsTab.Control = this.postsWindowController.Layout;
    this.postsTab.Control.Label = Resources2.InplaceTab();
    this.checkStateTab = new Tab();
    this.checkStateTab.Control = this.checkStateDialog.LayoutGrid();
    this.checkStateTab.Control.Label = Resources2.CapTab();
    this.parameterGridTab = new Tab();
    this.parameterGridTab.Control = this.parameterGridPanel.Grid;
    this.parameterGridTab.Control.Label = Resources2.FastenersTab();
    tabControl1.Tabs.Add(this.railingTab);
    tabControl1.Tabs.Add(this.parameterTab);
    tabControl1.Tabs.Add(this.postsTab);
    tabControl1.Tabs.Add(this.checkStateTab);
    tabControl1.Tabs.Add(this.parameterGridTab);
    cwf.Controls.Add(tabControl1);
    this.AppendBaseForm(cwf);
  }

  /// <summary>
  /// Writes a payload into the model with the suppress flag set, so panel events raised during the
  /// write do not spread; the finally block clears the flag even if ApplyToModel throws.
  /// </summary>
  private void ApplyPayload(RailingsFavoriteItemPayload treeFromCatalogRootPayload)
  {
    if (treeFromCatalogRootPayload == null || this.model == null)
      return;
    this.donotApplyVisualChanges = true;
    try
    {
      treeFromCatalogRootPayload.ApplyToModel(this.model, false);
    }
    finally
    {
      this.donotApplyVisualChanges = false;
    }
  }

  /// <summary>
  /// Each relay handler below copies the event to a local before the null check, so a subscriber
  /// removed between the check and the call cannot cause a null invocation. The page passes the
  /// original sender on, not itself.
  /// </summary>
  private void OnPostSelected(object sender, EventArgs e)
  {
    EventHandler handler = this.PostSelected;
    if (handler == null)
      return;
    handler(sender, e);
  }

  private void OnValuesChanged(object sender, EventArgs e)
  {
    EventHandler handler = this.ValuesChanged;
    if (handler == null)
      return;
    handler(sender, e);
  }

  internal void SetObjectSelectionEnabled(bool enabled)
  {
    this.objectSelectWindow.SetUserEditingAllowed(enabled);
  }

  public void SelectObject(ModelObject modelObject)
  {
    this.objectSelectWindow.ShowObject(modelObject);
  }

  private void OnObjectSelectionChanged(object sender, EventArgs e)
  {
    EventHandler handler = this.SelectionChanged;
    if (handler == null)
      return;
    handler(sender, e);
  }

  private void OnHandrailChanged(object sender, EventArgs e)
  {
    EventHandler handler = this.HandrailChanged;
    if (handler == null)
      return;
    handler(sender, e);
  }

  private void OnMaterialChanged(object sender, EventArgs e)
  {
    EventHandler handler = this.MaterialChanged;
    if (handler == null)
      return;
    handler(sender, e);
  }

  private void OnParameterChanged(object sender, EventArgs e)
  {
    EventHandler handler = this.ParameterChanged;
    if (handler == null)
      return;
    handler(sender, e);
  }

  private void OnBaseChanged(object sender, EventArgs e)
  {
    EventHandler handler = this.BaseChanged;
    if (handler == null)
      return;
    handler(sender, e);
  }

  private void OnModelSaved(object sender, EventArgs e)
  {
    EventHandler handler = this.ModelSaved;
    if (handler == null)
      return;
    handler(sender, e);
  }

  private void OnTopChanged(object sender, EventArgs e)
  {
    EventHandler handler = this.TopChanged;
    if (handler == null)
      return;
    handler(sender, e);
  }

  private void OnBalusterChanged(object sender, EventArgs e)
  {
    EventHandler handler = this.BalusterChanged;
    if (handler == null)
      return;
    handler(sender, e);
  }

  /// <summary>
  /// The railing dialog settings are enabled before Changed is raised, so subscribers already see
  /// the settings enabled. This handler does not check the suppress flag.
  /// </summary>
  private void OnGridChanged(object sender, EventArgs e)
  {
    this.railingDialogController.SetSettingsEnabled(true);
    EventHandler handler = this.Changed;
    if (handler == null)
      return;
    handler(sender, e);
  }

  private void OnShapeChanged(object sender, EventArgs e)
  {
    EventHandler handler = this.ShapeChanged;
    if (handler == null)
      return;
    handler(sender, e);
  }

  private void OnStepChanged(object sender, EventArgs e)
  {
    EventHandler handler = this.StepChanged;
    if (handler == null)
      return;
    handler(sender, e);
  }

  private void OnPostChanged(object sender, EventArgs e)
  {
    EventHandler handler = this.PostChanged;
    if (handler == null)
      return;
    handler(sender, e);
  }

  private void OnRefreshed(object sender, EventArgs e)
  {
    EventHandler handler = this.Refreshed;
    if (handler == null)
      return;
    handler(sender, e);
  }

  private void OnDetailChanged(object sender, EventArgs e)
  {
    EventHandler handler = this.DetailChanged;
    if (handler == null)
      return;
    handler(sender, e);
  }

  private void OnGroupChanged(object sender, EventArgs e)
  {
    EventHandler handler = this.GroupChanged;
    if (handler == null)
      return;
    handler(sender, e);
  }

  /// <summary>
  /// Reloads the posts panel before raising Changed, because the posts panel reads the same segment
  /// core that the check-state dialog edits.
  /// </summary>
  private void OnCheckStateChanged(object sender, EventArgs e)
  {
    this.postsWindowController.ReloadPanel();
    EventHandler handler = this.Changed;
    if (handler == null)
      return;
    handler(sender, e);
  }

  /// <summary>
  /// Passes child-panel edits on as Changed unless a payload is being applied.
  /// </summary>
  private void OnChildChanged(object sender, EventArgs e)
  {
    if (this.donotApplyVisualChanges)
      return;
    EventHandler handler = this.Changed;
    if (handler == null)
      return;
    handler(sender, e);
  }

  /// <summary>
  /// A layout change saves the grid, updates whether the post options are enabled, and rechecks the
  /// check-state tab's visibility, in that order, before raising Changed; all of it is skipped
  /// while a payload is being applied.
  /// </summary>
  private void OnLayoutChanged(object sender, EventArgs e)
  {
    if (this.donotApplyVisualChanges)
      return;
    this.RefreshBalusters();
    this.UpdatePostEnabled();
    this.UpdateDimensionTabVisibility();
    EventHandler handler = this.Changed;
    if (handler == null)
      return;
    handler(sender, e);
  }

  /// <summary>
  /// Once posts are applied, the enabled states are worked out again from the bend kind
  /// (ApplyModelKindState also rechecks tab visibility), and then the post options are updated.
  /// </summary>
  private void OnPostsApplied(object sender, EventArgs e)
  {
    this.ApplyModelKindState();
    this.UpdatePostEnabled();
    EventHandler handler = this.Changed;
    if (handler == null)
      return;
    handler(sender, e);
  }

  /// <summary>
  /// Sets which panels can be edited from the current segment's legend kind. Primary enables the
  /// posts panels and the grid list, and disables the posts settings and railing controls.
  /// Secondary reverses all four. None disables all four. Any other kind leaves them as they are,
  /// but the tab visibility is still rechecked.
  /// </summary>
  public void ApplyModelKindState()
  {
    if (this.model.CurrentSegment.Core().GetSettings().GetLegend().aYa == Gui.BendKind.Primary)
    {
      this.postsWindowController.SetPanelsEnabled(true);
      this.postsWindowController.SetSettingsEnabled(false);
      this.railingDialogController.SetControlsEnabled(false);
      this.parameterGridPanel.SetListState(true);
    }
    else if (this.model.CurrentSegment.Core().GetSettings().GetLegend().aYa == Gui.BendKind.Secondary)
    {
      this.postsWindowController.SetPanelsEnabled(false);
      this.postsWindowController.SetSettingsEnabled(true);
      this.railingDialogController.SetControlsEnabled(true);
      this.parameterGridPanel.SetListState(false);
    }
    else if (this.model.CurrentSegment.Core().GetSettings().GetLegend().aYa == Gui.BendKind.None)
    {
      this.postsWindowController.SetPanelsEnabled(false);
      this.postsWindowController.SetSettingsEnabled(false);
      this.railingDialogController.SetControlsEnabled(false);
      this.parameterGridPanel.SetListState(false);
    }
    this.UpdateDimensionTabVisibility();
  }

  /// <summary>
  /// Only Primary ever makes the check-state tab visible. Secondary hides it when the check mode is
  /// None or All, and None hides it under the same condition. Example: a Secondary segment with
  /// mode All ends with the tab hidden, while a Secondary segment with any other mode keeps its
  /// current visibility.
  /// </summary>
  public void UpdateDimensionTabVisibility()
  {
    if (this.model.CurrentSegment.Core().GetSettings().GetLegend().aYa == Gui.BendKind.Primary)
    {
      this.checkStateTab.Control.IsVisible = true;
      return;
    }
    if (this.model.CurrentSegment.Core().GetSettings().GetLegend().aYa == Gui.BendKind.Secondary)
    {
      if (this.model.CurrentSegment.Markers().GetParameters().Profile().GetCheckMode() != BendConstants.CheckMode.None && this.model.CurrentSegment.Markers().GetParameters().Profile().GetCheckMode() != BendConstants.CheckMode.All)
        return;
      this.checkStateTab.Control.IsVisible = false;
      return;
    }
    // Returns when the kind is not None, or when the check mode is neither None nor All; only a
    // None kind with mode None or All gets past this line and hides the tab.
    if (this.model.CurrentSegment.Core().GetSettings().GetLegend().aYa != Gui.BendKind.None || this.model.CurrentSegment.Markers().GetParameters().Profile().GetCheckMode() != BendConstants.CheckMode.None && this.model.CurrentSegment.Markers().GetParameters().Profile().GetCheckMode() != BendConstants.CheckMode.All)
      return;
    this.checkStateTab.Control.IsVisible = false;
  }

  private void OnPostsRefreshed(object sender, EventArgs e)
  {
    this.RefreshBalusters();
    EventHandler handler = this.Changed;
    if (handler == null)
      return;
    handler(sender, e);
  }

  /// <summary>
  /// Runs the document path update for the core of every segment in the model, not only the current
  /// segment.
  /// </summary>
  private void UpdateSegmentPaths()
  {
    foreach (PostModel segment in this.model.GetSegments())
      BendLineBuilder.UpdateDocumentPath(segment.Core());
  }

  private void RestoreSegmentPaths()
  {
    foreach (PostModel segment in this.model.GetSegments())
      BendLineBuilder.RestoreDocumentPath(segment.Core());
  }

  /// <summary>
  /// Points each panel at the model, or at the current segment's markers or core, and then
  /// refreshes them all. Because the segment is read here, calling this after the current segment
  /// changes moves the panels to the new segment.
  /// </summary>
  public void BindModel()
  {
    this.pageDialogController.Settings = this.model;
    this.railingDialogController.RailingItem = this.model;
    this.parameterWindow.Context = this.model;
    this.postsWindowController.Data = this.model.CurrentSegment.Core();
    this.checkStateDialog.Document(this.model.CurrentSegment.Markers());
    this.checkStateDialog.Context(this.model.CurrentSegment.Core());
    this.parameterGridPanel.ModelSource = this.model.CurrentSegment.Markers();
    this.parameterGridPanel.DocumentContext = this.model.CurrentSegment.Core();
    // Refreshing must come after the bindings above, so each panel reloads from the data it was
    // just given.
    this.ResetPanels();
  }

  /// <summary>
  /// Refreshes every panel, then recomputes the post options, saves the grid and applies the
  /// kind-based enabled states; the enabled states come last so a panel refresh cannot override
  /// them.
  /// </summary>
  public void ResetPanels()
  {
    this.pageDialogController.Refresh();
    this.railingDialogController.RefreshSettings();
    this.parameterWindow.Refresh();
    this.postsWindowController.RefreshAll();
    this.checkStateDialog.RefreshChildren();
    this.parameterGridPanel.Reload();
    this.UpdatePostEnabled();
    this.RefreshBalusters();
    this.ApplyModelKindState();
  }

  public void RefreshBalusters()
  {
    this.parameterGridPanel.Save();
  }

  /// <summary>
  /// The check-state dialog's values are applied with true only when the current segment's legend
  /// kind is Primary, and with false for every other kind.
  /// </summary>
  public void UpdatePostEnabled()
  {
    this.checkStateDialog.ApplyValues(this.model.CurrentSegment.Core().GetSettings().GetLegend().aYa == Gui.BendKind.Primary);
  }

  internal void RefreshParameters()
  {
    this.pageDialogController.ClearSelection();
  }

  internal void ValidateParameters()
  {
    this.pageDialogController.RestoreSelection();
  }

  internal void ResetParameters()
  {
    this.pageDialogController.ResetList();
  }

  /// <summary>
  /// Restores each segment's document path first and then updates it again, so the update always
  /// starts from the restored path.
  /// </summary>
  internal void ReleaseAndHideModelElements()
  {
    this.RestoreSegmentPaths();
    this.UpdateSegmentPaths();
  }

  /// <summary>
  /// Releases or commits the state of five panels; the grid and the object selector are not touched
  /// here.
  /// </summary>
  public void ClearPanelSelections()
  {
    this.pageDialogController.Release();
    this.railingDialogController.CommitSettings();
    this.parameterWindow.DisposePanel();
    this.postsWindowController.ResetAll();
    this.checkStateDialog.ReleaseChildren();
  }

  internal void SetPostEnabled(bool enabled)
  {
    this.checkStateDialog.ApplyEnabled(enabled);
  }

  /// <summary>
  /// The Apply and Reapply methods below each pass one value straight to its own notification
  /// method on the parameter grid panel and do nothing else.
  /// </summary>
  internal void ApplyBalusterValue(ConstraintInfo value)
  {
    this.parameterGridPanel.NotifyOptions(value);
  }

  internal void ReapplyBalusterValue(ConstraintInfo value)
  {
    this.parameterGridPanel.NotifyList(value);
  }

  internal void ApplyRailValue(ConstraintInfo value)
  {
    this.parameterGridPanel.NotifyListChange(value);
  }

  internal void ReapplyRailValue(ConstraintInfo value)
  {
    this.parameterGridPanel.NotifyListRefresh(value);
  }

  internal void ApplyBalusterSet(DimensionInfo value)
  {
    this.parameterGridPanel.NotifyListSelection(value);
  }

  internal void ApplyPostValue(ConstraintInfo value)
  {
    this.parameterGridPanel.NotifyDetailChange(value);
  }

  internal void ReapplyPostValue(ConstraintInfo value)
  {
    this.parameterGridPanel.NotifyDetailUpdate(value);
  }

  internal void ApplyTopRailValue(ConstraintInfo value)
  {
    this.parameterGridPanel.NotifyDetailRefresh(value);
  }

  internal void ReapplyTopRailValue(ConstraintInfo value)
  {
    this.parameterGridPanel.NotifyDetailSelect(value);
  }

  internal void ApplyFillValue(ConstraintInfo value)
  {
    this.parameterGridPanel.NotifyDetailEdit(value);
  }

  internal void ReapplyFillValue(ConstraintInfo value)
  {
    this.parameterGridPanel.NotifyDetailClear(value);
  }

  internal void ResetObjectSelection()
  {
    this.objectSelectWindow.ClearObjects();
  }

  /// <summary>
  /// Copies the current model back into the held favorite's payload and stores it. It returns
  /// without writing when the holder, the prototype's railings favorite, its payload or the model
  /// is missing.
  /// </summary>
  internal void SaveToFavorite()
  {
    FavoriteHolder<RailingsFavoriteItemPayload> holder = this.PrototypesStateManager;
    if (holder == null)
      return;
    if (!(holder.GetPrototype()?.GetFavoriteItem() is FavoriteItem<RailingsFavoriteItemPayload> favoriteItem) || favoriteItem.Payload == null)
      return;
    if (this.model == null)
      return;
    // The payload is changed in place first, and then the same item is handed back to the holder,
    // so the holder gets the updated payload.
    favoriteItem.Payload.UpdateFromModel(this.model, false);
    holder.UpdateFavoriteItem(favoriteItem);
  }

  /// <summary>
  /// Applies a chosen favorite and rebinds the panels with change events suppressed, then raises
  /// Loaded. Loaded is not raised for a null item or an item without a payload.
  /// </summary>
  protected override void LoadFavorite(FavoriteItem<RailingsFavoriteItemPayload> favoriteItem)
  {
    if (favoriteItem == null || favoriteItem.Payload == null)
      return;
    this.donotApplyVisualChanges = true;
    try
    {
      this.ApplyPayload(favoriteItem.Payload);
      this.BindModel();
    }
    finally
    {
      this.donotApplyVisualChanges = false;
    }
    // Loaded is raised after the finally block, so subscribers run with the suppress flag cleared
    // and the panels already bound to the loaded values.
    this.Loaded?.Invoke(this, EventArgs.Empty);
  }
}
}
