/*
 * Edits a name in a WPF text box and a type in m.TypeSelector. Optionally, it also edits a catalog
 * part in a picker on a third row. The four input sources report through separate delegates: type
 * change, text change, part picked (after the new parameter is stored) and item changed. Each is
 * reachable through overloaded Add/RemoveItemChanged methods or several public event names.
 * UpdateValues, UpdateWithParameter and SetParameter push values in from code. When a view model
 * is given, its state switches between showing the picker and showing the type selector.
 */
using System;
using wpf = System.Windows.Controls;
using TFlex.Dialogs;

namespace RodConnections {
    public class TextInputPanel {
        private event EventHandler<m.Connections.ChangeEventArgs> valueChanged;
        private event EventHandler<wpf.TextChangedEventArgs> textChanged;
        private event EventHandler<K.ValueChangedArgs> parameterChanged;
        private event EventHandler itemChanged;
        private readonly c.ServiceContainer services;
        private readonly wpf.TextBox textBox;
        private readonly m.TypeSelector typeSelector;
        private readonly j.CatalogPartPicker parameterSelector;
        /// <summary>
        /// Replaced by a pick in the picker, by UpdateWithParameter and by SetParameter.
        /// UpdateValues pushes it into the picker only while it is non-null.
        /// </summary>
        private D.ConnectionValue parameter;
        /// <summary>
        /// When false, parameterSelector stays null. Methods that touch the picker test this flag
        /// first, except SetParameter, which needs a panel built with it set.
        /// </summary>
        private readonly bool showParameter;
        private readonly ParameterDialogs.RodViewModelBase viewModel;
        private readonly Func<a.CatalogItem, bool> filter;
        private GridControl grid;


        /// <summary>
        /// The four Add/Remove pairs share one name, and the handler's delegate type decides which
        /// backing event receives it.
        /// </summary>
        public void AddItemChanged(EventHandler<m.Connections.ChangeEventArgs> handler) {
            valueChanged += handler;
        }

        public void RemoveItemChanged(EventHandler<m.Connections.ChangeEventArgs> handler) {
            valueChanged -= handler;
        }

        public void AddItemChanged(EventHandler<wpf.TextChangedEventArgs> handler) {
            textChanged += handler;
        }

        public void RemoveItemChanged(EventHandler<wpf.TextChangedEventArgs> handler) {
            textChanged -= handler;
        }

        public void AddItemChanged(EventHandler<K.ValueChangedArgs> handler) {
            parameterChanged += handler;
        }

        public void RemoveItemChanged(EventHandler<K.ValueChangedArgs> handler) {
            parameterChanged -= handler;
        }

        public void AddItemChanged(EventHandler handler) {
            itemChanged += handler;
        }

        public void RemoveItemChanged(EventHandler handler) {
            itemChanged -= handler;
        }

        // The panel's events under the names other pages use: a part picked, anything changed.
        public event EventHandler<K.ValueChangedArgs> ValueChanged {
            add { AddItemChanged(value); }
            remove { RemoveItemChanged(value); }
        }

        public event EventHandler ItemChanged {
            add { AddItemChanged(value); }
            remove { RemoveItemChanged(value); }
        }

        /// <summary>A part picked, under ParameterPanel2's name.</summary>
        public event EventHandler<K.ValueChangedArgs> ProfileChanged {
            add { AddItemChanged(value); }
            remove { RemoveItemChanged(value); }
        }

        /// <summary>Anything changed, under ParameterListPage's name (its ItemChanged is the part picked: ValueChanged here).</summary>
        public event EventHandler Changed {
            add { AddItemChanged(value); }
            remove { RemoveItemChanged(value); }
        }

        public TextInputPanel(c.ServiceContainer services, bool showParameter = false, D.ConnectionValue parameter = null, string documentName = null, ParameterDialogs.RodViewModelBase viewModel = null, Func<a.CatalogItem, bool> filter = null) {
            this.services = services;
            this.showParameter = showParameter;
            this.parameter = parameter;
            this.viewModel = viewModel;
            this.filter = filter;
            StaticTextControl staticTextControl = new StaticTextControl();
            staticTextControl.Text = UiStrings.StringResource15;
            wpf.TextBox textBox = new wpf.TextBox();
            textBox.Height = 20.0;
            textBox.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            textBox.MaxLines = 1;
            this.textBox = textBox;
            // The text box is hosted through a NativeControl whose id is a fresh Guid string, so
            // each panel gets a distinct id.
            NativeControl item = new NativeControl(System.Guid.NewGuid().ToString(), new WPFWindow(this.textBox));
            typeSelector = new m.TypeSelector(services);
            // For example, with showParameter true the grid has three rows: name, type and picker.
            int rowCount = showParameter ? 3 : 2;
            SetGrid(new GridControl
            {
                RowCount = rowCount,
                ColumnCount = 2
            });
            // The label column takes a fifth of the width and the editor column the rest.
            GetGrid().WidthRatios[0] = 0.2;
            GetGrid().WidthRatios[1] = 0.8;
            GetGrid().SetControl(0, 0, staticTextControl);
            GetGrid().SetControl(0, 1, item);
            GetGrid().SetControl(1, 0, typeSelector.GetControl());
            // The type selector spans both columns of row 1; the picker does the same on row 2.
            GetGrid().SetColumnSpan(1, 0, 2);
            if (showParameter) {
                // A null documentName falls back to j.DocumentService.M(). The picker receives
                // parameter.a() only when a parameter was passed.
                parameterSelector = new j.CatalogPartPicker(parameter, documentName ?? global::j.DocumentService.M(), parameter != null ? parameter.a() : null, services, filter);
                // Both picker events are wired before the picker is placed in the grid.
                parameterSelector.A(new EventHandler<K.ValueChangedArgs>(OnParameterChanged));
                parameterSelector.A(new EventHandler(OnItemChanged));
                GetGrid().SetControl(2, 0, (BaseControl)parameterSelector.A());
                GetGrid().SetColumnSpan(2, 0, 2);
                if (viewModel != null) {
                    // The view model's events drive the visibility, and the current State is
                    // applied at once so the first display already matches.
                    viewModel.AddCaptionChanged(new EventHandler<UnitSystem>(OnStateChanged));
                    UpdateVisibilityByMode(viewModel.State());
                }
            }
            // Type and text events are wired last, after the panel is fully built.
            SubscribeEvents();
        }


        private void OnStateChanged(object sender, UnitSystem state) {
            UpdateVisibilityByMode(state);
        }

        /// <summary>
        /// Управления панели
        /// </summary>
        public GridControl GetGrid() {
            return grid;
        }

        public GridControl A() => GetGrid();

        /// <summary>The name and type shown, under the name other pages use.</summary>
        public void Update(string text, string value) => UpdateValues(text, value);

        public void SetGrid(GridControl value) {
            grid = value;
        }

        /// <summary>
        /// Задать значение строки имени
        /// </summary>
        public void SetText(string text) {
            textBox.Text = text;
        }

        private void SubscribeEvents() {
            typeSelector.AddChanged(new EventHandler<m.Connections.ChangeEventArgs>(OnValueChanged));
            textBox.TextChanged += OnTextChanged;
        }

        private void OnParameterChanged(object sender, K.ValueChangedArgs e) {
            // The picked value is wrapped in a new AngleRodParameters and stored before handlers
            // are told.
            parameter = new D.AngleRodParameters(e.A(), null, null, App.Strings.StringTable.GetString86());
            parameterChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Обновить текущее состояние управления значениями
        /// </summary>
        public void UpdateValues(string text, string value) {
            // Setting the text can raise TextChanged, so callers also receive text events from
            // programmatic updates.
            SetText(text);
            typeSelector.Show(value);
            // The picker is refreshed only when it exists and a parameter is stored.
            if (showParameter && parameterSelector != null && parameter != null) {
                parameterSelector.A(parameter, value);
            }
        }

        /// <summary>
        /// Обновить текущее состояние управления значениями
        /// </summary>
        public void UpdateWithParameter(string text, string value, D.ConnectionValue newParameter, bool force = false) {
            SetText(text);
            typeSelector.Show(value);
            if (!showParameter || parameterSelector == null) {
                return;
            }
            // A non-null newParameter is only stored here. The picker is refreshed only when
            // newParameter is null and a parameter is already stored.
            if (newParameter != null) {
                parameter = newParameter;
            }
            else if (parameter != null) {
                parameterSelector.A(parameter, value);
            }
        }

        /// <summary>
        /// Обновляет состояние UIS-элемента
        /// </summary>
        public void SetParameter(D.ConnectionValue newParameter, string value) {
            // The picker is called without a null check, so this needs a panel built with
            // showParameter true.
            parameter = newParameter;
            parameterSelector.A(newParameter, value);
        }

        /// <summary>
        /// Реакция на переключение режима
        /// </summary>
        public void UpdateVisibilityByMode(UnitSystem mode) {
            if (showParameter) {
                // Imperial shows the picker and hides the type selector; any other mode does the
                // reverse.
                bool isVisible = mode == UnitSystem.Imperial;
                SetExtraVisible(isVisible);
            }
        }

        /// <summary>
        /// Реакция на переключение направления
        /// </summary>
        public void UpdateVisibilityByKind(AxisDirection direction) {
            if (showParameter) {
                // Vertical shows the picker and hides the type selector; any other direction does
                // the reverse.
                bool isVisible = direction == AxisDirection.Vertical;
                SetExtraVisible(isVisible);
            }
        }

        /// <summary>
        /// Скрывает или отображает состояние UIS-элемента
        /// </summary>
        public void SetExtraVisible(bool isVisible) {
            if (showParameter) {
                (parameterSelector.A() as BaseControl).IsVisible = isVisible;
                typeSelector.GetControl().IsVisible = !isVisible;
            }
        }

        private void OnItemChanged(object sender, EventArgs e) {
            // Unlike the other forwarders, this one passes the panel itself as the sender instead
            // of the original sender.
            itemChanged?.Invoke(this, e);
        }

        private void OnValueChanged(object sender, m.Connections.ChangeEventArgs e) {
            valueChanged?.Invoke(sender, e);
        }

        private void OnTextChanged(object sender, wpf.TextChangedEventArgs e) {
            textChanged?.Invoke(sender, e);
        }
    }
}
