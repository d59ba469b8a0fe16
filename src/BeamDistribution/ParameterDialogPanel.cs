/*
 * Builds a five-row, one-column grid holding a count label, a numeric count input and three
 * toggles, and turns their control events into typed events for outside subscribers. The
 * constructor creates the grid first, and then each initializer places its control in a fixed row
 * and hooks its change handler. A numeric change is passed with the panel's own Parameter to
 * ReadFromControl and then raised as parameterChanged. A toggle change is raised as a plain bool
 * on the matching toggle event. LoadSettings and ShowParameter push values from outside into the
 * controls.
 */
using a;
using i;
using System;
using TFlex.Dialogs;
using TFlex.Model;

namespace BeamDistribution {
    public class ParameterDialogPanel {
        /// <summary>
        /// Backing delegates for the four events; each is null until a handler is added, which is
        /// why every raise uses ?.Invoke.
        /// </summary>
        private EventHandler<bool> firstToggleChecked;
        private EventHandler<bool> thirdToggleChecked;
        private EventHandler<bool> secondToggleChecked;
        private EventHandler<Parameter> parameterChanged;
        /// <summary>
        /// Adds without a lock: it reads the current delegate, combines it with f, and swaps the
        /// result in with CompareExchange only if the field still holds the value it read. If
        /// another thread changed the field meanwhile, the loop retries with the newer delegate, so
        /// a concurrent add or remove is not lost. The other add and remove methods follow the same
        /// loop.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddParameterChanged(EventHandler<Parameter> f) { EventHandler<Parameter> eventHandler = this.parameterChanged; EventHandler<Parameter> eventHandler2; do { eventHandler2 = eventHandler; EventHandler<Parameter> value = (EventHandler<Parameter>)Delegate.Combine(eventHandler2, f); eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<Parameter>>(ref this.parameterChanged, value, eventHandler2); } while (eventHandler != eventHandler2); }
        /// <summary>
        /// Delegate.Remove drops the last matching occurrence of f; removing a handler that was
        /// never added leaves the field unchanged, and removing the only one sets it back to null.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveParameterChanged(EventHandler<Parameter> f) { EventHandler<Parameter> eventHandler = this.parameterChanged; EventHandler<Parameter> eventHandler2; do { eventHandler2 = eventHandler; EventHandler<Parameter> value = (EventHandler<Parameter>)Delegate.Remove(eventHandler2, f); eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<Parameter>>(ref this.parameterChanged, value, eventHandler2); } while (eventHandler != eventHandler2); }
        [System.Runtime.CompilerServices.SpecialName]
        public void AddFirstToggleChecked(EventHandler<bool> f) { EventHandler<bool> eventHandler = this.firstToggleChecked; EventHandler<bool> eventHandler2; do { eventHandler2 = eventHandler; EventHandler<bool> value = (EventHandler<bool>)Delegate.Combine(eventHandler2, f); eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<bool>>(ref this.firstToggleChecked, value, eventHandler2); } while (eventHandler != eventHandler2); }
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveFirstToggleChecked(EventHandler<bool> f) { EventHandler<bool> eventHandler = this.firstToggleChecked; EventHandler<bool> eventHandler2; do { eventHandler2 = eventHandler; EventHandler<bool> value = (EventHandler<bool>)Delegate.Remove(eventHandler2, f); eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<bool>>(ref this.firstToggleChecked, value, eventHandler2); } while (eventHandler != eventHandler2); }
        [System.Runtime.CompilerServices.SpecialName]
        public void AddSecondToggleChecked(EventHandler<bool> f) { EventHandler<bool> eventHandler = this.secondToggleChecked; EventHandler<bool> eventHandler2; do { eventHandler2 = eventHandler; EventHandler<bool> value = (EventHandler<bool>)Delegate.Combine(eventHandler2, f); eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<bool>>(ref this.secondToggleChecked, value, eventHandler2); } while (eventHandler != eventHandler2); }
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveSecondToggleChecked(EventHandler<bool> f) { EventHandler<bool> eventHandler = this.secondToggleChecked; EventHandler<bool> eventHandler2; do { eventHandler2 = eventHandler; EventHandler<bool> value = (EventHandler<bool>)Delegate.Remove(eventHandler2, f); eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<bool>>(ref this.secondToggleChecked, value, eventHandler2); } while (eventHandler != eventHandler2); }
        [System.Runtime.CompilerServices.SpecialName]
        public void AddThirdToggleChecked(EventHandler<bool> f) { EventHandler<bool> eventHandler = this.thirdToggleChecked; EventHandler<bool> eventHandler2; do { eventHandler2 = eventHandler; EventHandler<bool> value = (EventHandler<bool>)Delegate.Combine(eventHandler2, f); eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<bool>>(ref this.thirdToggleChecked, value, eventHandler2); } while (eventHandler != eventHandler2); }
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveThirdToggleChecked(EventHandler<bool> f) { EventHandler<bool> eventHandler = this.thirdToggleChecked; EventHandler<bool> eventHandler2; do { eventHandler2 = eventHandler; EventHandler<bool> value = (EventHandler<bool>)Delegate.Remove(eventHandler2, f); eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<bool>>(ref this.thirdToggleChecked, value, eventHandler2); } while (eventHandler != eventHandler2); }

        /// <summary>
        /// Getters let a host reach the built grid, toggle and parameter; the matching setters are
        /// private, so only this class assigns them.
        /// </summary>
        public GridControl GetOptionGrid() { return this.optionGrid; }
        [System.Runtime.CompilerServices.SpecialName]
        private void SetOptionGrid(GridControl f) { this.optionGrid = f; }
        [System.Runtime.CompilerServices.SpecialName]
        public ToggleControl GetFirstToggle() { return this.firstToggle; }
        [System.Runtime.CompilerServices.SpecialName]
        private void SetFirstToggle(ToggleControl f) { this.firstToggle = f; }
        [System.Runtime.CompilerServices.SpecialName]
        public Parameter GetParameter() { return this.parameter; }
        [System.Runtime.CompilerServices.SpecialName]
        private void SetParameter(Parameter f) { this.parameter = f; }

        /// <summary>
        /// IsChecked is nullable; a null state reads as false, so subscribers always get a plain
        /// bool. The first toggle is read through its getter and the other two through their
        /// fields, with the same result.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool GetFirstToggleValue() { if (this.GetFirstToggle().IsChecked.HasValue) { return this.GetFirstToggle().IsChecked.Value; } return false; }
        [System.Runtime.CompilerServices.SpecialName]
        public bool GetSecondToggleValue() { if (this.secondToggle.IsChecked.HasValue) { return this.secondToggle.IsChecked.Value; } return false; }
        [System.Runtime.CompilerServices.SpecialName]
        public bool GetThirdToggleValue() { if (this.thirdToggle.IsChecked.HasValue) { return this.thirdToggle.IsChecked.Value; } return false; }

        /// <summary>
        /// SetParameter is private and not called, so every parameterChanged raise hands
        /// subscribers this same instance, even after ShowParameter binds a different one.
        /// </summary>
        private Parameter parameter = new Parameter(0);

        /// <summary>
        /// Order matters: the grid must exist before the initializers run, because each one calls
        /// GetOptionGrid().SetControl. Rows end up as 0 label, 1 count input, 2 first toggle, 3
        /// second toggle and 4 third toggle, filling the 5 by 1 grid.
        /// </summary>
        public ParameterDialogPanel() {
            this.SetOptionGrid(new GridControl());
            this.GetOptionGrid().SetDimensions(5, 1);
            this.InitializeCountControls();
            this.InitializeFirstToggle();
            this.InitializeSecondToggle();
            this.InitializeThirdToggle();
        }
        /// <summary>
        /// Starts checked, sits in the last row (4), and forwards its changes through
        /// OnThirdToggleCheckedChanged.
        /// </summary>
        private void InitializeThirdToggle() { this.thirdToggle = new ToggleControl() { Text = LocalizedStrings.GroupParameterName(), CheckState = CheckState.Checked, Type = default(ToggleControlType) }; this.thirdToggle.CheckedChanged += new EventHandler<CheckedChangedEventArgs>(this.OnThirdToggleCheckedChanged); this.GetOptionGrid().SetControl(4, 0, this.thirdToggle); }
        /// <summary>
        /// Starts checked and sits in row 3, between the first and third toggles.
        /// </summary>
        private void InitializeSecondToggle() { this.secondToggle = new ToggleControl() { Text = LocalizedStrings.UseCrystalLatticeParameterName(), CheckState = CheckState.Checked, Type = default(ToggleControlType) }; this.secondToggle.CheckedChanged += new EventHandler<CheckedChangedEventArgs>(this.OnSecondToggleCheckedChanged); this.GetOptionGrid().SetControl(3, 0, this.secondToggle); }
        /// <summary>
        /// Starts unchecked and sits in row 2. Its caption comes from the IsArrangedByElementsParameterName resource.
        /// </summary>
        private void InitializeFirstToggle() { this.SetFirstToggle(new ToggleControl() { Text = LocalizedStrings.IsArrangedByElementsParameterName(), CheckState = CheckState.Unchecked, Type = default(ToggleControlType) }); this.GetFirstToggle().CheckedChanged += new EventHandler<CheckedChangedEventArgs>(this.OnFirstToggleCheckedChanged); this.GetOptionGrid().SetControl(2, 0, this.GetFirstToggle()); }
        /// <summary>
        /// The label goes in row 0 and the input directly below it in row 1, both in the single
        /// column.
        /// </summary>
        private void InitializeCountControls() { this.countLabel = new StaticTextControl() { Text = LocalizedStrings.CountElementName() }; this.countInput = new NumericInputControl(); this.countInput.ValueChanged += new EventHandler<ValueChangedEventArgs>(this.OnCountValueChanged); this.GetOptionGrid().SetControl(0, 0, this.countLabel); this.GetOptionGrid().SetControl(1, 0, this.countInput); }
        /// <summary>
        /// Ignores senders that are not a NumericInputControl. Otherwise it runs ReadFromControl
        /// before raising, so subscribers see the parameter after the read, and the input control
        /// itself is passed on as the sender.
        /// </summary>
        private void OnCountValueChanged(object f, ValueChangedEventArgs g) { NumericInputControl numericInputControl; if ((numericInputControl = (f as NumericInputControl)) != null) { App.Controls.ParameterExtensions.ReadFromControl(this.GetParameter(), numericInputControl); this.parameterChanged?.Invoke(f, this.GetParameter()); } }

        /// <summary>
        /// Binds the input to f but does not store f, so OnCountValueChanged still reports the
        /// panel's own parameter.
        /// </summary>
        public void ShowParameter(Parameter f) { App.Controls.NumericInputExtensions.BindParameter(this.countInput, f); }
        /// <summary>
        /// Reads the count and all three toggle states from saved settings. The rows show the rotation,
        /// contour trace, auto-rotation and inverse direction, as the editor writes them back.
        /// </summary>
        public void LoadSettings(DistributionParameters f) { this.countInput.SetValue(f.Rotation); this.GetFirstToggle().IsChecked = new bool?(f.ContourTrace); this.secondToggle.IsChecked = new bool?(f.IsAutoRotationEnabled); this.thirdToggle.IsChecked = new bool?(f.IsInverse); }

        /// <summary>
        /// Each toggle handler ignores the event args and re-reads its control through the value
        /// getter, so a null state is reported as false.
        /// </summary>
        private void OnThirdToggleCheckedChanged(object f, CheckedChangedEventArgs g) { this.thirdToggleChecked?.Invoke(f, this.GetThirdToggleValue()); }
        private void OnSecondToggleCheckedChanged(object f, CheckedChangedEventArgs g) { this.secondToggleChecked?.Invoke(f, this.GetSecondToggleValue()); }
        private void OnFirstToggleCheckedChanged(object f, CheckedChangedEventArgs g) { this.firstToggleChecked?.Invoke(f, this.GetFirstToggleValue()); }

        /// <summary>
        /// Filled in by the initializers the constructor calls, and null until then.
        /// </summary>
        private NumericInputControl countInput;
        private StaticTextControl countLabel;
        private GridControl optionGrid;
        private ToggleControl firstToggle;
        private ToggleControl secondToggle;
        private ToggleControl thirdToggle;
    }
}
