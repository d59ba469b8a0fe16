/*
 * LinearBoltArrayFavoriteWindow edits a LinearBoltArray inside a favorites editor. The constructor
 * looks up the item currently selected in the base edit session, applies its payload to the array,
 * builds the window and refreshes the panels. A ParameterEditor drives the parameter tab, and a
 * DrawingViewer shows a preview that UpdateDrawing rebuilds from the array's kind. Each controller
 * event redraws the preview and then raises one of this window's events, and an enabled change
 * also writes the array back into the selected favorite's payload. Picking another favorite
 * through the A override applies that payload, refreshes the panels and raises changed.
 */
namespace ParameterDialogs
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using Layout;
    using Parameters2;
    using Labels;
    using BoltOptions;
    using BoltLayouts;
    using BoltEnums;
    using BoltVariables;
    using Localization;
    using WELBETOR.RalreRio.Favorites.Domain;
    using WELBETOR.RalreRio.Plugins.BoltConnections.Controls.Favorite;
    using m;
    using TFlex.Command;
    using TFlex.Dialogs;
    using BoltData = Sessions.OperationLink;
    using BoltArrayService = Bootstrap.IResolver;

    public class LinearBoltArrayFavoriteWindow : FavoriteEditorBase<LinearBoltArrayFavoriteItemPayload>
    {
        private bool isLoading;
        private LinearBoltArray linearBoltArray;
        private ArrayTypeInfo arrayTypeInfo;
        private DrawingViewer viewer;
        private BoltData data;
        private ControlsWindowForm windowForm;
        private ParameterEditor controller;
        private PropertyViewModel viewModel;

        private event EventHandler changed;
        private event EventHandler refreshed;
        private event EventHandler closing;
        private event EventHandler validated;
        private event EventHandler applied;

        public BoltData GetData()
        {
            return this.data;
        }

        public void SetData(BoltData value)
        {
            this.data = value;
        }

        public LinearBoltArray GetLinearBoltArray()
        {
            return this.linearBoltArray;
        }

        public void SetLinearBoltArray(LinearBoltArray value)
        {
            this.linearBoltArray = value;
        }

        public void AddChanged(EventHandler value)
        {
            this.changed += value;
        }

        public void RemoveChanged(EventHandler value)
        {
            this.changed -= value;
        }

        public void AddRefreshed(EventHandler value)
        {
            this.refreshed += value;
        }

        public void RemoveRefreshed(EventHandler value)
        {
            this.refreshed -= value;
        }

        public void AddClosing(EventHandler value)
        {
            this.closing += value;
        }

        public void RemoveClosing(EventHandler value)
        {
            this.closing -= value;
        }

        public void AddValidated(EventHandler value)
        {
            this.validated += value;
        }

        public void RemoveValidated(EventHandler value)
        {
            this.validated -= value;
        }

        public void AddApplied(EventHandler value)
        {
            this.applied += value;
        }

        public void RemoveApplied(EventHandler value)
        {
            this.applied -= value;
        }

        private ControlsWindowForm GetWindowForm()
        {
            return this.windowForm;
        }

        private void SetWindowForm(ControlsWindowForm value)
        {
            this.windowForm = value;
        }

        public ParameterEditor GetController()
        {
            return this.controller;
        }

        public void SetController(ParameterEditor value)
        {
            this.controller = value;
        }

        public PropertyViewModel GetViewModel()
        {
            return this.viewModel;
        }

        public void SetViewModel(PropertyViewModel value)
        {
            this.viewModel = value;
        }

        public bool GetIsLoading()
        {
            return this.isLoading;
        }

        public void SetIsLoading(bool value)
        {
            this.isLoading = value;
        }

        /// <summary>
        /// The lookup uses null-conditional calls and an as cast, so with no selected item, or an
        /// item of another payload type, the payload passed on is null. The payload is applied
        /// before InitializeWindow, so the controller is built from an array that already holds the
        /// favorite's values.
        /// </summary>
        public LinearBoltArrayFavoriteWindow(BoltArrayService originCommand, LinearBoltArray withOriginItem) : base(originCommand, StringTable.GetString57())
        {
            this.linearBoltArray = withOriginItem;
            this.arrayTypeInfo = new ArrayTypeInfo();
            FavoriteItem<LinearBoltArrayFavoriteItemPayload> item = base.A().b()?.b() as FavoriteItem<LinearBoltArrayFavoriteItemPayload>;
            LinearBoltArrayFavoriteExtensions.ApplyLinearBoltArrayFavorite(this.linearBoltArray, (item != null) ? item.Payload : null);
            this.InitializeWindow();
            this.RefreshState();
        }

        /// <summary>
        /// Runs only when an array is present. The payload is applied first, RefreshPanels then
        /// rereads it, ApplyLoadingState(true) marks the controller initialized and redraws, and
        /// changed is raised last so that listeners see the updated state.
        /// </summary>
        protected override void A(FavoriteItem<LinearBoltArrayFavoriteItemPayload> Item)
        {
            if (this.linearBoltArray != null)
            {
                LinearBoltArrayFavoriteExtensions.ApplyLinearBoltArrayFavorite(this.linearBoltArray, Item.Payload);
                this.RefreshPanels();
                this.ApplyLoadingState(true);
                this.RaiseChanged();
            }
        }

        /// <summary>
        /// Uses the same lookup as the constructor. When an item is found, its payload is updated
        /// in place from value and the item is handed back to the session through A. With no
        /// matching item nothing is written.
        /// </summary>
        internal void UpdateFavorite(LinearBoltArray value)
        {
            LinearBoltArrayFavoriteItemPayload obj2;
            FavoriteEditSession<LinearBoltArrayFavoriteItemPayload> favoriteWindow = base.A();
            FavoriteItem<LinearBoltArrayFavoriteItemPayload> sourceItem = favoriteWindow.b()?.b() as FavoriteItem<LinearBoltArrayFavoriteItemPayload>;
            if (sourceItem != null)
            {
                obj2 = sourceItem.Payload;
                obj2.Update(value);
                if (favoriteWindow != null)
                {
                    favoriteWindow.A(sourceItem);
                }
            }
        }

        /// <summary>
        /// The controller, viewer and view model must exist before BuildTabLayout places them.
        /// Panels are refreshed before the handlers are attached, and UpdateDrawing draws the first
        /// preview once the wiring is done.
        /// </summary>
        private void InitializeComponents()
        {
            this.CreateComponents();
            this.LoadController();
            this.BuildTabLayout();
            this.RefreshPanels();
            this.SubscribeEvents();
            this.UpdateDrawing();
        }

        /// <summary>
        /// This layout matches the property window's, except that the first tab shows the
        /// controller's ContentGrid and row 0 holds the drawing viewer instead of a controller
        /// grid.
        /// </summary>
        public void BuildTabLayout()
        {
            TFlex.Dialogs.TabControl toolTabs = new TFlex.Dialogs.TabControl(StringTable.GetString54()) {
                Tabs = { new Tab { Control = this.GetController().ContentGrid } }
            };
            toolTabs.Tabs[0].Control.Label = CommandActions.QK();
            toolTabs.Tabs.Add(new Tab { Control = this.GetViewModel().GetControl() });
            toolTabs.Tabs[1].Control.Label = CommandActions.Qk();
            GridControl controlsLayout = new GridControl(StringTable.GetString55(), 2, 1);
            controlsLayout.SetControl(0, 0, this.viewer.GetDialogControl());
            controlsLayout.SetControl(1, 0, toolTabs);
            this.GetWindowForm().Controls.Add(controlsLayout);
        }

        public void LoadController()
        {
            this.GetController().IsLocked();
        }

        /// <summary>
        /// PrefixLabel runs on the controller first, and then the array's elements are shown in the
        /// view model.
        /// </summary>
        public void RefreshPanels()
        {
            this.GetController().PrefixLabel();
            this.PushFavoriteState();
        }

        private void CreateComponents()
        {
            // The controller receives this window's array and arrayTypeInfo, so the edits it makes
            // are the ones that UpdateDrawing and UpdateFavorite later read.
            this.SetController(new ParameterEditor(this.linearBoltArray, this.arrayTypeInfo));
            this.CreateViewer();
            this.SetViewModel(new PropertyViewModel(false));
            this.GetViewModel().PropertyChanged += new PropertyChangedEventHandler(this.OnViewModelPropertyChanged);
        }

        private void CreateViewer()
        {
            // The viewer starts with an empty option array. Its options arrive only through
            // UpdateDrawing.
            this.viewer = new DrawingViewer(DrawingStyles.a(), DrawingStyles.ZO, new BoltSizeOption[0]);
            this.viewer.AddUpdatedHandler(new RoutedEventHandler(this.OnViewerUpdated));
        }

        /// <summary>
        /// The controller's events are mapped as follows: applied raises refreshed, item selected
        /// raises applied, state changed raises closing, and enabled changed raises changed and
        /// also saves the favorite. Each of these handlers redraws first, and any change to the
        /// array itself reruns RefreshState.
        /// </summary>
        private void SubscribeEvents()
        {
            this.linearBoltArray.AddChangedHandler(new EventHandler(this.OnLinearBoltArrayChanged));
            this.GetController().AddEnabledChanged(new EventHandler(this.OnControllerEnabledChanged));
            this.GetController().AddRefreshed(new EventHandler(this.OnControllerRefreshed));
            this.GetController().AddModelUpdated(new EventHandler(this.OnModelUpdated));
            this.GetController().AddApplied(new EventHandler(this.OnControllerApplied));
            this.GetController().AddStateChanged(new EventHandler(this.OnControllerStateChanged));
            this.GetController().AddItemSelected(new EventHandler(this.OnItemSelected));
            this.GetController().A(new EventHandler<bool>(this.OnControllerToggled));
        }

        private void OnModelUpdated(object sender, EventArgs e)
        {
        }

        private void OnControllerRefreshed(object sender, EventArgs e)
        {
        }

        private void OnControllerApplied(object sender, EventArgs e)
        {
            this.UpdateDrawing();
            this.RaiseRefreshed();
        }

        private void OnControllerToggled(object sender, bool done)
        {
        }

        private void OnItemSelected(object sender, EventArgs e)
        {
            this.UpdateDrawing();
            this.RaiseApplied();
        }

        private void OnControllerStateChanged(object sender, EventArgs e)
        {
            this.UpdateDrawing();
            this.RaiseClosing();
        }

        /// <summary>
        /// The preview is redrawn and the array is written back into the selected favorite before
        /// changed is raised.
        /// </summary>
        private void OnControllerEnabledChanged(object sender, EventArgs e)
        {
            this.UpdateDrawing();
            this.UpdateFavorite(this.linearBoltArray);
            this.RaiseChanged();
        }

        internal void ForceRefresh()
        {
            bool previous = this.isLoading;
            this.isLoading = true;
            this.isLoading = previous;
        }

        private void OnLinearBoltArrayChanged(object sender, EventArgs e)
        {
            this.RefreshState();
        }

        /// <summary>
        /// RefreshPanels already ends with PushFavoriteState, so each refresh pushes the elements
        /// to the view model twice.
        /// </summary>
        private void RefreshState()
        {
            this.RefreshPanels();
            this.PushFavoriteState();
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RaiseValidated();
        }

        /// <summary>
        /// The inherited lY form is appended before this window's own form, which is created here,
        /// filled by InitializeComponents and appended only after both captions are set.
        /// </summary>
        private void InitializeWindow()
        {
            base.AppendBaseForm(this.lY);
            this.SetWindowForm(new ControlsWindowForm(StringTable.GetString56()));
            this.InitializeComponents();
            base.Caption = CommandActions.Qi();
            this.GetWindowForm().Caption = CommandActions.Qi();
            base.AppendBaseForm(this.GetWindowForm());
        }

        public void PushFavoriteState()
        {
            this.GetViewModel().ShowElements(this.linearBoltArray.A());
        }

        private void RaiseChanged()
        {
            EventHandler handler = this.changed;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        private void RaiseRefreshed()
        {
            EventHandler handler = this.refreshed;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        private void RaiseClosing()
        {
            EventHandler handler = this.closing;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        private void RaiseValidated()
        {
            EventHandler handler = this.validated;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        private void RaiseApplied()
        {
            EventHandler handler = this.applied;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        public void UpdateDrawing()
        {
            // The guard skips the redraw while the viewer or the array is missing.
            if ((this.viewer != null) && (this.linearBoltArray != null))
            {
                // A single option is built from the array's kind code. For example, the code Grid
                // maps through ToArrayMode to BoltArrayMode.Grid, and that mode is converted by
                // EnumConverter.A into the option's value.
                List<BoltSizeOption> items = new List<BoltSizeOption> { new BoltSizeOption(StringTable.GetString58(), EnumConverter.A<BoltArrayMode>(ToArrayMode(this.linearBoltArray.GetKind().A()))) };
                this.viewer.ApplyUpdate(new DrawingUpdate(DrawingStyles.Zr, items.ToArray()));
            }
        }

        /// <summary>
        /// Sets the controller's IsInitialized flag through a cast to ParameterPanel, then redraws
        /// the preview.
        /// </summary>
        public void ApplyLoadingState(bool add)
        {
            ((ParameterPanel)this.GetController()).IsInitialized = add;
            this.UpdateDrawing();
        }

        public void DisposeViewer()
        {
            this.viewer?.Dispose();
        }

        /// <summary>
        /// Each of the five listed codes maps to the mode of the same name. Any other code,
        /// including one added later, falls through to Custom.
        /// </summary>
        private static BoltArrayMode ToArrayMode(ArrayKind.ArrayKindCode localPartType)
        {
            switch (localPartType)
            {
                case ArrayKind.ArrayKindCode.Row:
                    return BoltArrayMode.Row;

                case ArrayKind.ArrayKindCode.Column:
                    return BoltArrayMode.Column;

                case ArrayKind.ArrayKindCode.Grid:
                    return BoltArrayMode.Grid;

                case ArrayKind.ArrayKindCode.Staggered:
                    return BoltArrayMode.Staggered;

                case ArrayKind.ArrayKindCode.Circular:
                    return BoltArrayMode.Circular;
            }
            return BoltArrayMode.Custom;
        }

        /// <summary>
        /// After the connection is built, the window starts over with the array: its panels and drawing show it again.
        /// </summary>
        internal void Reset()
        {
            // The edited row goes back to index 0 before the panels and preview are refreshed, so
            // both show that row.
            this.linearBoltArray.SetEditedRow(0);
            this.RefreshPanels();
            this.UpdateDrawing();
        }

        internal void ReloadModel()
        {
            this.GetController().UpdateSummaryRow();
        }

        internal void ApplyData(BoltData someParam)
        {
            this.GetController().LoadItem(someParam);
        }

        internal void OnDeactivated()
        {
        }

        /// <summary>
        /// Any update from the viewer rebuilds the preview from the current array kind.
        /// </summary>
        private void OnViewerUpdated(object sender, RoutedEventArgs e)
        {
            this.UpdateDrawing();
        }
    }
}
