/*
 * Builds a five-row editor table for rod dimensions and keeps it in two-way sync with a
 * RodDimensionsModel. The constructor first lets CreateElementsTable create the editors, which
 * hand back their ParameterBinding2 inputs through ref arguments. Only then does it call
 * AssignHandler, which subscribes each input so its value is written into one model property.
 * RefreshInputs runs the other way, copying model values into the inputs. The shared
 * _internalEditing flag keeps the two directions apart: while it is set, ValueChanged events from
 * the inputs do not write back into the model.
 */
using BindingEntry = A.Connections.BindingEntry;
using BoxedValue = A.BoxedValue;
using BuildContext = a.BuildContext;
using ControlBuilder = a.ControlBuilder;
using ParameterBinder = A.Connections.ParameterBinder;
using ParameterBinding2 = a.ParameterBinding2;
using System;
using App.Strings;
using RodConnections;
using TFlex.Dialogs;
using TFlex.Model;

namespace ParameterDialogs.Connections
{
    public class ParameterPanel
    {
        private readonly ParameterBinder Presentation;
        /// <summary>
        /// May be null; then no input handlers are attached and RefreshInputs does nothing, so the
        /// editors only change their own Parameter values.
        /// </summary>
        private readonly RodDimensionsModel _dataSource;

        /// <summary>
        /// Set while code rather than the user is changing values; OnInputChanged checks it so that
        /// a value which came from the model is not written back into it.
        /// </summary>
        private bool _internalEditing;

        private ParameterBinding2 _firstInput;
        private ParameterBinding2 _secondInput;
        private ParameterBinding2 _thirdInput;
        private ParameterBinding2 _fourthInput;
        private ParameterBinding2 _fifthInput;
        
        /// <summary>
        /// Each editor row is bound to one of these Parameter objects, all starting at 0.0 until
        /// RefreshInputs or the user sets a value.
        /// </summary>
        private readonly Parameter _widthParameter = new Parameter(0.0);
        private readonly Parameter _heightParameter = new Parameter(0.0);
        private readonly Parameter _depthParameter = new Parameter(0.0);
        private readonly Parameter _offsetParameter = new Parameter(0.0);
        private readonly Parameter _angleParameter = new Parameter(0.0);

        public Parameter WidthParameter => _widthParameter;
        public Parameter HeightParameter => _heightParameter;
        public Parameter DepthParameter => _depthParameter;
        public Parameter OffsetParameter => _offsetParameter;
        public Parameter AngleParameter => _angleParameter;

        public ParameterBinding2 FirstInput => _firstInput;
        public ParameterBinding2 SecondInput => _secondInput;
        public ParameterBinding2 ThirdInput => _thirdInput;
        public ParameterBinding2 FourthInput => _fourthInput;
        public ParameterBinding2 FifthInput => _fifthInput;

        public BaseControl Control { get; private set; }

        public ParameterPanel(ParameterBinder presentation, string elementNameExtension, RodDimensionsModel dataSource)
        {
            Presentation = presentation;
            _dataSource = dataSource;
            
            // Order matters: the input fields are filled only by CreateElementsTable, so wiring
            // handlers before it would find every input null and attach nothing.
            CreateElementsTable(elementNameExtension);
            AssignHandler();
        }

        private void AssignHandler()
        {
            if (_dataSource == null)
                return;
            
            // Input-to-model mapping as coded: first input to Height, second to Depth, third to
            // Width, fourth to Gap, fifth to Margin; RefreshInputs uses the same pairs in the
            // other direction.
            AssignHandler(_firstInput, value => _dataSource.Height = value);
            AssignHandler(_secondInput, value => _dataSource.Depth = value);
            AssignHandler(_thirdInput, value => _dataSource.Width = value);
            AssignHandler(_fourthInput, value => _dataSource.Gap = value);
            AssignHandler(_fifthInput, value => _dataSource.Margin = value);
        }
        
        /// <summary>
        /// A null input gets no handlers and is also skipped by RefreshInputs.
        /// </summary>
        private void AssignHandler(ParameterBinding2 input, Action<double> callback)
        {
            if(input == null)
                return;

            input.EnableMinusButton = false;
            input.ButtonClick += (sender, e) => { };
            // ValueChanged passes the input's current Value to the callback, ValueCommitted passes
            // the value carried in its event args, and EditRequested just starts editing on the
            // same input.
            input.ValueChanged += OnInputChanged;
            input.EditRequested += OnInputRequested;
            input.ValueCommitted += OnValueChanged;
            
            void OnInputChanged(object sender, EventArgs e) 
            {
                // Ignored while RefreshInputs or OnValueChanged is running, so a model-driven
                // update does not loop back into the model.
                if (_internalEditing)
                    return;
                
                callback(input.Value);                
            }

            void OnInputRequested(object sender, EventArgs e)
            {
                input.BeginEdit();
            }

            void OnValueChanged(object sender, ValueChangedEventArgs e)
            {
                // The flag is raised around the callback, so any ValueChanged the input raises
                // while the model updates is not passed to the callback a second time.
                _internalEditing = true;
                callback(e.Value);
                _internalEditing = false;
            }
        }
        
        private void CreateElementsTable(string inputNameExtension)
        {
            // The label and value column layouts come from ParameterBinder, and each entry added
            // below becomes one row of the built control.
            var builder = new ControlBuilder(new BuildContext(), ParameterBinder.GetLabelColumn(), 5, ParameterBinder.GetValueColumn());

            // Each CreateParameterEditor call takes a caption, a localized text, the Parameter it
            // edits and a BoxedValue name made of inputNameExtension plus a fixed suffix, and
            // stores the created input in the matching field through ref.
            builder.AddRows(new BindingEntry[]
            {
                Presentation.CreateParameterEditor(StringTable.GetString111(), LocalizedStrings.GetEndPlateTitle, WidthParameter,
                    new BoxedValue(inputNameExtension + StringTable.GetString496()), ref _firstInput),
                Presentation.CreateParameterEditor(StringTable.GetString66(), LocalizedStrings.GetExecutionTitle, HeightParameter,
                    new BoxedValue(inputNameExtension + StringTable.GetString497()), ref _secondInput),
                Presentation.CreateParameterEditor(StringTable.GetString498(), LocalizedStrings.GetExecutionHint, DepthParameter,
                    new BoxedValue(inputNameExtension + StringTable.GetString499()), ref _thirdInput),
                Presentation.CreateParameterEditor(StringTable.GetString370(), LocalizedStrings.GetStiffenerHint, OffsetParameter,
                    new BoxedValue(inputNameExtension + StringTable.GetString500()), ref _fourthInput),
                Presentation.CreateParameterEditor(StringTable.GetString371(), LocalizedStrings.GetEndPlateHint, AngleParameter,
                    new BoxedValue(inputNameExtension + StringTable.GetString501()), ref _fifthInput)
            });

            // Control is only set here, so it holds the built table from the end of construction
            // onward.
            Control = builder.Build();
        }
        
        public void RefreshInputs()
        {
            if (_dataSource == null)
                return;

            // Any ValueChanged raised by the assignments below is ignored by OnInputChanged while
            // this flag is set, so the model is not rewritten with its own values.
            _internalEditing = true;
            
            if (_firstInput != null)
                _firstInput.Value = _dataSource.Height;

            if (_secondInput != null)
                _secondInput.Value = _dataSource.Depth;

            if (_thirdInput != null)
                _thirdInput.Value = _dataSource.Width;

            if (_fourthInput != null)
                _fourthInput.Value = _dataSource.Gap;

            if (_fifthInput != null)
                _fifthInput.Value = _dataSource.Margin;
            
            _internalEditing = false;
        }
    }
}
