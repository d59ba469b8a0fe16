/*
 * Builds a two-frame dialog panel for placing beams along a path. The upper frame holds an
 * insertion-mode panel and an input-set value channel, and the lower frame wraps a ParameterPanel
 * that edits the offset parameter and binds model elements. Events from the child panels are
 * re-raised through this class's own add and remove methods, so callers subscribe here rather than
 * on the children. Both the value channel and the parameter panel write into the shared
 * PayloadState. RefreshParameters reads it back into the controls with isUpdating set, so the
 * reload is not echoed to subscribers.
 */
using System;
using System.Collections.Generic;
using TFlex.Model;
using A;
using D;
using N;
using a;
using m;
using WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.InsertionMode;

namespace BeamOnPathFavorites
{
    internal class ElementsPanel
    {
        private readonly PayloadState state;
        /// <summary>
        /// True only while RefreshParameters reloads controls from state. The handlers still update
        /// state, but they skip raising their outward events while it is set.
        /// </summary>
        private bool isUpdating;

        private TFlex.Dialogs.GridControl mainGrid;
        internal TFlex.Dialogs.GridControl MainGrid() => mainGrid;
        private void SetMainGrid(TFlex.Dialogs.GridControl grid) => mainGrid = grid;

        private TFlex.Dialogs.FrameControl inputSetsFrame;
        private TFlex.Dialogs.FrameControl parametersFrame;
        private ParameterPanel parameterPanel;

        private readonly TFlex.Dialogs.FrameControl settingsFrame;
        private ValueChannel valueChannel;
        private BeamsOnPathInsertPanel insertPanel;

        private void CreateInputSetsGroup()
        {
            var controls = new TFlex.Dialogs.BaseControl[]
            {
                insertPanel.GetLayoutGrid(),
                valueChannel.GetControl(),
            };
            // The frame is built from controls created by CreateInsertPanel and
            // CreateValueChannel, so both must run first. The frame fills row 0 of the main grid.
            inputSetsFrame = App.BeamSpacing.DialogFrames.CreateFrameWithControls(StringResources.ResourceText08(), controls);

            this.MainGrid().SetControl(0, 0, inputSetsFrame);
        }

        private void CreateValueChannel()
        {
            valueChannel = new ValueChannel();
            // The channel starts from the input set in the settings defaults, not from the current
            // state value; RefreshParameters later loads the state value into it.
            valueChannel.SetValue(state.Settings().Defaults().InputSet());
            valueChannel.AddValueChanged(new EventHandler<ValidationArgs>(OnValueValidated));
        }

        private void OnValueValidated(object sender, ValidationArgs e)
        {
            // State is updated before the isUpdating check, so the input set is stored even during
            // a refresh; only the forwarding to subscribers is suppressed.
            state.SetInputSet(e.Value());
            if (isUpdating)
            {
                return;
            }
            valueValidated?.Invoke(sender, e);
        }

        private void CreateInsertPanel()
        {
            insertPanel = new BeamsOnPathInsertPanel();
            // The two subscriptions use different AddInsertModeChanged overloads, chosen by
            // argument type, and they feed selectionChanged and insertObjectChanged respectively.
            insertPanel.AddInsertModeChanged(new EventHandler<SelectionChangedArgs>(OnInsertSelectionChanged));
            insertPanel.AddInsertModeChanged(new EventHandler<ObjectChangedArgs>(OnInsertObjectChanged));
        }

        private void CreateParametersFrame()
        {
            parametersFrame = App.BeamSpacing.DialogFrames.CreateFrameWithControls(StringResources.ResourceText05(), new TFlex.Dialogs.BaseControl[] { parameterPanel.MainGrid() });
            this.MainGrid().SetControl(1, 0, parametersFrame);
        }

        private void CreateParameterPanel()
        {
            parameterPanel = new ParameterPanel(state);
            // Each overload registers a different child event: parameter changes, element updates
            // from the binding, and object changes. The object changes are re-raised here as
            // objectModified.
            parameterPanel.AddElementUpdated(new EventHandler<ParameterChangedArgs>(this.OnParameterChanged));
            parameterPanel.AddElementUpdated(new EventHandler<ElementUpdatedArgs>(this.OnElementUpdated));
            parameterPanel.AddElementUpdated(new EventHandler<ObjectChangedArgs>(this.OnParameterObjectChanged));
        }

        private void OnParameterChanged(object sender, ParameterChangedArgs e)
        {
            // Only changes whose sender is a numeric input are handled; any other sender is
            // ignored and nothing is forwarded. The control's value is written into the offset
            // parameter in state, and the event is passed on unless a refresh is in progress.
            if (sender is TFlex.Dialogs.NumericInputControl numericInputControl)
            {
                ValueBinder.Apply(state.OffsetParameter(), numericInputControl);
                if (isUpdating)
                {
                    return;
                }
                parameterChanged?.Invoke(sender, e);
            }
        }

        private void CreateMainGrid()
        {
            SetMainGrid(new TFlex.Dialogs.GridControl());

            // The grid has three rows and one column; the input-sets frame goes into row 0 and the
            // parameters frame into row 1.
            this.MainGrid().SetDimensions(3, 1);
        }

        /// <summary>
        /// SelectedElements returns the insert panel's insert-mode objects, and ElementList returns
        /// its path-mode objects.
        /// </summary>
        public IEnumerable<ModelObject> SelectedElements() => insertPanel.GetInsertModeObjects();
        public IEnumerable<ModelObject> ElementList() => insertPanel.GetPathModeObjects();

        internal ElementsPanel(PayloadState state)
        {
            this.state = state;

            CreateMainGrid(); // Установить размеры сетки элементов управления.

            // Order matters here. The grid must exist before any frame is placed, and each frame
            // reads controls of child panels created just before it, so reordering these calls
            // would dereference null fields.
            CreateInsertPanel();
            CreateValueChannel();
            CreateInputSetsGroup();

            CreateParameterPanel();
            CreateParametersFrame();
        }

        public void RefreshParameters()
        {
            // The flag stays set for both reloads, so handlers fired by SetValue or RefreshValue
            // update state without raising outward events. ParameterPanel keeps its own flag for
            // the same purpose.
            isUpdating = true;

            valueChannel.SetValue(state.InputSet());
            parameterPanel.RefreshValue();

            isUpdating = false;
        }

        #region События

        private event EventHandler<ObjectChangedArgs> insertObjectChanged;
        /// <summary>
        /// Insert-panel object changes are exposed under AddElementUpdated(ObjectChangedArgs),
        /// while object changes from the parameter panel use AddObjectModified below. The
        /// AddElementUpdated overloads are told apart only by argument type.
        /// </summary>
        public void AddElementUpdated(EventHandler<ObjectChangedArgs> handler) => insertObjectChanged += handler;
        public void RemoveElementUpdated(EventHandler<ObjectChangedArgs> handler) => insertObjectChanged -= handler;

        private event EventHandler<ParameterChangedArgs> parameterChanged;
        public void AddElementUpdated(EventHandler<ParameterChangedArgs> handler) => parameterChanged += handler;
        public void RemoveElementUpdated(EventHandler<ParameterChangedArgs> handler) => parameterChanged -= handler;

        private event EventHandler<ObjectChangedArgs> objectModified;
        public void AddObjectModified(EventHandler<ObjectChangedArgs> handler) => objectModified += handler;
        public void RemoveObjectModified(EventHandler<ObjectChangedArgs> handler) => objectModified -= handler;

        private event EventHandler<ElementUpdatedArgs> elementUpdated;
        public void AddElementUpdated(EventHandler<ElementUpdatedArgs> handler) => elementUpdated += handler;
        public void RemoveElementUpdated(EventHandler<ElementUpdatedArgs> handler) => elementUpdated -= handler;

        /// <summary>
        /// Raised from OnValueValidated with the channel's original sender and arguments.
        /// </summary>
        private event EventHandler<ValidationArgs> valueValidated;
        public void AddElementUpdated(EventHandler<ValidationArgs> handler) => valueValidated += handler;
        public void RemoveElementUpdated(EventHandler<ValidationArgs> handler) => valueValidated -= handler;

        private event EventHandler<SelectionChangedArgs> selectionChanged;
        public void AddElementUpdated(EventHandler<SelectionChangedArgs> handler) => selectionChanged += handler;
        public void RemoveElementUpdated(EventHandler<SelectionChangedArgs> handler) => selectionChanged -= handler;

        private void OnInsertSelectionChanged(object sender, SelectionChangedArgs e)
        {
            // Forwards the insert panel's event unchanged, keeping the original sender.
            selectionChanged?.Invoke(sender, e);
        }

        private void OnInsertObjectChanged(object sender, ObjectChangedArgs e)
        {
            insertObjectChanged?.Invoke(sender, e);
        }

        private void OnElementUpdated(object sender, ElementUpdatedArgs e)
        {
            elementUpdated?.Invoke(sender, e);
        }

        private void OnParameterObjectChanged(object sender, ObjectChangedArgs e)
        {
            // Object changes coming from the parameter panel's element binding end up here.
            objectModified?.Invoke(sender, e);
        }

        #endregion

        #region Методы

        public void BindElement(ModelObject element)
        {
            // The parameter panel also copies the binding's full element list into state after
            // binding.
            parameterPanel.BindElement(element);
        }

        public void BindParameter(Parameter parameter)
        {
            parameterPanel.ApplyParameter(parameter);
        }

        public void UnbindElement(ModelObject element)
        {
            parameterPanel.UnbindElement(element);
        }

        public void AddSelectedElement(ModelObject element)
        {
            // Adds the element to the insert panel's insert-mode objects.
            insertPanel.AddInsertModeObject(element);
        }

        public void RemoveSelectedElement(ModelObject element)
        {
            // Passes the element to the insert panel's AddPathModeObject.
            insertPanel.AddPathModeObject(element);
        }

        public void SetSelectedElement(ModelObject element)
        {
            // Passes the element to the insert panel's RemoveInsertModeObject.
            insertPanel.RemoveInsertModeObject(element);
        }

        public void ClearSelectedElement(ModelObject element)
        {
            // Passes the element to the insert panel's RemovePathModeObject.
            insertPanel.RemovePathModeObject(element);
        }

        public void ClearSelection()
        {
            // Empties only the path-mode objects; the insert-mode objects are left as they are.
            insertPanel.ClearPathModeObjects();
        }

        public void ApplySelectionFilter(FilterCriteria criteria)
        {
            // The criteria go to the insert panel's SetSelectedMode.
            insertPanel.SetSelectedMode(criteria);
        }

        public void DisableParameters()
        {
            // This and EnableParameters toggle only the parameter panel's element-binding control,
            // not its numeric input.
            parameterPanel.DisableValue();
        }

        public void EnableParameters()
        {
            parameterPanel.EnableValue();
        }

        #endregion
    }
}
