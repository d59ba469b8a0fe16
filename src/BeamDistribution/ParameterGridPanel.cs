/*
 * Lays out a detail grid of three rows: a two-column row pairing a caption with a model-object
 * list, a caption line, and a captioned numeric selector. Selector changes are passed with the
 * stored Parameter to ReadFromControl and raised as parameterChanged unless isUpdating is set.
 * Changes in the object list are forwarded unchanged as gridChanged. The host can swap the stored
 * Parameter with SetParameterValue, or show a different one with ShowParameterValue without
 * changing which instance is raised.
 */
using A;
using a;
using App.Resources;
using System;
using TFlex.Dialogs;
using TFlex.Model;

namespace BeamDistribution {
    internal class ParameterGridPanel {
        /// <summary>
        /// While true, OnValueChanged still reads the control into the parameter but raises no
        /// parameterChanged event.
        /// </summary>
        private bool isUpdating;
        private CaptionedNumericInput selectorControl;
        private ModelObjectList modelObjectsControl;
        private EventHandler<Parameter> parameterChanged;
        private EventHandler gridChanged;
        private GridControl detailGrid;
        /// <summary>
        /// Lock-free add: it combines c with the current delegate and retries with CompareExchange
        /// until no other thread changed the field between the read and the swap. The remove
        /// methods use the same loop with Delegate.Remove.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddGridChanged(EventHandler c) { EventHandler eventHandler = this.gridChanged; EventHandler eventHandler2; do { eventHandler2 = eventHandler; EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, c); eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.gridChanged, value, eventHandler2); } while (eventHandler != eventHandler2); }
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveGridChanged(EventHandler c) { EventHandler eventHandler = this.gridChanged; EventHandler eventHandler2; do { eventHandler2 = eventHandler; EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, c); eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.gridChanged, value, eventHandler2); } while (eventHandler != eventHandler2); }
        [System.Runtime.CompilerServices.SpecialName]
        public void AddParameterChanged(EventHandler<Parameter> c) { EventHandler<Parameter> eventHandler = this.parameterChanged; EventHandler<Parameter> eventHandler2; do { eventHandler2 = eventHandler; EventHandler<Parameter> value = (EventHandler<Parameter>)Delegate.Combine(eventHandler2, c); eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<Parameter>>(ref this.parameterChanged, value, eventHandler2); } while (eventHandler != eventHandler2); }
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveParameterChanged(EventHandler<Parameter> c) { EventHandler<Parameter> eventHandler = this.parameterChanged; EventHandler<Parameter> eventHandler2; do { eventHandler2 = eventHandler; EventHandler<Parameter> value = (EventHandler<Parameter>)Delegate.Remove(eventHandler2, c); eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<Parameter>>(ref this.parameterChanged, value, eventHandler2); } while (eventHandler != eventHandler2); }

        [System.Runtime.CompilerServices.SpecialName]
        public ModelObjectList GetModelObjectsControl() { return this.modelObjectsControl; }
        [System.Runtime.CompilerServices.SpecialName]
        private void SetModelObjectsControl(ModelObjectList c) { this.modelObjectsControl = c; }
        [System.Runtime.CompilerServices.SpecialName]
        public CaptionedNumericInput GetSelectorControl() { return this.selectorControl; }
        [System.Runtime.CompilerServices.SpecialName]
        private void SetSelectorControl(CaptionedNumericInput c) { this.selectorControl = c; }
        [System.Runtime.CompilerServices.SpecialName]
        public GridControl GetDetailGrid() { return this.detailGrid; }
        [System.Runtime.CompilerServices.SpecialName]
        private void SetDetailGrid(GridControl c) { this.detailGrid = c; }
        [System.Runtime.CompilerServices.SpecialName]
        public Parameter GetParameterValue() { return this.parameterValue; }


        /// <summary>
        /// Starts as Parameter(0). After SetParameterValue replaces it, selector changes are read
        /// into the new instance and raised with it.
        /// </summary>
        private Parameter parameterValue = new Parameter(0);

        /// <summary>
        /// The inner row splits its width 20/80 between the caption and the object list. That inner
        /// grid becomes row 0 of the detail grid, so the detail grid is the only control a host
        /// needs to place.
        /// </summary>
        public ParameterGridPanel() {
            GridControl gridControl = new GridControl();
            gridControl.SetDimensions(1, 2);
            gridControl.WidthRatios[0] = 0.2;
            gridControl.WidthRatios[1] = 0.8;
            StaticTextControl value = new StaticTextControl { Text = LocalizedStrings.ExtrusionFaceBodyName() + ResourceStrings.GetString19() };
            this.SetModelObjectsControl(new ModelObjectList(ResourceStrings.GetString20(), null, true, 0.0));
            this.GetModelObjectsControl().AddChanged(new EventHandler<ModelObjectsChangedArgs>(this.OnModelObjectsChanged));
            gridControl.SetControl(0, 0, value);
            gridControl.SetControl(0, 1, this.GetModelObjectsControl().GetControl());
            this.SetDetailGrid(new GridControl());
            this.GetDetailGrid().SetDimensions(3, 1);
            this.GetDetailGrid().SetControl(0, 0, gridControl);
            StaticTextControl value2 = new StaticTextControl { Text = LocalizedStrings.ExtrusionComponentName() };
            this.GetDetailGrid().SetControl(1, 0, value2);
            this.SetSelectorControl(new CaptionedNumericInput(LocalizedStrings.PathComponentName(), LocalizedStrings.UnnamedGroupingParameterName()));
            this.GetSelectorControl().AddValueChanged(new EventHandler<ValueChangedEventArgs>(this.OnValueChanged));
            this.GetDetailGrid().SetControl(2, 0, this.GetSelectorControl().GetControl());
        }
        
        /// <summary>
        /// Reacts only to a NumericInputControl sender. The read into the parameter happens even
        /// while isUpdating is set; only the notification is held back.
        /// </summary>
        private void OnValueChanged(object c, ValueChangedEventArgs d) { NumericInputControl numericInputControl; if ((numericInputControl = (c as NumericInputControl)) != null) { App.Controls.ParameterExtensions.ReadFromControl(this.GetParameterValue(), numericInputControl); if (!isUpdating) { this.parameterChanged?.Invoke(c, this.GetParameterValue()); } } }
       
        /// <summary>
        /// Shows c in the selector without storing it, so raised events keep using parameterValue.
        /// </summary>
        public void ShowParameterValue(Parameter c) { this.GetSelectorControl().ShowParameter(c); }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetParameterValue(Parameter c) { this.parameterValue = c; }
        /// <summary>
        /// Passes the object list's args straight through as plain EventArgs, so subscribers must
        /// cast to ModelObjectsChangedArgs to read them.
        /// </summary>
        private void OnModelObjectsChanged(object c, ModelObjectsChangedArgs d) { this.gridChanged?.Invoke(c, d); }
    }
}
