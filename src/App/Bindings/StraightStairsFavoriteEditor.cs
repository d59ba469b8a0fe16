/*
 * Builds the editor window for a straight-stairs favorite from the base favorite form (in
 * APPLY_FOR_ALL_STEPS mode only), the stairs dialog's frame, and a form holding a preview control
 * and a four-tab control. All of these share one FavoriteCollection of options, and three of the
 * tabs also share one SelectionState. Events from the dialog and the landing tab are re-raised
 * with this window as sender through private handler fields, which callers join with lock-free add
 * and remove methods or the short-named aliases at the end. Loading a favorite copies its payload
 * into the shared options and refreshes the dialog and tabs; ApplyModel writes the options back
 * into a clone of the active favorite and saves it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using a;
using A;
using c;
using D;
using k;
using L;
using m;
using M;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Stairs.Favorites;
using Resources;
using StairsFavorites;
using TFlex.Dialogs;
using StringTable = StairsFavorites.Resources.StringTable;
using FavoriteEntry = global::Stairs.Favorites.StaircaseFavoriteState;

namespace App.Bindings
{
    internal class StraightStairsFavoriteEditor : ConfiguratorBasePropertiesWindow<StraightStairsFavoriteItemPayload>
    {
        /// <summary>
        /// The one options object passed to the dialog and every tab; LoadFavorite loads into it
        /// and ApplyModel saves from it.
        /// </summary>
        private readonly FavoriteCollection _options;
        private readonly ServiceLocator _conf;
        private readonly EventBus _commonOptions;
        private readonly FavoriteContext _stairCreation;
        private TabControl _config;
        private readonly ChoiceProvider _usKeyValues;
        private readonly OptionResolver _parameters;
        /// <summary>
        /// Fixed at construction; only APPLY_FOR_ALL_STEPS loads the active favorite in the
        /// constructor and adds the base favorite form.
        /// </summary>
        private readonly CommandMode _mode;
        /// <summary>
        /// _singleOptionChanged, _extraOptionChanged and _marchChanged are fed by the dialog's
        /// Committed, Closed and Cancelled events with EmptyEventArgs. _applyRequested,
        /// _modelChanged and _linesChanged are fed by the same three events in plain EventHandler
        /// form, and _resetRequested by Applied. _tabChanged is fed by the landing tab, and this
        /// class raises _standardSelected when a standard favorite is loaded.
        /// </summary>
        private EventHandler<EmptyEventArgs> _singleOptionChanged;
        private EventHandler<EmptyEventArgs> _extraOptionChanged;
        private EventHandler<EmptyEventArgs> _marchChanged;
        private EventHandler<PayloadEventArgs> _tabChanged;
        private EventHandler _modelChanged;
        private EventHandler _linesChanged;
        private EventHandler _resetRequested;
        private EventHandler _standardSelected;
        private EventHandler _applyRequested;
        /// <summary>
        /// Created in BuildLayout and disposed after the base window in Dispose.
        /// </summary>
        private StairsPreviewControl _preview;
        /// <summary>
        /// Read once from the string table. It is the preview's title and, through GetTabCaption,
        /// the caption for every tab other than the StairsFavoriteEditor one.
        /// </summary>
        private readonly string _caption;
        private StraightStairsDialog _dgForm;
        /// <summary>
        /// One instance handed to the favorites, editor and landing tabs, so all three work on the
        /// same object.
        /// </summary>
        private readonly SelectionState _props = new SelectionState();

        public StraightStairsFavoriteEditor(FavoriteCollection options, ServiceLocator conf, CommandMode mode)
            : base(conf, StringTable.Text191())
        {
            // Services are resolved before any control is built, because BuildLayout and the tab
            // factories read these fields.
            this._mode = mode;
            this._options = options;
            this._conf = conf;
            this._commonOptions = this._conf.Resolve<EventBus>();
            this._usKeyValues = this._conf.Resolve<ChoiceProvider>();
            this._stairCreation = this._conf.Resolve<FavoriteContext>();
            this._parameters = conf.Resolve<OptionResolver>();
            this._caption = StringTable.Text205();
            // In this mode the options start from a clone of the active favorite's payload. If
            // there is no active item, or its clone is not a straight-stairs item, Load is called
            // with null.
            if (this._mode == CommandMode.APPLY_FOR_ALL_STEPS)
            {
                var favoriteItem = this.GetFavoritesManager().GetActiveItem()?.GetPayloadClone() as FavoriteItem<StraightStairsFavoriteItemPayload>;
                this._options.Load(favoriteItem?.Payload);
                if (favoriteItem?.IsStandard == true)
                {
                    // Raised here as well as in LoadFavorite; it reaches only handlers already in
                    // the field when this line runs.
                    this._standardSelected?.Invoke(this, EventArgs.Empty);
                }
            }

            // Layout is built last, so the dialog and tabs are created with the options already
            // loaded.
            this.BuildLayout();
        }

        /// <summary>
        /// Refreshes the dialog first, then every tab that is a RefreshableTab, skipping tabs of
        /// other kinds. The tab pass is skipped while the tab control has not been built.
        /// </summary>
        public void RefreshAllPanels()
        {
            this._dgForm?.Refresh();

            if (this._config != null)
            {
                foreach (var tab in this._config.Tabs)
                {
                    if (tab is RefreshableTab saveEditTab)
                    {
                        saveEditTab?.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// The same tab pass as RefreshAllPanels, without touching the dialog.
        /// </summary>
        public void RefreshTabs()
        {
            if (this._config == null)
                return;

            foreach (var tab in this._config.Tabs)
            {
                if (tab is RefreshableTab saveEditTab)
                {
                    saveEditTab?.Refresh();
                }
            }
        }

        /// <summary>
        /// Asks the dialog to commit the values it holds as pending; does nothing if the dialog has
        /// not been built.
        /// </summary>
        public void CommitDetails()
        {
            this._dgForm?.CommitPending();
        }

        /// <summary>
        /// Hands the same entries to each tab that takes them: the landing tab through SetStairs,
        /// the favorites and editor tabs through SetFavorites. The placement tab gets none.
        /// </summary>
        public void PushItemsToTabs(IEnumerable<FavoriteEntry> opt)
        {
            if (this._config == null)
                return;

            // An array is used as is; any other sequence is copied to an array once, so a lazy
            // sequence is enumerated a single time however many tabs receive it. A null argument
            // reaches ToArray and throws ArgumentNullException, but only once the tab control
            // exists.
            var options = opt as FavoriteEntry[] ?? opt.ToArray();
            foreach (var tab in this._config.Tabs)
            {
                if (tab is StairsLandingPanel space)
                {
                    space?.SetStairs(options);
                }
                else if (tab is StairsFavoritesPanel separationLine)
                {
                    separationLine?.SetFavorites(options);
                }
                else if (tab is StairsFavoriteEditor marchOptions)
                {
                    marchOptions?.SetFavorites(options);
                }
            }
        }

        /// <summary>
        /// Works on a clone of the active favorite's payload: the clone is updated from the given
        /// options and then saved through the manager. When there is no active item, or it is not a
        /// straight-stairs item, nothing is changed or saved.
        /// </summary>
        internal void ApplyModel(FavoriteCollection options)
        {
            if (this.GetFavoritesManager().GetActiveItem()?.GetPayloadClone() is FavoriteItem<StraightStairsFavoriteItemPayload> favoriteItem)
            {
                favoriteItem.Payload.UpdateFrom(options);
                this.GetFavoritesManager()?.Save(favoriteItem);
            }
        }

        /// <summary>
        /// Reloads the shared options first and refreshes the panels after, so the dialog and tabs
        /// show the new values; the standard-favorite event follows the refresh. With no options
        /// object, nothing happens.
        /// </summary>
        protected override void LoadFavorite(FavoriteItem<StraightStairsFavoriteItemPayload> payloadClone)
        {
            if (this._options != null)
            {
                this._options.Load(payloadClone.Payload);
                this.RefreshAllPanels();

                if (payloadClone?.IsStandard == true)
                {
                    this._standardSelected?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The base window is disposed before the preview control, which this class created and
        /// disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            this._preview.Dispose();
        }

        /// <summary>
        /// Lock-free add: the field is read, a combined list is built from it, and CompareExchange
        /// stores that list only if the field still holds the value read; otherwise the loop reads
        /// again. This EmptyEventArgs overload adds to the field fed by the dialog's Committed
        /// event.
        /// </summary>
        public void AddModelChanged(EventHandler<EmptyEventArgs> handler)
        {
            EventHandler<EmptyEventArgs> snapshot;
            EventHandler<EmptyEventArgs> updated;
            do
            {
                snapshot = this._singleOptionChanged;
                updated = (EventHandler<EmptyEventArgs>)Delegate.Combine(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._singleOptionChanged, updated, snapshot));
        }

        /// <summary>
        /// Removal takes the last matching occurrence off the list. An unknown handler leaves the
        /// list unchanged, and emptying it stores null.
        /// </summary>
        public void RemoveModelChanged(EventHandler<EmptyEventArgs> handler)
        {
            EventHandler<EmptyEventArgs> snapshot;
            EventHandler<EmptyEventArgs> updated;
            do
            {
                snapshot = this._singleOptionChanged;
                updated = (EventHandler<EmptyEventArgs>)Delegate.Remove(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._singleOptionChanged, updated, snapshot));
        }

        /// <summary>
        /// Adds to the field fed by the dialog's Closed event with EmptyEventArgs.
        /// </summary>
        public void AddLinesChanged(EventHandler<EmptyEventArgs> handler)
        {
            EventHandler<EmptyEventArgs> snapshot;
            EventHandler<EmptyEventArgs> updated;
            do
            {
                snapshot = this._extraOptionChanged;
                updated = (EventHandler<EmptyEventArgs>)Delegate.Combine(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._extraOptionChanged, updated, snapshot));
        }

        public void RemoveLinesChanged(EventHandler<EmptyEventArgs> handler)
        {
            EventHandler<EmptyEventArgs> snapshot;
            EventHandler<EmptyEventArgs> updated;
            do
            {
                snapshot = this._extraOptionChanged;
                updated = (EventHandler<EmptyEventArgs>)Delegate.Remove(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._extraOptionChanged, updated, snapshot));
        }

        /// <summary>
        /// Adds to the field fed by the dialog's Cancelled event with EmptyEventArgs.
        /// </summary>
        public void AddResetRequested(EventHandler<EmptyEventArgs> handler)
        {
            EventHandler<EmptyEventArgs> snapshot;
            EventHandler<EmptyEventArgs> updated;
            do
            {
                snapshot = this._marchChanged;
                updated = (EventHandler<EmptyEventArgs>)Delegate.Combine(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._marchChanged, updated, snapshot));
        }

        public void RemoveResetRequested(EventHandler<EmptyEventArgs> handler)
        {
            EventHandler<EmptyEventArgs> snapshot;
            EventHandler<EmptyEventArgs> updated;
            do
            {
                snapshot = this._marchChanged;
                updated = (EventHandler<EmptyEventArgs>)Delegate.Remove(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._marchChanged, updated, snapshot));
        }

        /// <summary>
        /// Adds to the field that the landing tab's payload event feeds.
        /// </summary>
        public void AddModelChanged(EventHandler<PayloadEventArgs> handler)
        {
            EventHandler<PayloadEventArgs> snapshot;
            EventHandler<PayloadEventArgs> updated;
            do
            {
                snapshot = this._tabChanged;
                updated = (EventHandler<PayloadEventArgs>)Delegate.Combine(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._tabChanged, updated, snapshot));
        }

        public void RemoveModelChanged(EventHandler<PayloadEventArgs> handler)
        {
            EventHandler<PayloadEventArgs> snapshot;
            EventHandler<PayloadEventArgs> updated;
            do
            {
                snapshot = this._tabChanged;
                updated = (EventHandler<PayloadEventArgs>)Delegate.Remove(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._tabChanged, updated, snapshot));
        }

        /// <summary>
        /// Adds to the field fed by the dialog's Closed event in plain EventHandler form.
        /// </summary>
        public void AddModelChanged(EventHandler handler)
        {
            EventHandler snapshot;
            EventHandler updated;
            do
            {
                snapshot = this._modelChanged;
                updated = (EventHandler)Delegate.Combine(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._modelChanged, updated, snapshot));
        }

        public void RemoveModelChanged(EventHandler handler)
        {
            EventHandler snapshot;
            EventHandler updated;
            do
            {
                snapshot = this._modelChanged;
                updated = (EventHandler)Delegate.Remove(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._modelChanged, updated, snapshot));
        }

        /// <summary>
        /// Plain EventHandler form of the dialog's Cancelled event.
        /// </summary>
        public void AddLinesChanged(EventHandler handler)
        {
            EventHandler snapshot;
            EventHandler updated;
            do
            {
                snapshot = this._linesChanged;
                updated = (EventHandler)Delegate.Combine(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._linesChanged, updated, snapshot));
        }

        public void RemoveLinesChanged(EventHandler handler)
        {
            EventHandler snapshot;
            EventHandler updated;
            do
            {
                snapshot = this._linesChanged;
                updated = (EventHandler)Delegate.Remove(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._linesChanged, updated, snapshot));
        }

        /// <summary>
        /// Fed by the dialog's Applied event.
        /// </summary>
        public void AddResetRequested(EventHandler handler)
        {
            EventHandler snapshot;
            EventHandler updated;
            do
            {
                snapshot = this._resetRequested;
                updated = (EventHandler)Delegate.Combine(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._resetRequested, updated, snapshot));
        }

        public void RemoveResetRequested(EventHandler handler)
        {
            EventHandler snapshot;
            EventHandler updated;
            do
            {
                snapshot = this._resetRequested;
                updated = (EventHandler)Delegate.Remove(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._resetRequested, updated, snapshot));
        }

        /// <summary>
        /// Raised from the constructor and LoadFavorite when the loaded favorite is a standard one.
        /// </summary>
        public void AddStandardSelected(EventHandler handler)
        {
            EventHandler snapshot;
            EventHandler updated;
            do
            {
                snapshot = this._standardSelected;
                updated = (EventHandler)Delegate.Combine(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._standardSelected, updated, snapshot));
        }

        public void RemoveStandardSelected(EventHandler handler)
        {
            EventHandler snapshot;
            EventHandler updated;
            do
            {
                snapshot = this._standardSelected;
                updated = (EventHandler)Delegate.Remove(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._standardSelected, updated, snapshot));
        }

        /// <summary>
        /// Fed by the dialog's Committed event in plain EventHandler form.
        /// </summary>
        public void AddApplyRequested(EventHandler handler)
        {
            EventHandler snapshot;
            EventHandler updated;
            do
            {
                snapshot = this._applyRequested;
                updated = (EventHandler)Delegate.Combine(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._applyRequested, updated, snapshot));
        }

        public void RemoveApplyRequested(EventHandler handler)
        {
            EventHandler snapshot;
            EventHandler updated;
            do
            {
                snapshot = this._applyRequested;
                updated = (EventHandler)Delegate.Remove(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._applyRequested, updated, snapshot));
        }

        /// <summary>
        /// In APPLY_FOR_ALL_STEPS mode the base favorite form is appended before the dialog's
        /// frame. In every other mode only the dialog frame and then the preview-and-tabs form are
        /// appended.
        /// </summary>
        private void BuildLayout()
        {
            this._dgForm = this.CreateDialog();
            if (this._mode == CommandMode.APPLY_FOR_ALL_STEPS)
            {
                this.AppendBaseForm(this.FavoriteForm);
            }

            this.AppendBaseForm(this._dgForm.BuildFrame());

            var controlsWindowForm = new ControlsWindowForm { Caption = Labels.Text74() };

            // The preview is built before the tab control, so the field is already set when the
            // tabs' change handlers are wired to OnPanelChanged.
            this._preview = this.CreatePreview();
            controlsWindowForm.Controls.Add(this._preview.GetControl());

            this._config = this.CreateTabs();
            controlsWindowForm.Controls.Add(this._config);

            this.AppendBaseForm(controlsWindowForm);
        }

        private StraightStairsDialog CreateDialog()
        {
            // Committed, Closed and Cancelled are each subscribed twice, once with EmptyEventArgs
            // and once as a plain EventHandler. Each subscription relays to a different field, so
            // callers choose which form to hear by the handler type they add.
            var dgForm = new StraightStairsDialog(this._options, this._commonOptions, this.GetFavoritesManager());
            dgForm.AddCommitted(new EventHandler<EmptyEventArgs>(this.OnSingleOptionChanged));
            dgForm.AddClosed(new EventHandler<EmptyEventArgs>(this.OnExtraOptionChanged));
            dgForm.AddCancelled(new EventHandler<EmptyEventArgs>(this.OnMarchChanged));
            dgForm.AddCommitted(new EventHandler(this.RaiseApplyRequested));
            dgForm.AddClosed(new EventHandler(this.RaiseModelChanged));
            dgForm.AddCancelled(new EventHandler(this.RaiseLinesChanged));
            dgForm.AddApplied(new EventHandler(this.RaiseResetRequested));

            return dgForm;
        }

        private TabControl CreateTabs()
        {
            // Tabs are added in the order favorites, editor, landing, placement. The selection
            // handler is attached only after all four are in, so adding them never runs
            // OnSelectedTabChanged through it.
            var tabControl = new TabControl();

            var separationLinesTab = this.CreateFavoritesTab();
            tabControl.Tabs.Add(separationLinesTab);

            var marchOptionsTab = this.CreateEditorTab();
            tabControl.Tabs.Add(marchOptionsTab);

            var spaceOptionsTab = this.CreateLandingTab();
            tabControl.Tabs.Add(spaceOptionsTab);

            var placementOptionsTab = this.CreatePlacementTab();
            tabControl.Tabs.Add(placementOptionsTab);

            tabControl.SelectedTabChanged += this.OnSelectedTabChanged;

            return tabControl;
        }

        private Tab CreatePlacementTab()
        {
            var placementOptionsTab = new StraightStairsFavoritePanel(this._conf, this._options, this.GetFavoritesManager());
            // The placement tab reports its changes only to the preview handler.
            placementOptionsTab.AddChangedHandler(new EventHandler<ChangeEventArgs>(this.OnPanelChanged));

            return placementOptionsTab;
        }

        private Tab CreateLandingTab()
        {
            // The landing tab gets two subscriptions: its change events drive the preview, and its
            // payload events are relayed to the window's tab-change subscribers.
            var spaceOptionsTab = new StairsLandingPanel(this._options, this._conf, this._props, this.GetFavoritesManager());
            ((FavoriteTabBase)spaceOptionsTab).AddChangedHandler(new EventHandler<ChangeEventArgs>(this.OnPanelChanged));
            spaceOptionsTab.AddChangedHandler(new EventHandler<PayloadEventArgs>(this.OnTabPayloadChanged));

            return spaceOptionsTab;
        }

        private Tab CreateEditorTab()
        {
            // The two option values are resolved when the tab is built and handed to its
            // constructor.
            var marchOptionsTab = new StairsFavoriteEditor(
                this._options,
                this._commonOptions,
                this._props,
                this._usKeyValues,
                this._conf,
                this._parameters.Resolve(FavoriteOptionCatalog.FirstOptionKey).GetValue(),
                this._parameters.Resolve(FavoriteOptionCatalog.SecondOptionKey).GetValue(),
                this.GetFavoritesManager());
            ((FavoriteTabBase)marchOptionsTab).AddChangedHandler(new EventHandler<ChangeEventArgs>(this.OnPanelChanged));

            return marchOptionsTab;
        }

        private Tab CreateFavoritesTab()
        {
            var separationLinesTab = new StairsFavoritesPanel(this._options, this.GetFavoritesManager(), this._commonOptions, this._props, this._stairCreation);
            ((FavoriteTabBase)separationLinesTab).AddChangedHandler(new EventHandler<ChangeEventArgs>(this.OnPanelChanged));

            return separationLinesTab;
        }

        /// <summary>
        /// Shows the event's info in the preview when its title has text. A null, empty or blank
        /// title, such as "  ", instead shows the selected tab's caption with no items. A null
        /// event, or a preview not yet built, is ignored.
        /// </summary>
        private void OnPanelChanged(object sender, ChangeEventArgs e)
        {
            if (this._preview == null || e == null)
                return;

            if (!string.IsNullOrWhiteSpace(e.GetInfo().GetTitle()))
            {
                this._preview.Show(e.GetInfo());
            }
            else
            {
                this._preview.Show(new ChangeInfo(this.GetTabCaption(this._config.SelectedTab), Array.Empty<ChangeItem>()));
            }
        }

        /// <summary>
        /// Refreshes the newly selected tab when it supports refreshing, then resets the preview to
        /// that tab's caption with no items.
        /// </summary>
        private void OnSelectedTabChanged(object sender, TabControlSelectedTabChangedEventArgs e)
        {
            if (e.SelectedTab is RefreshableTab saveEditTab)
            {
                saveEditTab?.Refresh();
            }

            var changedTab = new ChangeInfo(this.GetTabCaption(e.SelectedTab), Array.Empty<ChangeItem>());
            this._preview?.Show(changedTab);
        }

        /// <summary>
        /// Only the StairsFavoriteEditor tab gets its own caption; every other tab, and a null tab,
        /// gets the caption the preview was created with.
        /// </summary>
        private string GetTabCaption(Tab caption)
        {
            return caption is StairsFavoriteEditor ? StringTable.Text206() : StringTable.Text205();
        }

        private void RaiseApplyRequested(object sender, EventArgs e)
        {
            this._applyRequested?.Invoke(this, e);
        }

        private void RaiseModelChanged(object sender, EventArgs e)
        {
            this._modelChanged?.Invoke(this, e);
        }

        private void RaiseLinesChanged(object sender, EventArgs e)
        {
            this._linesChanged?.Invoke(this, e);
        }

        private void RaiseResetRequested(object sender, EventArgs e)
        {
            this._resetRequested?.Invoke(this, e);
        }

        /// <summary>
        /// Builds the preview's first contents from the shared options as four items whose values
        /// are enabled flags converted to doubles, true giving 1.0 and false 0.0. For example,
        /// primary on and secondary off give 1.0 and 0.0 for the first two items.
        /// </summary>
        private StairsPreviewControl CreatePreview()
        {
            var measureG = this._options.GetFirstEntry();
            var measureP = this._options.GetSecondEntry();
            var keyValues = new ChangeItem[]
            {
                new ChangeItem(LayoutConstants.PrimaryLabel, Convert.ToDouble(this._options.IsPrimaryEnabled())),
                new ChangeItem(LayoutConstants.SecondaryLabel, Convert.ToDouble(this._options.IsSecondaryEnabled())),
                new ChangeItem(LayoutConstants.TertiaryLabel, Convert.ToDouble(measureG.IsEnabled())),
                new ChangeItem(LayoutConstants.QuaternaryLabel, Convert.ToDouble(measureP.IsEnabled())),
            };

            return new StairsPreviewControl(FavoriteOptionCatalog.PreviewKey, this._caption, keyValues);
        }

        private void OnSingleOptionChanged(object sender, EmptyEventArgs e)
        {
            this._singleOptionChanged?.Invoke(this, e);
        }

        private void OnExtraOptionChanged(object sender, EmptyEventArgs e)
        {
            this._extraOptionChanged?.Invoke(this, e);
        }

        private void OnMarchChanged(object sender, EmptyEventArgs e)
        {
            this._marchChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Relays the landing tab's payload event.
        /// </summary>
        private void OnTabPayloadChanged(object sender, PayloadEventArgs e)
        {
            this._tabChanged?.Invoke(this, e);
        }

        // The names the stair command calls the panel by (short names): its subscriptions by the
        // handler's type, in the order they are declared (A/B/C the three choice changes and A..E the plain events,
        // which it adds as the pick buttons and the model's changes), the items and model it is handed (A), and its
        // refreshes: b() all panels, C() the tabs, a()/c() the dialog's pending values.
        public void A(EventHandler<EmptyEventArgs> handler) => AddModelChanged(handler);

        /// <summary>
        /// B with an EmptyEventArgs handler hears the dialog's Closed event; B with a plain handler
        /// hears its Cancelled event.
        /// </summary>
        public void B(EventHandler<EmptyEventArgs> handler) => AddLinesChanged(handler);

        public void C(EventHandler<EmptyEventArgs> handler) => AddResetRequested(handler);

        /// <summary>
        /// A with a PayloadEventArgs handler subscribes to the landing tab's relay.
        /// </summary>
        public void A(EventHandler<PayloadEventArgs> handler) => AddModelChanged(handler);

        /// <summary>
        /// A with a plain handler hears the dialog's Closed event, while A with EmptyEventArgs
        /// hears its Committed event.
        /// </summary>
        public void A(EventHandler handler) => AddModelChanged(handler);

        public void B(EventHandler handler) => AddLinesChanged(handler);

        public void C(EventHandler handler) => AddResetRequested(handler);

        public void D(EventHandler handler) => AddStandardSelected(handler);

        /// <summary>
        /// E receives the dialog's Committed event in plain form.
        /// </summary>
        public void E(EventHandler handler) => AddApplyRequested(handler);

        public void A(IEnumerable<FavoriteEntry> entries) => PushItemsToTabs(entries);

        /// <summary>
        /// Saves into the active favorite, never into a new one.
        /// </summary>
        public void A(FavoriteCollection options) => ApplyModel(options);

        public void a() => CommitDetails();

        public void b() => RefreshAllPanels();

        public void C() => RefreshTabs();

        public void c() => CommitDetails();
    }
}
