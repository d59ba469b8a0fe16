/*
 * Builds and drives a property window for a connection of angles to a rod, made of three forms.
 * The first form holds the two face-selection lists. The second holds the model handle, the native
 * host, and a grid with load-mode radios and mode images. The third holds the width and thickness
 * inputs and a tab control with a parameter grid and modeling options. Every edit goes to the
 * ProfileParameters object from GetProfileParameters, and that object's caption-change
 * subscription calls UpdateControls to push its values back into the controls. The Initialized
 * flag guards both directions: UpdateControls and OnWidthValueChanged set it while they write, and
 * most handlers return early while it is set, so a write from model to view does not echo back
 * into the model.
 */
using ChangeEventArgs = A.Connections.ChangeEventArgs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using A;
using a;
using App.Strings;
using c;
using D;
using g;
using h;
using H;
using J;
using m;
using NLog;
using ParameterDialogs;
using Q;
using RodConnectionCommands;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;
using AlignMode = Kernel.AlignMode;
namespace RodConnections
{
    /// <summary>
    /// Окно свойств соединения уголками к стержню
    /// </summary>
    public class AngleConnectionPresenter : RodProfileWindowBase<ConnectionRecord>
    {
        #region Поля

        /// <summary>
        /// Form for the two face-selection lists, ItemAdd and ItemDelete, filled in AddControls.
        /// </summary>
        private ControlsWindowForm selectionForm;
        /// <summary>
        /// Form for the model handle, the native host and the shared layout grid.
        /// </summary>
        private ControlsWindowForm profileForm;
        /// <summary>
        /// Form for the width and thickness inputs and the tab control.
        /// </summary>
        private ControlsWindowForm parametersForm;

        /// <summary>
        /// Mode image switch in column 1 of the layout grid; its selection is written to
        /// ProfileParameters.Mode.
        /// </summary>
        private ImageChoicePanel imageChoicePanel;
        /// <summary>
        /// Load-mode radios in column 0 of the layout grid; their value is written to
        /// ProfileParameters.LoadMode.
        /// </summary>
        private RadioSelectionPage radioSelectionPage;
        private TabControl tabControl;
        private ParameterGridPage parameterGridPage;
        private ModelingOptionsPage modelingOptionsPage;
        /// <summary>
        /// Width input; its applied value reaches the model through SetDimension in
        /// OnWidthValueChanged.
        /// </summary>
        private NumericParameterControl widthControl;
        /// <summary>
        /// Thickness display; it is disabled at creation and only filled from Parameters.Thickness.
        /// </summary>
        private NumericParameterControl thicknessControl;

        /// <summary>
        /// Created with an empty name and no items, placed first on the profile form, and disposed
        /// in Dispose.
        /// </summary>
        private ModelHandle modelHandle;

        /// <summary>
        /// Two-column grid built in CreateLayoutGrid; reached through GetLayoutGrid/SetLayoutGrid.
        /// </summary>
        private GridControl layoutGrid;
        #endregion

        #region Свойства

        /// <summary>
        /// Uses an as-cast, so it returns null when RodSourceRef is another type; every caller
        /// dereferences the result directly.
        /// </summary>
        private ProfileParameters GetProfileParameters() => RodSourceRef as ProfileParameters;

        /// <summary>
        /// Общий контейнер для контролов параметров элементов соединения
        /// </summary>
        public GridControl GetLayoutGrid() => layoutGrid;

        public void SetLayoutGrid(GridControl grid)
        {
            layoutGrid = grid;
        }
        #endregion

        #region События

        /// <summary>
        /// The Add/Remove overloads pick their target field by delegate type alone: the plain
        /// EventHandler version of AddModelStateChanged reaches this field, while its
        /// SelectionChangedEventArgs and DetailsEventArgs versions reach primaryShelfRemoved and
        /// primaryShelfAdded.
        /// </summary>
        private EventHandler primaryChanged;
        /// <summary>
        /// Нажатие на кнопку Добавить полку с отверстиями
        /// </summary>
        public void AddModelStateChanged(EventHandler value)
        {
            // Lock-free add: read the current delegate, build a combined copy, and publish it only
            // if the field still holds the value read. If another thread swapped the field in
            // between, CompareExchange returns the newer value and the loop retries with it, so no
            // concurrent subscription is lost.
            EventHandler handler2, handler = primaryChanged;
            do
            {
                handler2 = handler;
                EventHandler h3 = (EventHandler)Delegate.Combine(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange(ref primaryChanged, h3, handler2);
            }
            while (handler != handler2);
        }

        public void RemoveModelStateChanged(EventHandler value)
        {
            // Same retry loop with Delegate.Remove; removing a handler that was never added leaves
            // the delegate unchanged, and removing the last one leaves null.
            EventHandler handler2, handler = primaryChanged;
            do
            {
                handler2 = handler;
                EventHandler h3 = (EventHandler)Delegate.Remove(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange(ref primaryChanged, h3, handler2);
            }
            while (handler != handler2);
        }

        /// <summary>
        /// Raised from OnSecondaryChanged when ItemDelete reports ItemChanged; reached through the
        /// plain EventHandler overloads of AddModelSelectionChanged/RemoveModelSelectionChanged.
        /// </summary>
        private EventHandler secondaryChanged;
        /// <summary>
        /// Нажатие на кнопку Добавить полку без отверстий
        /// </summary>
        public void AddModelSelectionChanged(EventHandler value)
        {
            EventHandler handler2, handler = secondaryChanged;
            do
            {
                handler2 = handler;
                EventHandler h3 = (EventHandler)Delegate.Combine(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange(ref secondaryChanged, h3, handler2);
            }
            while (handler != handler2);
        }

        public void RemoveModelSelectionChanged(EventHandler value)
        {
            EventHandler handler2, handler = secondaryChanged;
            do
            {
                handler2 = handler;
                EventHandler h3 = (EventHandler)Delegate.Remove(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange(ref secondaryChanged, h3, handler2);
            }
            while (handler != handler2);
        }

        /// <summary>
        /// Raised from OnSecondaryShelfRemoved; reached through the SelectionChangedEventArgs
        /// overloads of AddModelSelectionChanged/RemoveModelSelectionChanged.
        /// </summary>
        private EventHandler<SelectionChangedEventArgs> secondaryShelfRemoved;
        /// <summary>
        /// Событие при удалении полки без отверстий
        /// </summary>
        public void AddModelSelectionChanged(EventHandler<SelectionChangedEventArgs> value)
        {
            EventHandler<SelectionChangedEventArgs> handler2, handler = secondaryShelfRemoved;
            do
            {
                handler2 = handler;
                EventHandler<SelectionChangedEventArgs> h3 = (EventHandler<SelectionChangedEventArgs>)Delegate.Combine(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange(ref secondaryShelfRemoved, h3, handler2);
            }
            while (handler != handler2);
        }

        public void RemoveModelSelectionChanged(EventHandler<SelectionChangedEventArgs> value)
        {
            EventHandler<SelectionChangedEventArgs> handler2, handler = secondaryShelfRemoved;
            do
            {
                handler2 = handler;
                EventHandler<SelectionChangedEventArgs> h3 = (EventHandler<SelectionChangedEventArgs>)Delegate.Remove(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange(ref secondaryShelfRemoved, h3, handler2);
            }
            while (handler != handler2);
        }

        /// <summary>
        /// Raised from OnPrimaryShelfRemoved when ItemAdd reports ShelfRemoved.
        /// </summary>
        private EventHandler<SelectionChangedEventArgs> primaryShelfRemoved;
        /// <summary>
        /// Событие при удалении полки с отверстиями
        /// </summary>
        public void AddModelStateChanged(EventHandler<SelectionChangedEventArgs> value)
        {
            EventHandler<SelectionChangedEventArgs> handler2, handler = primaryShelfRemoved;
            do
            {
                handler2 = handler;
                EventHandler<SelectionChangedEventArgs> h3 = (EventHandler<SelectionChangedEventArgs>)Delegate.Combine(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange(ref primaryShelfRemoved, h3, handler2);
            }
            while (handler != handler2);
        }

        public void RemoveModelStateChanged(EventHandler<SelectionChangedEventArgs> value)
        {
            EventHandler<SelectionChangedEventArgs> handler2, handler = primaryShelfRemoved;
            do
            {
                handler2 = handler;
                EventHandler<SelectionChangedEventArgs> h3 = (EventHandler<SelectionChangedEventArgs>)Delegate.Remove(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange(ref primaryShelfRemoved, h3, handler2);
            }
            while (handler != handler2);
        }

        /// <summary>
        /// Raised from OnAngleChanged when the parameter grid page reports a change; reached
        /// through the plain EventHandler overloads of AddFormClosed/RemoveFormClosed.
        /// </summary>
        private EventHandler angleChanged;
        /// <summary>
        /// Событие при смене уголка метизного крепления
        /// </summary>
        public void AddFormClosed(EventHandler value)
        {
            EventHandler handler2, handler = angleChanged;
            do
            {
                handler2 = handler;
                EventHandler h3 = (EventHandler)Delegate.Combine(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange(ref angleChanged, h3, handler2);
            }
            while (handler != handler2);
        }

        public void RemoveFormClosed(EventHandler value)
        {
            EventHandler handler2, handler = angleChanged;
            do
            {
                handler2 = handler;
                EventHandler h3 = (EventHandler)Delegate.Remove(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange(ref angleChanged, h3, handler2);
            }
            while (handler != handler2);
        }

        /// <summary>
        /// Reached through the SelectionChangedEventArgs overloads of
        /// AddFormClosed/RemoveFormClosed.
        /// </summary>
        private EventHandler<SelectionChangedEventArgs> chainElementChanged;
        /// <summary>
        /// Событие при смене элемента ланки
        /// </summary>
        public void AddFormClosed(EventHandler<SelectionChangedEventArgs> value)
        {
            EventHandler<SelectionChangedEventArgs> handler2, handler = chainElementChanged;
            do
            {
                handler2 = handler;
                EventHandler<SelectionChangedEventArgs> h3 = (EventHandler<SelectionChangedEventArgs>)Delegate.Combine(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange(ref chainElementChanged, h3, handler2);
            }
            while (handler != handler2);
        }

        public void RemoveFormClosed(EventHandler<SelectionChangedEventArgs> value)
        {
            EventHandler<SelectionChangedEventArgs> handler2, handler = chainElementChanged;
            do
            {
                handler2 = handler;
                EventHandler<SelectionChangedEventArgs> h3 = (EventHandler<SelectionChangedEventArgs>)Delegate.Remove(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange(ref chainElementChanged, h3, handler2);
            }
            while (handler != handler2);
        }

        /// <summary>
        /// Raised from OnPrimaryShelfAdded with the DetailsEventArgs that ItemAdd supplied.
        /// </summary>
        private EventHandler<DetailsEventArgs> primaryShelfAdded;
        /// <summary>
        /// Добавление полки с отверстиями из пользовательского интерфейса
        /// </summary>
        public void AddModelStateChanged(EventHandler<DetailsEventArgs> value)
        {
            EventHandler<DetailsEventArgs> eventHandler2, eventHandler = primaryShelfAdded;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<DetailsEventArgs> value2 = (EventHandler<DetailsEventArgs>)Delegate.Combine(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref primaryShelfAdded, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        public void RemoveModelStateChanged(EventHandler<DetailsEventArgs> value)
        {
            EventHandler<DetailsEventArgs> eventHandler2, eventHandler = primaryShelfAdded;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<DetailsEventArgs> value2 = (EventHandler<DetailsEventArgs>)Delegate.Remove(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref primaryShelfAdded, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Raised from OnSecondaryShelfAdded with the DetailsEventArgs that ItemDelete supplied.
        /// </summary>
        private EventHandler<DetailsEventArgs> secondaryShelfAdded;
        /// <summary>
        /// Добавление полки без отверстий из пользовательского интерфейса
        /// </summary>
        public void AddModelSelectionChanged(EventHandler<DetailsEventArgs> value)
        {
            EventHandler<DetailsEventArgs> eventHandler2, eventHandler = secondaryShelfAdded;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<DetailsEventArgs> value2 = (EventHandler<DetailsEventArgs>)Delegate.Combine(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref secondaryShelfAdded, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        public void RemoveModelSelectionChanged(EventHandler<DetailsEventArgs> value)
        {
            EventHandler<DetailsEventArgs> eventHandler2, eventHandler = secondaryShelfAdded;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<DetailsEventArgs> value2 = (EventHandler<DetailsEventArgs>)Delegate.Remove(eventHandler2, value);
                eventHandler = Interlocked.CompareExchange(ref secondaryShelfAdded, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }
        #endregion

        #region Конструкторы

        /// <summary>
        /// Конструктор
        /// </summary>
        public AngleConnectionPresenter(ServiceContainer services, ILogger logger, ProfileParameters iConnState)
        : base(services, logger, iConnState)
        {
            // The order matters: AddControls dereferences the forms, the model handle and the tab
            // control, and SubscribeEvents dereferences the panels and pages. Calling them before
            // CreateForms or InitializeControls would throw a NullReferenceException.
            CreateForms();
            InitializeControls();
            AddControls();
            AppendForms();
            SubscribeEvents();
            // Runs last, once every form, control and handler exists.
            base.Refresh();
        }
        #endregion

        #region Методы

        private void CreateForms()
        {
            // Only the captions are set here; the controls are added in AddControls.
            selectionForm = new ControlsWindowForm
            {
                Caption = UiStrings.StringResource13
            };
            profileForm = new ControlsWindowForm
            {
                Caption = UiStrings.StringResource05
            };
            parametersForm = new ControlsWindowForm
            {
                Caption = UiStrings.StringResource12
            };
        }

        private void InitializeControls()
        {
            InitializeIcons();
#pragma warning disable CS0618 // Тип или член устарел
            InitializeTable(AlignMode.Angle);
#pragma warning restore CS0618 // Тип или член устарел
            // The layout grid is built before the tabs and the model handle, but AddControls runs
            // only after all of them exist.
            CreateLayoutGrid();
            CreateParameterControls();
            CreateTabs();
            CreateModelHandle();
        }

        private void CreateModelHandle()
        {
            // The handle gets an empty name and an empty item array, so it starts with no controls
            // of its own.
            modelHandle = new ModelHandle(ApplicationHost.Application, string.Empty, Array.Empty<ControlItem>());
        }

        private void CreateParameterControls()
        {
            widthControl = new NumericParameterControl(UiStrings.StringResource02, false);
            thicknessControl = new NumericParameterControl(StringTable.GetString390(), false);
            // The thickness grid is disabled, so it is read-only and gets its value only from
            // UpdateParameterControls.
            thicknessControl.GetGrid().IsEnabled = false;
        }

        private void CreateLayoutGrid()
        {
            // The panel gets two images from ConnectionImages, and its selected Switch is mirrored
            // to ProfileParameters.Mode.
            imageChoicePanel = new ImageChoicePanel(ConnectionImages.GetFirstImage(), ConnectionImages.GetSecondImage());
            radioSelectionPage = new RadioSelectionPage();


            SetLayoutGrid(new GridControl());
            // One row and two columns, both auto-width: column 0 holds the radio page and column 1
            // the image panel.
            GetLayoutGrid().SetDimensions(1, 2);
            GetLayoutGrid().SetAutoWidth(0);
            GetLayoutGrid().SetAutoWidth(1);
            GetLayoutGrid().SetControl(0, 0, radioSelectionPage.Grid);
            GetLayoutGrid().SetControl(0, 1, imageChoicePanel.GetGrid());
        }

        private void AddControls()
        {
            // The selection form lists the primary list first and the secondary list second.
            selectionForm.Controls.Add(ItemAdd.GetControl());
            selectionForm.Controls.Add(ItemDelete.GetControl());

            // Controls go onto each form in the order added here.
            profileForm.Controls.Add(modelHandle.GetControl());
            profileForm.Controls.Add(NativeHost);
            profileForm.Controls.Add(GetLayoutGrid());

            parametersForm.Controls.Add(widthControl.GetGrid());
            parametersForm.Controls.Add(thicknessControl.GetGrid());
            parametersForm.Controls.Add(tabControl);
        }

        private void AppendForms()
        {
            // The forms are handed to the base in this order: selection, profile, parameters.
            AppendForm(selectionForm);
            AppendForm(profileForm);
            AppendForm(parametersForm);
        }

        private void SubscribeEvents()
        {
            // Each list's three events are forwarded through the On* relays below to this
            // presenter's own subscribers.
            ItemAdd.ShelfAdded += OnPrimaryShelfAdded;
            ItemAdd.ShelfRemoved += OnPrimaryShelfRemoved;
            ItemAdd.ItemChanged += OnPrimaryChanged;

            ItemDelete.ShelfAdded += OnSecondaryShelfAdded;
            ItemDelete.ShelfRemoved += OnSecondaryShelfRemoved;
            ItemDelete.ItemChanged += OnSecondaryChanged;

            // Choosing a row in the table loads that connection's saved values into the model.
            TableView.SelectedItemChanged += OnConnectionItemSelected;
            imageChoicePanel.AddSelectionChanged(new EventHandler<Switch>(OnSwitchChanged));
            radioSelectionPage.Changed += OnLoadModeChanged;


            // AddChangesApplied is overloaded by delegate type, so these three calls attach
            // different handlers. A value change writes the dimension, applied changes refresh the
            // controls, and the plain EventHandler makes a NumericInputControl sender commit its
            // pending input; a sender of any other type is ignored.
            widthControl.AddChangesApplied(new EventHandler<ValueChangedEventArgs>(OnWidthValueChanged));
            widthControl.AddChangesApplied(new EventHandler<BaseEventArgs>(OnWidthChangesApplied));
            widthControl.AddChangesApplied(new EventHandler((sender, e) => (sender as NumericInputControl)?.ApplyChanges()));

            // Every ParameterBinding2 among the binding keys has validation turned off at start.
            // Its RemoveShelfClick copies the modeling options into the model, and its
            // AddShelfClick validates that binding.
            foreach (ParameterBinding2 item in EventBindings.Items.Keys.OfType<ParameterBinding2>())
            {
                item.SetValidation(false);
                item.RemoveShelfClick += OnOptionValueChanged;
                item.AddShelfClick += OnBindingChanged;
            }
            // Choice cells only trigger a refresh; the model value is not written here.
            foreach (ChoiceCell<string> item2 in EventBindings.Items.Keys.OfType<ChoiceCell<string>>())
            {
                item2.SelectedValueChanged += OnChoiceCellChanged;
            }

            // Any change the model reports refreshes all controls through UpdateControls.
            GetProfileParameters().AddCaptionChanged(new EventHandler(OnParametersChanged));
        }

        private void OnSwitchChanged(object sender, Switch value)
        {
            // The flag is set while UpdateControls selects the panel from the model, so that echo
            // is ignored and not written back.
            if (Initialized)
            {
                return;
            }

            GetProfileParameters().Mode = value;
        }

        private void OnLoadModeChanged(object sender, LoadMode value)
        {
            if (Initialized)
            {
                return;
            }

            // Same guard as OnSwitchChanged, for the radio page.
            GetProfileParameters().LoadMode = value;
        }

        private void OnOptionValueChanged(object sender, EventArgs e)
        {
            if (Initialized)
            {
                return;
            }

            // Edits the live Parameters object in place, unlike OnConnectionItemSelected, which
            // clones and reassigns it. The seven option values map under different names: for
            // example, MaximumWidth goes to Drop and MinimumScale goes to Reach.
            RodProfileModel iElem = GetProfileParameters().Parameters;
            iElem.Run = modelingOptionsPage.BuildLayout.Value;
            iElem.Drop = modelingOptionsPage.MaximumWidth.Value;
            iElem.Rise = modelingOptionsPage.CreateRangeSettings.Value;
            iElem.Setback = modelingOptionsPage.MaximumHeight.Value;
            iElem.ReturnLength = modelingOptionsPage.MinimumDepth.Value;
            iElem.Bend = modelingOptionsPage.MaximumDepth.Value;
            iElem.Reach = modelingOptionsPage.MinimumScale.Value;

            // Refresh so the grid, pages and inputs show the values just copied.
            UpdateControls();
        }

        private void OnBindingChanged(object sender, EventArgs e)
        {
            // Senders that are not ParameterBinding2 are ignored.
            if (sender is ParameterBinding2 binding)
            {
                binding.Validate();
            }
        }

        private void OnChoiceCellChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (Initialized)
            {
                return;
            }

            UpdateControls();
        }

        private void CreateTabs()
        {
            // The page shares EventBindings and the model with this presenter, so the binding loop
            // in SubscribeEvents also covers its cells.
            parameterGridPage = new ParameterGridPage(Services, EventBindings, GetProfileParameters());
            parameterGridPage.AddChanged(new EventHandler(OnAngleChanged));
            parameterGridPage.InitializeView();

            // The cast reaches the DialogPageBase BuildLayout method; on this page, BuildLayout is
            // also a member read as modelingOptionsPage.BuildLayout.Value in OnOptionValueChanged.
            modelingOptionsPage = new ModelingOptionsPage(EventBindings, GetProfileParameters());
            ((DialogPageBase)modelingOptionsPage).BuildLayout();

            tabControl = new TabControl();
            // Tab order: the parameter grid first, the modeling options second.
            tabControl.Tabs.Add(parameterGridPage.GetActiveTab());
            tabControl.Tabs.Add(modelingOptionsPage.Tab);
        }

        /// <summary>
        /// Создание параметров из изменённого параметра сборки
        /// </summary>
        private void OnConnectionItemSelected(object sender, RodConnectionItem item)
        {
            if (Initialized)
            {
                return;
            }

            // Only ConnectionRecord items are handled; any other inner object leaves the model
            // unchanged.
            var innerObject = item.InnerObject;
            if (innerObject is ConnectionRecord connection)
            {
                // Find may return null, and that result is passed to SelectItem unchanged.
                var selectProfile = ProfileRepository.Find(x => x.Guid == connection.MetalRodProfileId);
                GetProfileParameters().SelectItem(selectProfile, false);

                // The angle is looked up in ProfileRepository first, then in UserSettings. If the
                // record has no AngleMetalRodGuid, or neither source has that Guid, selectAngle
                // stays null.
                CatalogItem selectAngle = null;
                if (connection.AngleMetalRodGuid.HasValue)
                {
                    selectAngle = ProfileRepository.Find(x => x.Guid == connection.AngleMetalRodGuid);
                    selectAngle ??= UserSettings.Find(x => x.Guid == connection.AngleMetalRodGuid);
                }

                // Only a found angle replaces CurrentItem and is shown in the grid; otherwise the
                // current angle stays.
                if (selectAngle != null)
                {
                    GetProfileParameters().CurrentItem =
                        new AngleRodParameters(selectAngle, null, null, StringTable.GetString86());
                    parameterGridPage.ApplyValue(
                        GetProfileParameters().CurrentItem,
                        GetProfileParameters().CurrentItem?.Name
                    );
                }
                // The fields are set on a clone, and the assignment at the end publishes all of
                // them in one step.
                var d = GetProfileParameters().Parameters.Clone();
                d.Rows = connection.VerticalBoltCount;
                d.Sides = connection.HorizontalBoltCount;
                d.Designation = connection.Code;
                d.Standard = connection.StrengthClass;

                // The string from StringTable is removed before parsing with the current culture.
                // For example, if the remaining text is "16", Pitch becomes 16.0; if it is not a
                // number, Pitch keeps its cloned value.
                if (double.TryParse(connection.BoltDiameter.Replace(StringTable.GetString88(), ""), out var diamValue))
                {
                    d.Pitch = diamValue;
                }

                // ReturnLength and Reach are not set from the record, so they keep their cloned
                // values.
                d.Offset = connection.AngleLength;
                d.Ratio = connection.H1;
                d.Weight = connection.H2;
                d.Run = connection.HolePattern.Ax0;
                d.Drop = connection.HolePattern.Ax1;
                d.Rise = connection.HolePattern.Az0;
                d.Setback = connection.HolePattern.Az1;
                d.Bend = connection.HolePattern.Eu;

                GetProfileParameters().Parameters = d;
            }
        }

        private void OnWidthValueChanged(object sender, ValueChangedEventArgs e)
        {
            // The flag makes any UpdateControls call that SetDimension causes return early, so the
            // width input is not rewritten while its own value is applied. OnWidthChangesApplied
            // refreshes afterwards.
            Initialized = true;
            GetProfileParameters().SetDimension(e.Value);
            Initialized = false;
        }

        private void OnWidthChangesApplied(object sender, BaseEventArgs e)
        {
            if (Initialized)
            {
                return;
            }

            // Runs after the width is applied and the flag is cleared, so every control shows the
            // new dimensions.
            UpdateControls();
        }

        /// <summary>
        /// Привязка отверстий к полке с отверстиями
        /// </summary>
        public void OnFaceSelected(ConnectionEnd connectionEnd, ModelObject iModelObject, ModelFace iModelFace)
        {
            // When IsVisible is true, the owner is appended to ItemAdd; otherwise the list is
            // emptied first, so only the new owner remains.
            if (((RodViewModelBase)GetProfileParameters()).IsVisible())
            {
                // The owner found by GetMainOwner goes into ItemAdd, and a record is added only
                // when Add returns true. If Records() is null, the owner is still listed but no
                // record is stored.
                if (ItemAdd.Add(ModelObjectConverter.GetMainOwner((ModelObject)connectionEnd.GetModelObject())))
                {
                    var list = ((RodViewModelBase)GetProfileParameters()).Records();
                    list?.Add(new RodConnectionGroupedRecord(connectionEnd, iModelObject, iModelFace));
                }
            }
            else
            {
                //Отвязка отверстий от полки
                while (ItemAdd.GetItems().FirstOrDefault() != null)
                {
                    ItemAdd.Remove(ItemAdd.GetItems().First());
                }
                // After the loop, ItemAdd is empty, so it holds at most the owner added here.
                if (ItemAdd.Add(ModelObjectConverter.GetMainOwner((ModelObject)connectionEnd.GetModelObject())))
                {
                    ((RodViewModelBase)GetProfileParameters()).Records()?.Add(new RodConnectionGroupedRecord(connectionEnd, iModelObject, iModelFace));
                }
            }

            // Refresh runs after the list changes, and then the end's first parent angle is
            // selected with true, where OnConnectionItemSelected passes false.
            base.Refresh();

            var angle = connectionEnd.GetParent().GetFirstParentAngle();
            GetProfileParameters().SelectItem(angle, true);
        }

        /// <summary>
        /// Привязка отверстий к полке без отверстий
        /// </summary>
        public void OnSecondaryFaceSelected(ConnectionEnd connectionEnd, ModelObject iModelObject, ModelFace iModelFace)
        {
            // Mirrors OnFaceSelected for the secondary list, gated by IsLocked and storing into
            // SelectedRecords.
            if (((RodViewModelBase)GetProfileParameters()).IsLocked())
            {
                if (ItemDelete.Add(ModelObjectConverter.GetMainOwner((ModelObject)connectionEnd.GetModelObject())))
                {
                    var list = ((RodViewModelBase)GetProfileParameters()).SelectedRecords();
                    list?.Add(new RodConnectionGroupedRecord(connectionEnd, iModelObject, iModelFace));
                }
            }
            else
            {
                // Empties ItemDelete before the single add in the else branch.
                while (ItemDelete.GetItems().FirstOrDefault() != null)
                {
                    ItemDelete.Remove(ItemDelete.GetItems().First());
                }
                if (ItemDelete.Add(ModelObjectConverter.GetMainOwner((ModelObject)connectionEnd.GetModelObject())))
                {
                    ((RodViewModelBase)GetProfileParameters()).SelectedRecords()?.Add(new RodConnectionGroupedRecord(connectionEnd, iModelObject, iModelFace));
                }
            }

            // No Refresh runs here; the first straight beam above the end's parent becomes
            // HoveredItem.
            GetProfileParameters().HoveredItem = connectionEnd.GetParent().GetFirstParentStraightBeam();
        }

        /// <summary>
        /// Прямая установка привязки уголка
        /// </summary>
        public void ForwardRodValue(ConnectionValue angle, string name)
        {
            // Writes straight to the grid page without checking Initialized.
            parameterGridPage.ApplyValue(angle, name);
        }

        private void UpdateControls()
        {
            // Re-entry guard: nested calls from the selectors or pages return at once instead of
            // recursing.
            if (Initialized)
            {
                return;
            }

            // While the flag is set, OnSwitchChanged and OnLoadModeChanged ignore the selections
            // made below.
            Initialized = true;
            UpdateSelectors();
            // The null-conditionals let the pages be skipped if they do not exist yet.
            parameterGridPage?.Refresh();
            modelingOptionsPage?.Refresh();
            UpdateParameterControls();
            Initialized = false;
        }

        private void UpdateSelectors()
        {
            // Pushes Mode and LoadMode into the panel and the radio page.
            imageChoicePanel.Select(GetProfileParameters().Mode);
            radioSelectionPage.SelectValue(GetProfileParameters().LoadMode);
        }

        private void UpdateParameterControls()
        {
            if (widthControl != null)
            {
                // Each input gets a new Parameter built from the model's Width or Thickness.
                widthControl.SetParameter(new Parameter(GetProfileParameters().Parameters.Width));
            }

            if (thicknessControl != null)
            {
                thicknessControl.SetParameter(new Parameter(GetProfileParameters().Parameters.Thickness));
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The base is disposed first, then the handle created in CreateModelHandle.
            base.Dispose(disposing);
            modelHandle.Dispose();
        }

        private void OnPrimaryShelfAdded(object sender, DetailsEventArgs e)
        {
            // Relays keep the list's original sender and arguments.
            primaryShelfAdded?.Invoke(sender, e);
        }

        private void OnPrimaryShelfRemoved(object sender, SelectionChangedEventArgs e)
        {
            primaryShelfRemoved?.Invoke(sender, e);
        }

        private void OnPrimaryChanged(object sender, ChangeEventArgs e)
        {
            // The ChangeEventArgs value is passed on as plain EventArgs.
            primaryChanged?.Invoke(sender, e);
        }

        private void OnSecondaryShelfAdded(object sender, DetailsEventArgs e)
        {
            secondaryShelfAdded?.Invoke(sender, e);
        }

        private void OnSecondaryShelfRemoved(object sender, SelectionChangedEventArgs e)
        {
            secondaryShelfRemoved?.Invoke(sender, e);
        }

        private void OnSecondaryChanged(object sender, ChangeEventArgs e)
        {
            secondaryChanged?.Invoke(sender, e);
        }

        private void OnParametersChanged(object sender, EventArgs e)
        {
            // Does nothing while the flag is set, for example during OnWidthValueChanged.
            UpdateControls();
        }

        private void OnAngleChanged(object sender, EventArgs e)
        {
            // Unlike the list relays, this passes the presenter as the sender, not the grid page.
            angleChanged?.Invoke(this, e);
        }
        #endregion
    }
}
