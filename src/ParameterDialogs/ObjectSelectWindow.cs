/*
 * Builds a controls window with a framed object-selection control in a one-cell grid, plus small
 * internal operations to show a single object, clear the list and switch the remove and clear
 * buttons. The constructor builds the controls first and subscribes second, because
 * SubscribeEvents needs _objectSelect to exist. State updates from the control reach callers
 * through SelectionChanged, but only when the update reports removed objects.
 */
using System;
using System.Linq;
using TFlex.Dialogs;
using App.Text.Railings;

namespace ParameterDialogs
{
    /// <summary>
    /// Окно выбора объекта
    /// </summary>
    public class ObjectSelectWindow
    {
        /// <summary>
        /// Окно
        /// </summary>
        private ControlsWindowForm _window;
        /// <summary>
        /// Элемент выбора объекта
        /// </summary>
        private ObjectSelectControl _objectSelect;

        /// <summary>
        /// Окно
        /// </summary>
        public ControlsWindowForm Window
        {
            get { return _window; }
            set { _window = value; }
        }

        /// <summary>
        /// Изменения объектов в окне
        /// </summary>
        public event EventHandler SelectionChanged;
        
        /// <summary>
        /// Конструктор
        /// </summary>
        public ObjectSelectWindow()
        {
            InitializeWindow();
            SubscribeEvents();
        }
        
        /// <summary>
        /// Подписка на события
        /// </summary>
        private void SubscribeEvents()
        {
            _objectSelect.StateUpdated += OnStateUpdated;
        }

        /// <summary>
        /// Обработчик события "Состояние обновлено"
        /// </summary>
        private void OnStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            // A null or empty RemovedObjects list stops here, so an update that only adds objects
            // raises nothing; one removal gives Count 1 and passes through.
            if (e.RemovedObjects == null || e.RemovedObjects.Count <= 0)
            {
                return;
            }
            
            var handler = SelectionChanged;
            if (handler == null) return;
            // The control's update arguments are passed on typed as EventArgs, so subscribers must
            // cast to read RemovedObjects.
            handler(sender, e);
        }

        /// <summary>
        /// Добавление объекта в окно
        /// </summary>
        internal void ShowObject(TFlex.Model.ModelObject modelObject)
        {
            // Assigning SingleObject wraps the model object in a plain-object entry for the
            // control.
            _objectSelect.SingleObject = new ObjectSelectControlPlainObject(modelObject);
        }

        /// <summary>
        /// Состояние кнопок удаления и очистки
        /// </summary>
        internal void SetUserEditingAllowed(bool value)
        {
            if (value)
            {
                _objectSelect.AllowUserRemove = ToolVisibility.Hidden;
                _objectSelect.AllowUserClear = ToolVisibility.Hidden;
            }
            else
            {
                _objectSelect.AllowUserRemove = ToolVisibility.Visible;
                _objectSelect.AllowUserClear = ToolVisibility.Visible;
            }
        }

        /// <summary>
        /// Создание окна
        /// </summary>
        private void InitializeWindow()
        {
            _window = new ControlsWindowForm();
            _window.Caption = Localization.Resources2.GetString785();

            _objectSelect = new ObjectSelectControl(StringTable.GetString314());
            
            // All three user tools start visible; SetUserEditingAllowed later changes only remove
            // and clear.
            _objectSelect.AllowUserAdd = ToolVisibility.Visible;
            _objectSelect.AllowUserRemove = ToolVisibility.Visible;
            _objectSelect.AllowUserClear = ToolVisibility.Visible;
            
            var frame = new FrameControl(StringTable.GetString315());
            // The selection control sits inside a frame with its own header, and the frame fills
            // the grid's single cell.
            frame.Children.Add(_objectSelect);
            frame.HeaderText = Localization.Resources2.GetString471();
            
            var grid = new GridControl(StringTable.GetString316(), 1, 1);
            grid.SetControl(0, 0, frame);
            _window.Controls.Add(grid);
        }

        /// <summary>
        /// Очистка данных в окне
        /// </summary>
        internal void ClearObjects()
        {
            // Clears the control's Objects collection directly instead of going through
            // SingleObject.
            _objectSelect.Objects.Clear();
        }
    }
}
