/*
 * Abstract base for a dialog tab that edits a RodViewModelBase's title and caption through a
 * TextInputPanel, with a control built by the derived class placed below it. The constructor
 * stores the services, binder, provider and label, then creates the grid and panel. InitializeView
 * recreates both, lets BuildContent fill in the rest, lays the controls out and wires the panel
 * and provider events both ways. It then wraps the grid in a Tab and pulls the current values in
 * through Refresh. A static filter decides which catalog items such a tab accepts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using wpfControls = System.Windows.Controls;
using tflexDialogs = TFlex.Dialogs;

namespace RodConnections {
    public abstract class FileTabBase {
        #region Поля

        protected ParameterDialogs.RodViewModelBase Provider;
        private TFlex.Dialogs.Tab tab;
        protected string label;
        protected TFlex.Dialogs.GridControl grid;
        protected readonly c.ServiceContainer context;
        protected readonly A.Connections.ParameterBinder options;
        /// <summary>
        /// LayoutControls calls A() on this, so BuildContent must assign it. If it stays null,
        /// InitializeView fails with a NullReferenceException.
        /// </summary>
        protected a.ControlBuilder extraControl;
        protected TextInputPanel inputPanel;

        /// <summary>The binder under ParameterPanel2's name (it makes and shows the fields).</summary>
        protected A.Connections.ParameterBinder ControlStateFactory => options;
        /// <summary>
        /// Only Refresh sets this flag. The provider handlers skip Refresh while it is set, so a
        /// provider change raised while Refresh is writing into the panel doesn't start a nested
        /// Refresh.
        /// </summary>
        protected bool isUpdating = false;

        private event EventHandler changed;
        #endregion

        #region Методы


        /// <summary>
        /// Инициализация новых экземпляров состояний элементов УИ
        /// </summary>
        protected abstract void BuildContent();
        #endregion

        #region Вспомогательные методы

        /// <summary>
        /// Вкладка с элементами УИ.
        /// </summary>
        public TFlex.Dialogs.Tab GetActiveTab() {
            return tab;
        }

        private void SetActiveTab(TFlex.Dialogs.Tab value) {
            tab = value;
        }

        public virtual void AddChanged(EventHandler handler) {
            changed += handler;
        }

        public virtual void RemoveChanged(EventHandler handler) {
            changed -= handler;
        }

        /// <summary>The tab's change event under the name other pages use.</summary>
        public virtual event EventHandler Changed {
            add { AddChanged(value); }
            remove { RemoveChanged(value); }
        }
        #endregion

        /// <summary>
        /// Фильтр элементов каталога: принимает поддерживаемые типы,
        /// а также пути вариаций предопределённых профилей этих типов.
        /// </summary>
        /// <param name="item">Элемент каталога</param>
        protected static bool IsSupportedFile(a.CatalogItem item) {
            // A variation-path item is accepted only when its FilePath is one of the paths derived
            // from SupportedTypes. Any other item is judged by its kind alone. For example, a
            // Profile item passes the check below, while a variation-path item with an unlisted
            // path fails, because its kind isn't in SupportedTypes.
            if (item.Description.Type == a.ElementKind.PredefinedProfileVariationPath && SupportedFilePaths.Contains(item.FilePath)) {
                return true;
            }
            return SupportedTypes.Contains(item.Description.Type);
        }

        public FileTabBase(c.ServiceContainer services, A.Connections.ParameterBinder binder, ParameterDialogs.RodViewModelBase provider, string title = null) {
            context = services;
            options = binder;
            Provider = provider;
            // A null title falls back to the localized default.
            label = title ?? UiStrings.StringResource41;
            // The panel exists from construction, but InitializeView replaces both the grid and
            // the panel. Handlers attached to these first instances stay with the discarded ones.
            CreateGrid();
            CreateInputPanel();
        }

        /// <summary>
        /// Инициализация УИ и добавление запрошенных элементов УИ.
        /// </summary>
        public virtual void InitializeView() {
            CreateGrid();
            CreateInputPanel();
            BuildContent();
            LayoutControls();
            // The casts choose which AddItemChanged overload to use: the type selector's change
            // goes to the caption, and the text box's change goes to the title.
            inputPanel.AddItemChanged((EventHandler<m.Connections.ChangeEventArgs>)ApplyPanelValue);
            inputPanel.AddItemChanged((EventHandler<wpfControls.TextChangedEventArgs>)OnTextChanged);
            // Provider changes flow back into the panel through Refresh, unless a Refresh is
            // already running.
            Provider.AddCaptionChanged((EventHandler<string>)OnSourceChanged);
            Provider.AddTitleChanged((EventHandler<string>)OnSourceSelected);
            // The tab is created only after the grid has been filled, so it wraps the laid-out
            // content.
            SetActiveTab(new tflexDialogs.Tab
            {
                Control = grid
            });
            GetActiveTab().Control.Label = label;
            // Fills the new panel with the provider's current title and caption.
            Refresh();
        }

        /// <summary>
        /// Обработчик события изменения подписи
        /// </summary>
        protected virtual void OnSourceChanged(object sender, string e) {
            if (!isUpdating) {
                Refresh();
            }
        }

        /// <summary>
        /// Обработчик события изменения имени
        /// </summary>
        protected virtual void OnSourceSelected(object sender, string e) {
            if (!isUpdating) {
                Refresh();
            }
        }

        /// <summary>
        /// Обновление УИ по текущим значениям
        /// </summary>
        public virtual void Refresh() {
            if (!isUpdating) {
                isUpdating = true;
                // Title() goes to the text box and Caption() to the type selector. Setting the
                // text box text can raise TextChanged, and the flag set above keeps the resulting
                // provider events from calling Refresh again.
                inputPanel.UpdateValues(Provider.Title(), Provider.Caption());
                isUpdating = false;
            }
        }

        /// <summary>
        /// Обработчик изменения значения в панели ввода
        /// </summary>
        protected virtual void ApplyPanelValue(object sender, m.Connections.ChangeEventArgs e) {
            // e.A() carries the value picked in the type selector, written back as the provider's
            // caption.
            Provider.Caption(e.A());
        }

        protected void OnTextChanged(object sender, wpfControls.TextChangedEventArgs e) {
            // Only a TextBox sender is handled; any other sender is ignored.
            if (sender is wpfControls.TextBox textBox) {
                Provider.Title(textBox.Text);
            }
        }

        /// <summary>
        /// Подготавливает только Grid-элементы для УИ
        /// </summary>
        private void CreateGrid() {
            // Row 0 holds the input panel and row 1 the derived class's extra control.
            grid = new tflexDialogs.GridControl {
                RowCount = 2,
                ColumnCount = 1
            };
        }

        /// <summary>
        /// Добавляет в Grid необходимые для УИ элементы
        /// </summary>
        protected virtual void LayoutControls() {
            grid.SetControl(0, 0, inputPanel.GetGrid());
            grid.SetControl(1, 0, extraControl.A());
        }

        /// <summary>
        /// Создаёт панель ввода
        /// </summary>
        protected virtual void CreateInputPanel() {
            inputPanel = new TextInputPanel(context);
        }

        protected static readonly HashSet<a.ElementKind> SupportedTypes = new HashSet<a.ElementKind> {
            a.ElementKind.Profile,
            a.ElementKind.CustomTableProfile,
            a.ElementKind.Section,
            a.ElementKind.Fitting,
            a.ElementKind.FittingRule,
            a.ElementKind.RCManagers
        };
        /// <summary>
        /// This initializer reads SupportedTypes, so it must stay declared after it. Static fields
        /// initialize in textual order, and swapping them would leave the set null here.
        /// </summary>
        protected static readonly List<string> SupportedFilePaths = (from t in SupportedTypes
                                                    select global::a.ProfileVariationPaths.GetPath(t)
                                                   ).ToList();
    }
}
