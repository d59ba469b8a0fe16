/*
 * BoltPropertiesWindow builds a bolt property dialog around a BoltModel: the constructor stores
 * the model and calls InitializeWindow, which creates the form, runs InitializeComponents, sets
 * the captions and appends the form to the base window. InitializeComponents creates a display
 * state, a LongholeArrayFavoritePanel controller built from the model, and a property view model,
 * then lays out the tabs, attaches handlers and pushes values to the controller. Changes in the
 * display state are passed on to the controller, and a property change there surfaces as the
 * changed event. Property changes in the view model surface as the validated event.
 */
namespace ParameterDialogs
{
    using System;
    using System.ComponentModel;
    using Labels;
    using BoltOptions;
    using BoltLayouts;
    using Localization;
    using TFlex.Command;
    using TFlex.Dialogs;
    using BoltData = Sessions.OperationLink;

    public class BoltPropertiesWindow : PropertiesWindow
    {
        private bool isReady;
        private BoltModel model;
        private ArrayTypeInfo arrayTypeInfo;
        private BoltData data;
        private ControlsWindowForm windowForm;
        private DisplayState displayState;
        private LongholeArrayFavoritePanel controller;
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

        public BoltModel GetModel()
        {
            return this.model;
        }

        public void SetModel(BoltModel value)
        {
            this.model = value;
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

        public DisplayState GetDisplayState()
        {
            return this.displayState;
        }

        public void SetDisplayState(DisplayState value)
        {
            this.displayState = value;
        }

        public LongholeArrayFavoritePanel GetController()
        {
            return this.controller;
        }

        public void SetController(LongholeArrayFavoritePanel value)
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

        public bool GetIsReady()
        {
            return this.isReady;
        }

        public void SetIsReady(bool value)
        {
            this.isReady = value;
        }

        /// <summary>
        /// The model is stored before InitializeWindow runs because CreateComponents builds the
        /// controller from this.model.a(), so the model has to be set before any component is
        /// created.
        /// </summary>
        public BoltPropertiesWindow(BoltModel commandInput)
        {
            this.model = commandInput;
            this.arrayTypeInfo = new ArrayTypeInfo();
            this.InitializeWindow();
        }

        /// <summary>
        /// CreateComponents must come first, since every later step reads the display state,
        /// controller or view model through the getters. Handlers are attached only after
        /// RefreshDisplay and Reload have cleared the selection, and PushToController fills the
        /// controller once everything is wired.
        /// </summary>
        private void InitializeComponents()
        {
            this.CreateComponents();
            this.RefreshDisplay();
            this.BuildTabLayout();
            this.Reload();
            this.SubscribeEvents();
            this.PushToController();
        }

        /// <summary>
        /// Two tabs are built, the display state's grid first and the view model's control second,
        /// and each is labelled by index right after it is added. A two-row, one-column grid puts
        /// the controller's grid in row 0 and the tabs in row 1, and that grid is added to the
        /// window form, which must already exist.
        /// </summary>
        public void BuildTabLayout()
        {
            TFlex.Dialogs.TabControl toolTabs = new TFlex.Dialogs.TabControl(StringTable.GetString54()) {
                Tabs = { new Tab { Control = this.GetDisplayState().GetGrid() } }
            };
            toolTabs.Tabs[0].Control.Label = CommandActions.QK();
            toolTabs.Tabs.Add(new Tab { Control = this.GetViewModel().GetControl() });
            toolTabs.Tabs[1].Control.Label = CommandActions.Qk();
            GridControl controlsLayout = new GridControl(StringTable.GetString55(), 2, 1);
            controlsLayout.SetControl(0, 0, this.GetController().GetGridControl());
            controlsLayout.SetControl(1, 0, toolTabs);
            this.GetWindowForm().Controls.Add(controlsLayout);
        }

        public void RefreshDisplay()
        {
            this.GetDisplayState().ClearSelection();
        }

        /// <summary>
        /// OnShown has an empty body here, so Reload has the same effect as RefreshDisplay.
        /// </summary>
        public void Reload()
        {
            this.GetDisplayState().ClearSelection();
            this.OnShown();
        }

        private void CreateComponents()
        {
            this.SetDisplayState(new DisplayState());
            this.SetController(new LongholeArrayFavoritePanel(this.model.a()));
            this.SetViewModel(new PropertyViewModel(false));
            // This view model handler is attached at creation rather than in SubscribeEvents, so
            // validated can be raised from the moment the view model exists.
            this.GetViewModel().PropertyChanged += new PropertyChangedEventHandler(this.OnViewModelPropertyChanged);
        }

        private void SubscribeEvents()
        {
            this.GetDisplayState().AddPropertyChangedHandler(new PropertyChangedEventHandler(this.OnDisplayStatePropertyChanged));
            this.GetDisplayState().AddSelectedHandler(new EventHandler<string>(this.OnKindSelected));
            this.GetDisplayState().AddChangedHandler(new EventHandler<string>(this.OnKindChanged));
            this.GetDisplayState().AddToggledHandler(new EventHandler<bool>(this.OnDisplayStateToggled));
        }

        /// <summary>
        /// The controller is repopulated before changed is raised, so changed subscribers run after
        /// the controller has been updated.
        /// </summary>
        private void OnDisplayStatePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.GetController().PopulateValues();
            this.RaiseChanged();
        }

        /// <summary>
        /// A changed kind is applied through the controller, while a selected kind only populates
        /// it, and the string is passed on unchanged.
        /// </summary>
        private void OnKindChanged(object sender, string paramName)
        {
            this.GetController().ApplyKind(paramName);
        }

        private void OnKindSelected(object sender, string paramName)
        {
            this.GetController().PopulateKind(paramName);
        }

        private void OnDisplayStateToggled(object sender, bool done)
        {
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RaiseValidated();
        }

        /// <summary>
        /// The form is created before InitializeComponents because BuildTabLayout adds its layout
        /// to it. It is appended to the base window only after both captions are set.
        /// </summary>
        private void InitializeWindow()
        {
            this.SetWindowForm(new ControlsWindowForm(StringTable.GetString56()));
            this.InitializeComponents();
            base.Caption = CommandActions.Qi();
            this.GetWindowForm().Caption = CommandActions.Qi();
            base.AppendBaseForm(this.GetWindowForm());
        }

        public void OnShown()
        {
        }

        private void RaiseChanged()
        {
            // The delegate is copied to a local so that a handler removed between the null check
            // and the call cannot leave a null delegate to invoke.
            EventHandler handler = this.changed;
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

        public void PushToController()
        {
            this.GetController().PopulateValues();
        }

        /// <summary>
        /// Makes the same controller call as PushToController.
        /// </summary>
        public void PushState()
        {
            this.GetController().PopulateValues();
        }

        public void RequestRefresh()
        {
            this.GetController().CloseHost();
        }

        internal void OnIdle()
        {
        }

        internal void ApplyData(BoltData Value)
        {
        }

        internal void NotifyController()
        {
            this.GetController().Refresh3();
        }
    }
}
