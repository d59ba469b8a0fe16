namespace WELBETOR.RalreRio.Plugins.Documentation.Ui.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows;
    using g;
    using App.Reports;
    using Strings;
    using StringTable = App.Reports.Strings.StringTable;

    /// <summary>
    /// View model for the cut stock optimization parameter window.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CutStockOptimizationParameterViewModel : DependencyObject
    {
        private readonly CutParameterParser _model;

        private readonly Func<IReadOnlyList<Blank>> _getBlanks;

        /// <summary>
        /// Initializes a new instance of the <see cref="CutStockOptimizationParameterViewModel"/> class.
        /// </summary>
        /// <param name="source">Source parameter object.</param>
        public CutStockOptimizationParameterViewModel(CutParameters source)
            : this(source, () => Array.Empty<Blank>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CutStockOptimizationParameterViewModel"/> class.
        /// </summary>
        /// <param name="source">Source parameter object.</param>
        /// <param name="getBlanks">Delegate returning current manager blanks.</param>
        public CutStockOptimizationParameterViewModel(
            CutParameters source,
            Func<IReadOnlyList<Blank>> getBlanks)
            : this(source, getBlanks, new CutParameterParser())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CutStockOptimizationParameterViewModel"/> class.
        /// </summary>
        /// <param name="source">Source parameter object.</param>
        /// <param name="getBlanks">Delegate returning current manager blanks.</param>
        /// <param name="model">Parser for the parameter input.</param>
        public CutStockOptimizationParameterViewModel(
            CutParameters source,
            Func<IReadOnlyList<Blank>> getBlanks,
            CutParameterParser model)
        {
            // Only source is checked here. The getBlanks and model checks happen in the field
            // initialisers below, after this line.
            if (source == null)
            {
                throw new ArgumentNullException(StringTable.GetText126());
            }

            // _model must be assigned before any text property is set. Each of those setters
            // raises OnFieldChanged, which calls RefreshValidity, and that uses _model.
            _model = model ?? throw new ArgumentNullException(StringTable.GetText127());
            _getBlanks = getBlanks ?? throw new ArgumentNullException(StringTable.GetText128());

            this.CsParams = source;

            // Each setter below runs RefreshValidity while later fields may still be null, so some
            // validity flags are briefly false during construction.
            this.DecimalPlacesLenText = _model.FormatDecimalPlaces(source.DecimalPlacesLen);
            this.DecimalPlacesAnglesText = _model.FormatAngle(source.DecimalPlacesAngles);
            this.StartOffsetText = _model.FormatLength(source.StartOffset);
            this.MinClampLenText = _model.FormatLength(source.MinClampLen);
            this.BladeThicknessText = _model.FormatLength(source.BladeThickness);
            this.DistBetweenCutsText = _model.FormatLength(source.DistBetweenCuts);
            // This is the last text field set. Once it is set, every text field holds its source
            // value.
            this.MaxAmountCutsText = _model.FormatInteger(source.MaxAmountOfCutsInPath);
            // IsCutPositionLeft is a plain bool with no change callback. It never affects the
            // validity flags.
            this.IsCutPositionLeft = source.IsCutPositionLeft;
            // The template always starts at ZeroDegrees, whatever the source holds.
            this.SelectedTemplate = CutPatternTemplateFile.ZeroDegrees;

            // A dependency property raises its change callback only when the value actually
            // changes. If a formatter returns null, matching the null default, no callback fires.
            // This call makes the flags consistent either way.
            this.RefreshValidity();
        }

        /// <summary>
        /// Gets the edited parameter object.
        /// </summary>
        public CutParameters CsParams { get; private set; }

        #region Dependency Properties

        /// <summary>Selected cut pattern template.</summary>
        public static readonly DependencyProperty SelectedTemplateProperty = DependencyProperty.Register(
            StringTable.GetText129(),
            typeof(CutPatternTemplateFile),
            typeof(CutStockOptimizationParameterViewModel),
            new PropertyMetadata(CutPatternTemplateFile.ZeroDegrees));

        /// <summary>Decimal places for lengths, formatted as text.</summary>
        public static readonly DependencyProperty DecimalPlacesLenTextProperty = DependencyProperty.Register(
            StringTable.GetText130(),
            typeof(string),
            typeof(CutStockOptimizationParameterViewModel),
            new PropertyMetadata(null, OnFieldChanged));

        /// <summary>Decimal places for angles, formatted as text.</summary>
        public static readonly DependencyProperty DecimalPlacesAnglesTextProperty = DependencyProperty.Register(
            StringTable.GetText131(),
            typeof(string),
            typeof(CutStockOptimizationParameterViewModel),
            new PropertyMetadata(null, OnFieldChanged));

        /// <summary>Start offset, formatted as text.</summary>
        public static readonly DependencyProperty StartOffsetTextProperty = DependencyProperty.Register(
            StringTable.GetText132(),
            typeof(string),
            typeof(CutStockOptimizationParameterViewModel),
            new PropertyMetadata(null, OnFieldChanged));

        /// <summary>Minimum clamp length, formatted as text.</summary>
        public static readonly DependencyProperty MinClampLenTextProperty = DependencyProperty.Register(
            StringTable.GetText133(),
            typeof(string),
            typeof(CutStockOptimizationParameterViewModel),
            new PropertyMetadata(null, OnFieldChanged));

        /// <summary>Blade thickness, formatted as text.</summary>
        public static readonly DependencyProperty BladeThicknessTextProperty = DependencyProperty.Register(
            StringTable.GetText134(),
            typeof(string),
            typeof(CutStockOptimizationParameterViewModel),
            new PropertyMetadata(null, OnFieldChanged));

        /// <summary>Distance between cuts, formatted as text.</summary>
        public static readonly DependencyProperty DistBetweenCutsTextProperty = DependencyProperty.Register(
            StringTable.GetText135(),
            typeof(string),
            typeof(CutStockOptimizationParameterViewModel),
            new PropertyMetadata(null, OnFieldChanged));

        /// <summary>Maximum amount of cuts in path, formatted as text.</summary>
        public static readonly DependencyProperty MaxAmountCutsTextProperty = DependencyProperty.Register(
            StringTable.GetText136(),
            typeof(string),
            typeof(CutStockOptimizationParameterViewModel),
            new PropertyMetadata(null, OnFieldChanged));

        /// <summary>Whether the cut position is on the left side.</summary>
        public static readonly DependencyProperty IsCutPositionLeftProperty = DependencyProperty.Register(
            StringTable.GetText29(),
            typeof(bool),
            typeof(CutStockOptimizationParameterViewModel),
            new PropertyMetadata(true));

        /// <summary>Aggregated input-valid flag.</summary>
        public static readonly DependencyProperty IsInputValidProperty = DependencyProperty.Register(
            StringTable.GetText137(),
            typeof(bool),
            typeof(CutStockOptimizationParameterViewModel),
            new PropertyMetadata(true));

        /// <summary>Length decimal-places field validity.</summary>
        public static readonly DependencyProperty IsDecimalPlacesLenValidProperty = DependencyProperty.Register(
            StringTable.GetText138(),
            typeof(bool),
            typeof(CutStockOptimizationParameterViewModel),
            new PropertyMetadata(true));

        /// <summary>Angle decimal-places field validity.</summary>
        public static readonly DependencyProperty IsDecimalPlacesAnglesValidProperty = DependencyProperty.Register(
            StringTable.GetText139(),
            typeof(bool),
            typeof(CutStockOptimizationParameterViewModel),
            new PropertyMetadata(true));

        /// <summary>Start offset field validity.</summary>
        public static readonly DependencyProperty IsStartOffsetValidProperty = DependencyProperty.Register(
            StringTable.GetText140(),
            typeof(bool),
            typeof(CutStockOptimizationParameterViewModel),
            new PropertyMetadata(true));

        /// <summary>Minimum clamp field validity.</summary>
        public static readonly DependencyProperty IsMinClampLenValidProperty = DependencyProperty.Register(
            StringTable.GetText141(),
            typeof(bool),
            typeof(CutStockOptimizationParameterViewModel),
            new PropertyMetadata(true));

        /// <summary>Blade thickness field validity.</summary>
        public static readonly DependencyProperty IsBladeThicknessValidProperty = DependencyProperty.Register(
            StringTable.GetText142(),
            typeof(bool),
            typeof(CutStockOptimizationParameterViewModel),
            new PropertyMetadata(true));

        /// <summary>Distance between cuts field validity.</summary>
        public static readonly DependencyProperty IsDistBetweenCutsValidProperty = DependencyProperty.Register(
            StringTable.GetText143(),
            typeof(bool),
            typeof(CutStockOptimizationParameterViewModel),
            new PropertyMetadata(true));

        /// <summary>Maximum amount of cuts field validity.</summary>
        public static readonly DependencyProperty IsMaxAmountCutsValidProperty = DependencyProperty.Register(
            StringTable.GetText144(),
            typeof(bool),
            typeof(CutStockOptimizationParameterViewModel),
            new PropertyMetadata(true));

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the selected cut pattern template.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public CutPatternTemplateFile SelectedTemplate
        {
            // This falls back to ZeroDegrees if the stored value is not a CutPatternTemplateFile,
            // for example when it has been cleared to an unset value.
            get => this.GetValue(SelectedTemplateProperty) is CutPatternTemplateFile value
                ? value
                : CutPatternTemplateFile.ZeroDegrees;

            set => this.SetValue(SelectedTemplateProperty, value);
        }

        /// <summary>
        /// Gets the last accept result.
        /// </summary>
        public ModeKind LastAcceptResult { get; private set; }

        /// <summary>
        /// Gets or sets the decimal-places-for-lengths text.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public string DecimalPlacesLenText
        {
            get => this.GetValue(DecimalPlacesLenTextProperty) as string;
            set => this.SetValue(DecimalPlacesLenTextProperty, value);
        }

        /// <summary>
        /// Gets or sets the decimal-places-for-angles text.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public string DecimalPlacesAnglesText
        {
            get => this.GetValue(DecimalPlacesAnglesTextProperty) as string;
            set => this.SetValue(DecimalPlacesAnglesTextProperty, value);
        }

        /// <summary>
        /// Gets or sets the start-offset text.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public string StartOffsetText
        {
            get => this.GetValue(StartOffsetTextProperty) as string;
            set => this.SetValue(StartOffsetTextProperty, value);
        }

        /// <summary>
        /// Gets or sets the minimum-clamp-length text.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public string MinClampLenText
        {
            get => this.GetValue(MinClampLenTextProperty) as string;
            set => this.SetValue(MinClampLenTextProperty, value);
        }

        /// <summary>
        /// Gets or sets the blade-thickness text.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public string BladeThicknessText
        {
            get => this.GetValue(BladeThicknessTextProperty) as string;
            set => this.SetValue(BladeThicknessTextProperty, value);
        }

        /// <summary>
        /// Gets or sets the distance-between-cuts text.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public string DistBetweenCutsText
        {
            get => this.GetValue(DistBetweenCutsTextProperty) as string;
            set => this.SetValue(DistBetweenCutsTextProperty, value);
        }

        /// <summary>
        /// Gets or sets the max-amount-of-cuts text.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public string MaxAmountCutsText
        {
            get => this.GetValue(MaxAmountCutsTextProperty) as string;
            set => this.SetValue(MaxAmountCutsTextProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the cut position is on the left side.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public bool IsCutPositionLeft
        {
            // Any non-bool stored value reads as false, even though the registered default is
            // true.
            get => this.GetValue(IsCutPositionLeftProperty) is bool value && value;
            set => this.SetValue(IsCutPositionLeftProperty, value);
        }

        /// <summary>
        /// Gets whether every editable input field is currently valid.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public bool IsInputValid
        {
            // This holds the AND of the seven field flags and is recomputed only by
            // RefreshValidity. It is not checked again by TryAccept, which parses the fields
            // itself.
            get => this.GetValue(IsInputValidProperty) is bool value && value;
            private set => this.SetValue(IsInputValidProperty, value);
        }

        /// <summary>
        /// Gets whether the length decimal-places field is currently valid.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public bool IsDecimalPlacesLenValid
        {
            get => this.GetValue(IsDecimalPlacesLenValidProperty) is bool value && value;
            private set => this.SetValue(IsDecimalPlacesLenValidProperty, value);
        }

        /// <summary>
        /// Gets whether the angle decimal-places field is currently valid.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public bool IsDecimalPlacesAnglesValid
        {
            get => this.GetValue(IsDecimalPlacesAnglesValidProperty) is bool value && value;
            private set => this.SetValue(IsDecimalPlacesAnglesValidProperty, value);
        }

        /// <summary>
        /// Gets whether the start offset field is currently valid.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public bool IsStartOffsetValid
        {
            get => this.GetValue(IsStartOffsetValidProperty) is bool value && value;
            private set => this.SetValue(IsStartOffsetValidProperty, value);
        }

        /// <summary>
        /// Gets whether the minimum clamp field is currently valid.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public bool IsMinClampLenValid
        {
            get => this.GetValue(IsMinClampLenValidProperty) is bool value && value;
            private set => this.SetValue(IsMinClampLenValidProperty, value);
        }

        /// <summary>
        /// Gets whether the blade thickness field is currently valid.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public bool IsBladeThicknessValid
        {
            get => this.GetValue(IsBladeThicknessValidProperty) is bool value && value;
            private set => this.SetValue(IsBladeThicknessValidProperty, value);
        }

        /// <summary>
        /// Gets whether the distance between cuts field is currently valid.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public bool IsDistBetweenCutsValid
        {
            get => this.GetValue(IsDistBetweenCutsValidProperty) is bool value && value;
            private set => this.SetValue(IsDistBetweenCutsValidProperty, value);
        }

        /// <summary>
        /// Gets whether the max number of cuts field is currently valid.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public bool IsMaxAmountCutsValid
        {
            get => this.GetValue(IsMaxAmountCutsValidProperty) is bool value && value;
            private set => this.SetValue(IsMaxAmountCutsValidProperty, value);
        }

        #endregion

        /// <summary>
        /// Attempts to accept the edited values.
        /// </summary>
        /// <returns>An acceptance result describing the outcome.</returns>
        public ModeKind TryAccept()
        {
            // The blanks are fetched once, so building and evaluating below both see the same
            // list. With the single-argument constructor this list is always empty.
            var blanks = _getBlanks.Invoke();
            var step1 = this._model.TryBuildParameter(
                this.DecimalPlacesLenText,
                this.DecimalPlacesAnglesText,
                this.StartOffsetText,
                this.MinClampLenText,
                this.BladeThicknessText,
                this.IsCutPositionLeft,
                this.DistBetweenCutsText,
                this.MaxAmountCutsText,
                blanks,
                out var rebuilt);

            // Parsing failed. The flags are refreshed so the UI marks the bad fields, and the
            // result is Second. CsParams stays unchanged.
            if (!step1)
            {
                this.RefreshValidity();
                this.LastAcceptResult = ModeKind.Second;
                return this.LastAcceptResult;
            }

            // Parsing succeeded, but the parser can still reject the whole parameter set against
            // the blanks. Only ACCEPTED replaces CsParams.
            this.LastAcceptResult = this._model.EvaluateAccept(rebuilt, blanks);

            if (this.LastAcceptResult == ModeKind.ACCEPTED)
            {
                // On any other result CsParams keeps the previously accepted object. A caller that
                // reads it after a rejection gets the old values.
                this.CsParams = rebuilt;
            }

            return this.LastAcceptResult;
        }

        /// <summary>
        /// This is shared by all seven text properties. Any edit recomputes every flag, not just
        /// the one for the edited field.
        /// </summary>
        private static void OnFieldChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is CutStockOptimizationParameterViewModel vm)
            {
                vm.RefreshValidity();
            }
        }

        /// <summary>
        /// The seven checks apply these rules: decimal places for length and angle, non-negative
        /// numbers for the four lengths, and a positive integer for the cut count. Values are
        /// parsed only to test them and are then discarded.
        /// </summary>
        private void RefreshValidity()
        {
            this.IsDecimalPlacesLenValid = this._model.TryGetDecimalPlaces(this.DecimalPlacesLenText, out _);
            this.IsDecimalPlacesAnglesValid = this._model.TryGetDecimalPlaces(this.DecimalPlacesAnglesText, out _);
            this.IsStartOffsetValid = this._model.TryGetNonNegative(this.StartOffsetText, out _);
            this.IsMinClampLenValid = this._model.TryGetNonNegative(this.MinClampLenText, out _);
            this.IsBladeThicknessValid = this._model.TryGetNonNegative(this.BladeThicknessText, out _);
            this.IsDistBetweenCutsValid = this._model.TryGetNonNegative(this.DistBetweenCutsText, out _);
            this.IsMaxAmountCutsValid = this._model.TryGetPositiveInt(this.MaxAmountCutsText, out _);

            this.IsInputValid = this.IsDecimalPlacesLenValid
                && this.IsDecimalPlacesAnglesValid
                && this.IsStartOffsetValid
                && this.IsMinClampLenValid
                && this.IsBladeThicknessValid
                && this.IsDistBetweenCutsValid
                && this.IsMaxAmountCutsValid;
        }
    }
}
