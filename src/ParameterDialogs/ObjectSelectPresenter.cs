/*
 * Wraps a dimension editor in a one-cell grid inside a controls window and fills the editor from
 * the dimension parameters of a FragmentBuilder's settings. The constructor stores the builder
 * before building the window, so the builder must be set before InitializeWindow reads it. The
 * editor's change, edit, add and remove notifications are raised again as this class's events,
 * with the editor's sender and arguments unchanged. Callers pass an object in with AddObject, read
 * it back with GetSelectedObject, and finish with Commit, which releases the editor's resources.
 */
using System;
using System.Linq;
using a;
using App.Text.Railings;
using TFlex.Dialogs;
using TFlex.Model;

namespace ParameterDialogs
{
    /// <summary>
    /// Окно с редактором размеров
    /// </summary>
    public class ObjectSelectPresenter
    {
        /// <summary>
        /// Окно
        /// </summary>
        private ControlsWindowForm _window;
        /// <summary>
        /// Сетка
        /// </summary>
        private GridControl _grid;
        /// <summary>
        /// Объект для ввода
        /// </summary>
        private DimensionEditor _editor;
        /// <summary>
        /// Построитель
        /// </summary>
        private FragmentBuilder _builder;

        /// <summary>
        /// Окно
        /// </summary>
        public ControlsWindowForm Window
        {
            get { return _window; }
            set { _window = value; }
        }

        /// <summary>
        /// Построитель
        /// </summary>
        public FragmentBuilder Context
        {
            get { return _builder; }
            // Reassigns the editor's context, constraints and dimension from the new builder; this
            // relies on the editor already existing, which the constructor ensures.
            set
            {
                _builder = value;
                _editor.Context = _builder.GetSettings().GetDimensionParameters().GetContext();
                _editor.Constraints = _builder.GetSettings().GetDimensionParameters().GetConstraints();
                _editor.Dimension = _builder.GetSettings().GetDimensionParameters().GetDimension();
                // Set again after the context is reassigned, because the check mode from
                // InitializeWindow was applied to the context the editor held at that time.
                _editor.Context.SetCheckMode(Gui.BendConstants.CheckMode.All);
                // Goes through Editable, so the builder's Reversed flag ends up in the editor's
                // IsReversed.
                Editable = _builder.GetSettings().Reversed;
            }
        }

        /// <summary>
        /// Сетка
        /// </summary>
        public GridControl Grid
        {
            get { return _grid; }
            // Replacing the field does not change the window, whose Controls still hold the grid
            // added in InitializeWindow.
            set { _grid = value; }
        }

        /// <summary>
        /// This property can only be set, and the value goes straight to the editor's IsReversed.
        /// </summary>
        public bool Editable
        {
            set { _editor.IsReversed = value; }
        }

        /// <summary>
        /// This property can only be set, and the value goes to the editor's IsPreview.
        /// </summary>
        public bool Interactive
        {
            set { _editor.IsPreview = value; }
        }

        /// <summary>
        /// Изменения в окне
        /// </summary>
        public event EventHandler ContentChanged;

        public event EventHandler StatusChanged;

        public event EventHandler<ActivationEventArgs> ObjectAdded;

        public event EventHandler<ItemEventArgs> ObjectRemoved;
        
        /// <summary>
        /// Конструктор
        /// </summary>
        public ObjectSelectPresenter(FragmentBuilder railing)
        {
            _builder = railing;
            
            // _builder is assigned first because InitializeWindow reads its settings to build the
            // editor; a null builder fails there with a NullReferenceException.
            InitializeWindow();
        }

        /// <summary>
        /// Создание окна
        /// </summary>
        private void InitializeWindow()
        {
            _window = new ControlsWindowForm();
            _window.Caption = Localization.Resources2.GetString453();
            
            _grid = new GridControl(StringTable.GetString324(), 1, 1);

            _editor = new DimensionEditor(_builder.GetSettings().GetDimensionParameters().GetDimension(), _builder.GetSettings().GetDimensionParameters().GetContext(), _builder.GetSettings().GetDimensionParameters().GetConstraints(), _builder.GetSettings().Offset);
            // Set after construction, on the context the editor holds now.
            _editor.Context.SetCheckMode(Gui.BendConstants.CheckMode.All);
            // Each editor notification goes to a private handler that raises the matching public
            // event.
            _editor.AddChanged(OnContentChanged);
            _editor.AddEdited(OnStatusChanged);
            _editor.AddObjectAdded(OnObjectAdded);
            _editor.AddObjectRemoved(OnObjectRemoved);
            _grid.SetControl(0, 0, _editor.OuterGrid);
            
            _window.Controls.Add(_grid);
        }
        
        /// <summary>
        /// Изменения в окне
        /// </summary>
        private void OnContentChanged(object sender, EventArgs e)
        {
            // Copying to a local keeps the null check and the call on the same delegate if a
            // subscriber detaches in between.
            var handler = ContentChanged;
            if (handler == null) return;
            // The editor stays the sender, so subscribers do not receive this presenter as sender.
            handler(sender, e);
        }
        
        /// <summary>
        /// Добавление объекта в окно
        /// </summary>
        public void AddObject(ModelObject modelObject)
        {
            _editor.SetObject(modelObject);
        }

        /// <summary>
        /// Объект из ввода
        /// </summary>
        public ModelObject GetSelectedObject()
        {
            return _editor.GetObject();
        }

        public void ClearSelection()
        {
            // Clears the selection by refreshing the editor; no presenter state is reset.
            _editor.Refresh();
        }
        
        public void Commit()
        {
            // Releases the editor's resources, while the presenter keeps its reference to the
            // editor.
            _editor.ReleaseResources();
        }

        private void OnStatusChanged(object sender, EventArgs e)
        {
            // The null-conditional call does nothing when there are no subscribers.
            StatusChanged?.Invoke(sender, e);
        }

        private void OnObjectAdded(object sender, ActivationEventArgs e)
        {
            ObjectAdded?.Invoke(sender, e);
        }

        private void OnObjectRemoved(object sender, ItemEventArgs e)
        {
            ObjectRemoved?.Invoke(sender, e);
        }
    }
}
