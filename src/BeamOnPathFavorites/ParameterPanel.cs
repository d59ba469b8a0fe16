/*
 * Lays out a five-row, one-column panel that edits an offset value with a numeric input and binds
 * a list of model elements, keeping both in the shared PayloadState. Edits to the numeric input
 * are written into the state's offset parameter and then announced with a ParameterChangedArgs
 * that carries that parameter. Element updates and object changes from the binding are re-raised
 * unchanged. Binding or unbinding an element copies the binding's whole element list into state.
 * RefreshValue reloads the input from state under the isUpdating flag, so the reload is not
 * announced.
 */
using System;
using TFlex.Dialogs;
using TFlex.Model;
using A;
using a;
using an;
using m;

namespace BeamOnPathFavorites
{
    internal class ParameterPanel
    {
        private readonly PayloadState state;
        /// <summary>
        /// Set only inside RefreshValue. While it is true, OnValueChanged still copies the input
        /// into state but raises no parameterChanged.
        /// </summary>
        private bool isUpdating;

        private TFlex.Dialogs.StaticTextControl valueLabel;
        private TFlex.Dialogs.NumericInputControl valueInput;
        private TFlex.Dialogs.StaticTextControl elementsLabel;
        private ElementBinding elementBinding;
        private TFlex.Dialogs.StaticTextControl hintLabel;
        private TFlex.Dialogs.GridControl mainGrid;

        private TFlex.Dialogs.StaticTextControl ValueLabel() => valueLabel;
        private void SetValueLabel(TFlex.Dialogs.StaticTextControl control) => valueLabel = control;
        private TFlex.Dialogs.NumericInputControl ValueInput() => valueInput;
        private void SetValueInput(TFlex.Dialogs.NumericInputControl control) => valueInput = control;
        private TFlex.Dialogs.StaticTextControl ElementsLabel() => elementsLabel;
        private void SetElementsLabel(TFlex.Dialogs.StaticTextControl control) => elementsLabel = control;
        private ElementBinding Binding() => elementBinding;
        private void SetBinding(ElementBinding binding) => elementBinding = binding;
        private TFlex.Dialogs.StaticTextControl HintLabel() => hintLabel;
        private void SetHintLabel(TFlex.Dialogs.StaticTextControl control) => hintLabel = control;
        internal TFlex.Dialogs.GridControl MainGrid() => mainGrid;
        private void SetMainGrid(TFlex.Dialogs.GridControl grid) => mainGrid = grid;

        private void CreateHint()
        {
            SetHintLabel(new TFlex.Dialogs.StaticTextControl { Text = StringResources.ResourceText06() });

            // Row 4, the last row of the grid, holds the hint text.
            this.MainGrid().SetControl(4, 0, HintLabel());
        }

        private void CreateElementBinding()
        {
            SetElementsLabel(new TFlex.Dialogs.StaticTextControl { Text = StringResources.ResourceText13() + ApplicationSession.LabelSuffix() });
            // The binding's events are subscribed before its control is placed into the grid.
            SetBinding(new ElementBinding(ApplicationSession.ElementFilter(), null, true, 0.0));
            ((IBoundElement<ModelObject>)Binding()).AddElementUpdated(new EventHandler<ElementUpdatedArgs>(this.OnElementUpdated));
            ((IBoundElement<ModelObject>)Binding()).AddElementUpdated(new EventHandler<ObjectChangedArgs>(this.OnObjectChanged));

            this.MainGrid().SetControl(2, 0, ElementsLabel());
            // Rows 2 and 3 hold the elements label and the binding control.
            this.MainGrid().SetControl(3, 0, ((IBoundElement<ModelObject>)Binding()).GetControl());
        }

        private void CreateValueInput()
        {
            SetValueLabel(new TFlex.Dialogs.StaticTextControl { Text = StringResources.ResourceText03() + ApplicationSession.LabelSuffix() });
            SetValueInput(new TFlex.Dialogs.NumericInputControl { AllowVariable = true });
            // This handler is subscribed before the constructor's first ApplyParameter. Outward
            // handlers can only be added after construction, so nothing raised while the starting
            // value loads reaches a subscriber.
            ValueInput().ValueChanged += new EventHandler<ValueChangedEventArgs>(OnValueChanged);

            this.MainGrid().SetControl(0, 0, ValueLabel());
            // The value label and input take rows 0 and 1.
            this.MainGrid().SetControl(1, 0, ValueInput());
        }

        private void CreateMainGrid()
        {
            SetMainGrid(new TFlex.Dialogs.GridControl());

            // The rows are: 0 value label, 1 value input, 2 elements label, 3 binding control, 4
            // hint.
            this.MainGrid().SetDimensions(5, 1);
        }

        internal ParameterPanel(PayloadState state)
        {
            this.state = state;

            CreateMainGrid(); // Установить размеры сетки элементов управления.

            CreateValueInput();

            // This call must follow CreateValueInput, because ApplyParameter writes into
            // ValueInput(); it loads the current offset parameter into the input.
            ApplyParameter(state.OffsetParameter());

            CreateElementBinding();
            CreateHint();
        }

        /// <summary>
        /// Обновить панель (значение берётся из состояния).
        /// </summary>
        public void RefreshValue()
        {
            isUpdating = true;

            // This is the same load as in the constructor, but wrapped in the flag so a resulting
            // ValueChanged only updates state.
            ApplyParameter(state.OffsetParameter());

            isUpdating = false;
        }

        #region События

        private event EventHandler<ParameterChangedArgs> parameterChanged;
        public void AddElementUpdated(EventHandler<ParameterChangedArgs> handler) => parameterChanged += handler;
        public void RemoveElementUpdated(EventHandler<ParameterChangedArgs> handler) => parameterChanged -= handler;

        private event EventHandler<ObjectChangedArgs> objectChanged;
        public void AddElementUpdated(EventHandler<ObjectChangedArgs> handler) => objectChanged += handler;
        public void RemoveElementUpdated(EventHandler<ObjectChangedArgs> handler) => objectChanged -= handler;

        private event EventHandler<ElementUpdatedArgs> elementUpdated;
        public void AddElementUpdated(EventHandler<ElementUpdatedArgs> handler) => elementUpdated += handler;
        public void RemoveElementUpdated(EventHandler<ElementUpdatedArgs> handler) => elementUpdated -= handler;

        private void OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (sender is TFlex.Dialogs.NumericInputControl numericInputControl)
            {
                // The control's value is written back into state's offset parameter before the
                // isUpdating check, so state follows the control even during a refresh.
                ValueBinder.Apply(state.OffsetParameter(), numericInputControl);
                if (isUpdating)
                {
                    return;
                }
                // A new args object is built around state's offset parameter. Subscribers
                // therefore receive the parameter held by state after the value was written into
                // it.
                parameterChanged?.Invoke(sender, new ParameterChangedArgs(state.OffsetParameter()));
            }
        }

        private void OnElementUpdated(object sender, ElementUpdatedArgs e)
        {
            elementUpdated?.Invoke(sender, e);
        }

        private void OnObjectChanged(object sender, ObjectChangedArgs e)
        {
            objectChanged?.Invoke(sender, e);
        }

        #endregion

        #region Методы

        public void ApplyParameter(TFlex.Model.Parameter p)
        {
            // This copies from the parameter into the input control, while OnValueChanged copies
            // in the other direction through ValueBinder.
            ParameterBinder.Apply(ValueInput(), p);
        }

        public void BindElement(TFlex.Model.ModelObject element)
        {
            ((IBoundElement<ModelObject>)Binding()).BindElement(element);

            // After each bind the state gets the binding's complete element list, not just the new
            // element. UnbindElement does the same after each unbind.
            state.SetElements(((IBoundElement<ModelObject>)Binding()).GetElements());
        }

        public void UnbindElement(TFlex.Model.ModelObject element)
        {
            ((IBoundElement<ModelObject>)Binding()).UnbindElement(element);

            // After removal, state's element list is replaced with the binding's remaining
            // elements.
            state.SetElements(((IBoundElement<ModelObject>)Binding()).GetElements());
        }

        /// <summary>
        /// Only the element-binding control is disabled; the numeric value input keeps its enabled
        /// state.
        /// </summary>
        public void DisableValue()
        {
            ((IBoundElement<ModelObject>)Binding()).GetControl().IsEnabled = false;
        }

        /// <summary>
        /// This re-enables only the element-binding control that DisableValue turned off.
        /// </summary>
        public void EnableValue()
        {
            ((IBoundElement<ModelObject>)Binding()).GetControl().IsEnabled = true;
        }

        #endregion
    }
}
