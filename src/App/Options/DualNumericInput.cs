/*
 * Builds a framed pair of labelled numeric inputs with unit symbols. The left input reports edits
 * through the callback given to the constructor, while the right input has no change handler and
 * can be created disabled. ShowLeft and ShowRight bind model parameters into the inputs, and
 * ReadLeft writes the left input back into a parameter; the right value has no read-back method in
 * this class.
 */
namespace App.Options
{
    internal sealed class DualNumericInput
    {
        #region Fields

        /// <summary>
        /// Контрол основного параметра.
        /// </summary>
        private readonly TFlex.Dialogs.NumericInputControl _leftInput;

        /// <summary>
        /// Контрол блокируемого параметра.
        /// </summary>
        private readonly TFlex.Dialogs.NumericInputControl _rightInput;

        /// <summary>
        /// Событие, вызываемое при изменении значения <see cref="_leftInput"/>.
        /// </summary>
        private readonly System.EventHandler<TFlex.Dialogs.ValueChangedEventArgs> _valueChanged;

        /// <summary>
        /// Контрол.
        /// </summary>
        private readonly TFlex.Dialogs.FrameControl _frame;

        #endregion

        #region Constructors

        public DualNumericInput(string leftLabel, string rightLabel, bool isRightLocked, System.EventHandler<TFlex.Dialogs.ValueChangedEventArgs> valueChanged)
        {
            // Stored before the inputs are created, so the left input's handler can forward from
            // its first change; a null callback is tolerated because forwarding uses a
            // null-conditional call.
            _valueChanged = valueChanged;
            _leftInput = DialogTabBase.CreateNumericInput(true, OnValueChanged);
            // A null handler, so edits to the right input raise nothing from this class.
            _rightInput = DialogTabBase.CreateNumericInput(true, null);
            // When isRightLocked is true, the right input is disabled; this class never changes
            // that afterwards, though GetRightInput exposes the control.
            _rightInput.IsEnabled = !isRightLocked;
            // Each row gets its label, two resource strings, its input and the same unit symbol.
            TFlex.Dialogs.GridControl firstRow = DialogTabBase.CreateLabeledRowWithUnit(leftLabel, global::E.Resources2.QY(), global::E.Resources2.gA(), _leftInput, DialogTabBase.UnitSymbol());
            TFlex.Dialogs.GridControl secondRow = DialogTabBase.CreateLabeledRowWithUnit(rightLabel, global::E.Resources2.Qy(), global::E.Resources2.QV(), _rightInput, DialogTabBase.UnitSymbol());
            // The frame holds one column with the left row above the right row.
            _frame = DialogTabBase.CreateFrame(global::E.Resources2.FB(), DialogTabBase.CreateColumn(new[] { firstRow, secondRow }));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Контрол.
        /// </summary>
        public TFlex.Dialogs.FrameControl GetRootFrame() => 
            _frame;
        
        /// <summary>
        /// Контрол параметра 1.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl GetLeftInput() =>
            _leftInput;

        /// <summary>
        /// Контрол параметра 2.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl GetRightInput() =>
            _rightInput;

        #endregion

        #region Methods

        /// <summary>
        /// Устанавливает значение.
        /// </summary>
        public void ShowLeft(TFlex.Model.Parameter parameter) =>
            H.NumericInputBinding.Bind(_leftInput, parameter);

        /// <summary>
        /// Устанавливает значение.
        /// </summary>
        public void ShowRight(TFlex.Model.Parameter parameter) =>
            H.NumericInputBinding.Bind(_rightInput, parameter);

        /// <summary>
        /// Считывает значение левого контрола в параметр.
        /// </summary>
        public void ReadLeft(TFlex.Model.Parameter parameter) =>
            a.ValueHelper.A(parameter, _leftInput);

        #endregion

        #region Private methods

        /// <summary>
        /// Оповещает о изменении значения.
        /// </summary>
        private void OnValueChanged(object sender, TFlex.Dialogs.ValueChangedEventArgs e) =>
            _valueChanged?.Invoke(sender, e);

        #endregion
    }
}
