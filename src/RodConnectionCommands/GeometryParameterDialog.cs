/*
 * Edits a SectionCalculator's settings through three selection lists and eight numeric offset
 * rows. The list handlers write each picked item's tag into the object returned by GetGuid():
 * release as text, width as a double and the selector value as an int, after which row visibility
 * is updated. Refresh pushes the stored offsets into the row bindings, refills the lists and
 * selects the stored values, then mirrors IsFrozen into a checkbox. The binding fields are
 * assigned only through ref in CreatePreviewControl, and both UpdateBindings and UpdateVisibility
 * read them.
 */
namespace RodConnectionCommands
{
    using System.Globalization;
    using System.Linq;

    using TFlex.Dialogs;
    using TFlex.Model;

    using A;
    using BindingEntry = A.Connections.BindingEntry;
    using ParameterBinder = A.Connections.ParameterBinder;
    using a;
    using App.Strings;
    using H;
    using h;
    using ParameterDialogs;
    using Q;
    using RodConnections;

    /// <summary>
    /// Dialog page for a SectionCalculator: variant count, release, width and eight offset rows
    /// whose visibility depends on Count.
    /// </summary>
    public class GeometryParameterDialog : DialogPageBase
    {
        /// <summary>
        /// Each binding is filled by ref when its row is created in CreatePreviewControl;
        /// UpdateBindings and UpdateVisibility then use it to address that row.
        /// </summary>
        private ParameterBinding2 firstBinding;
        private ParameterBinding2 secondBinding;
        private ParameterBinding2 thirdBinding;
        private ParameterBinding2 fourthBinding;
        private ParameterBinding2 fifthBinding;
        private ParameterBinding2 sixthBinding;
        private ParameterBinding2 seventhBinding;
        private ParameterBinding2 eighthBinding;

        /// <summary>
        /// The as cast gives null if the model is not a SectionCalculator, and every member below
        /// dereferences this without a check.
        /// </summary>
        private SectionCalculator Calculator => this.model as SectionCalculator;

        /// <summary>
        /// Each of the eight parameters starts at 0 and backs the row of the same position built in
        /// CreatePreviewControl.
        /// </summary>
        public Parameter FirstParameter { get; } = new Parameter(0d);

        public Parameter SecondParameter { get; } = new Parameter(0d);

        public Parameter ThirdParameter { get; } = new Parameter(0d);

        public Parameter FourthParameter { get; } = new Parameter(0d);

        public Parameter FifthParameter { get; } = new Parameter(0d);

        public Parameter SixthParameter { get; } = new Parameter(0d);

        public Parameter SeventhParameter { get; } = new Parameter(0d);

        public Parameter EighthParameter { get; } = new Parameter(0d);

        public GeometryParameterDialog(ParameterBinder binder, SectionCalculator calculator) : base(binder, calculator, null) { }

        /// <summary>
        /// Unlike PrimaryParameterDialog, these handlers have no isUpdating guard, so refilling the
        /// lists in Refresh can write the selected values back into GetGuid().
        /// </summary>
        protected override void OnTextInputChanged(object sender, SelectControlItemChangedEventArgs args)
        {
            // The null-conditional and the as cast both give null when nothing is selected or the
            // tag is not a string; that case writes nothing.
            string tag = (args.SelectedItem?.Tag as string);

            if (tag != null)
            {
                this.Calculator.GetGuid().Release = tag;
            }
        }

        protected override void OnSecondInputChanged(object sender, SelectControlItemChangedEventArgs args)
        {
            string tag = (args.SelectedItem?.Tag as string);

            if (tag != null)
            {
                // A failed parse stores 0 in Width.
                double.TryParse(tag, NumberStyles.Float, new CultureInfo(StringTable.GetString306()), out this.Calculator.GetGuid().Width);
            }
        }

        protected override void OnSelectorChanged(object sender, SelectControlItemChangedEventArgs args)
        {
            string tag = (args.SelectedItem?.Tag as string);

            if (tag != null)
            {
                // A failed parse stores 0 in Count, which matches no case in UpdateVisibility, so
                // the rows keep their last visibility.
                int.TryParse(tag, NumberStyles.Integer, new CultureInfo(StringTable.GetString306()), out this.Calculator.GetGuid().Segments);

                // This runs only when a string tag was present, so clearing the selection leaves
                // row visibility as it was.
                this.UpdateVisibility();
            }
        }

        /// <summary>
        /// Bindings are set before the lists are filled, the reverse of
        /// PrimaryParameterDialog.Refresh.
        /// </summary>
        public void Refresh()
        {
            // Offsets are pushed first, so the rows already show stored values when the list
            // refill fires selection handlers.
            this.UpdateBindings();
            this.FillSelectors();
            // This runs last, after the refill, so the checkbox reflects IsFrozen.
            this.SyncControlStates();
        }

        protected override void SyncControlStates()
        {
            base.SyncControlStates();

            // This keeps the option handlers from reacting to the checkbox change, and the finally
            // block clears the flag even if IsFrozen throws.
            this.suppressEvents = true;

            try
            {
                this.secondOption.IsChecked = this.Calculator.IsFrozen();
            }
            finally
            {
                this.suppressEvents = false;
            }
        }

        private void UpdateBindings()
        {
            // Each offset maps one to one to its row, in the same order as the entries in
            // CreatePreviewControl.
            this.firstBinding.SetValue(this.Calculator.GetGuid().FirstOffset);
            this.secondBinding.SetValue(this.Calculator.GetGuid().SecondOffset);
            this.thirdBinding.SetValue(this.Calculator.GetGuid().ThirdOffset);
            this.fourthBinding.SetValue(this.Calculator.GetGuid().FourthOffset);
            this.fifthBinding.SetValue(this.Calculator.GetGuid().FifthOffset);
            this.sixthBinding.SetValue(this.Calculator.GetGuid().SixthOffset);
            this.seventhBinding.SetValue(this.Calculator.GetGuid().SeventhOffset);
            this.eighthBinding.SetValue(this.Calculator.GetGuid().EighthOffset);
        }

        private void FillSelectors()
        {
            this.selector.Items.Clear();
            // Only the values of the Synonyms pairs become items; the keys are dropped.
            CollectionHelper.AddRange(this.selector.Items, ((RodViewModelBase)this.Calculator).Synonyms().Select(pair => pair.Value).ToList());
            // Count is formatted with the current culture, because no culture is passed; for
            // example, a Count of 8 selects the item matched by the text "8".
            ControlValueSetter.Select(this.selector, this.Calculator.GetGuid().Count.ToString());

            // The input may not be a SelectControl; in that case the as cast gives null and the
            // release list is left untouched.
            var releaseControl = this.firstInput.GetControl() as SelectControl;

            if (releaseControl != null)
            {
                releaseControl.Items.Clear();
                CollectionHelper.AddRange(releaseControl.Items, ((RodViewModelBase)this.Calculator).Aliases().Select(pair => pair.Value).ToList());
                ControlValueSetter.Select(releaseControl, this.Calculator.GetGuid().Release);
            }

            var widthControl = this.secondInput.GetControl() as SelectControl;

            if (widthControl != null)
            {
                widthControl.Items.Clear();
                CollectionHelper.AddRange(widthControl.Items, ((RodViewModelBase)this.Calculator).Keywords().Select(pair => pair.Value).ToList());
                // Width is formatted in the same culture that OnSecondInputChanged parses with, so
                // a stored width round-trips to the text of its list item.
                ControlValueSetter.Select(widthControl, this.Calculator.GetGuid().Width.ToString(new CultureInfo(StringTable.GetString306())));
            }
        }

        protected override BaseControl CreatePreviewControl()
        {
            // A fresh build context is made each time, so each call builds a new row editor rather
            // than reusing an earlier one.
            var buildContext = new BuildContext();

            // Eight rows, one per offset; the last reuses the SAP label string from the primary
            // page.
            this.detailEditor = new ControlBuilder(buildContext, ParameterBinder.LabelWidth(), 8, ParameterBinder.ControlWidth());

            // The entry order sets the row order on screen, and each CreateParameter call assigns
            // its binding field by ref.
            this.detailEditor.SetEntries(new BindingEntry[]
            {
                this.context.CreateParameter(StringTable.GetString116(), string.Empty, this.FirstParameter, new BoxedValue(StringTable.GetString116()), ref this.firstBinding),
                this.context.CreateParameter(StringTable.GetString117(), string.Empty, this.SecondParameter, new BoxedValue(StringTable.GetString117()), ref this.secondBinding),
                this.context.CreateParameter(StringTable.GetString118(), string.Empty, this.ThirdParameter, new BoxedValue(StringTable.GetString118()), ref this.thirdBinding),
                this.context.CreateParameter(StringTable.GetString119(), string.Empty, this.FourthParameter, new BoxedValue(StringTable.GetString119()), ref this.fourthBinding),
                this.context.CreateParameter(StringTable.GetString120(), string.Empty, this.FifthParameter, new BoxedValue(StringTable.GetString120()), ref this.fifthBinding),
                this.context.CreateParameter(StringTable.GetString121(), string.Empty, this.SixthParameter, new BoxedValue(StringTable.GetString121()), ref this.sixthBinding),
                this.context.CreateParameter(StringTable.GetString122(), string.Empty, this.SeventhParameter, new BoxedValue(StringTable.GetString122()), ref this.seventhBinding),
                this.context.CreateParameter(StringTable.GetString67(), string.Empty, this.EighthParameter, new BoxedValue(StringTable.GetString67()), ref this.eighthBinding)
            });

            // The frame holds only the built offset editor, under a fixed UI caption.
            return FrameFactory.Create(UiStrings.StringResource22, new BaseControl[]
            {
                this.detailEditor.Build()
            });
        }

        /// <summary>
        /// Count picks which of the fourth and seventh offset rows appear. For example, 4 hides
        /// both, 8 shows only the seventh, 6 only the fourth and 12 both. Other counts change
        /// nothing.
        /// </summary>
        public void UpdateVisibility()
        {
            // Only the fourth and seventh rows are switched; the other six rows keep whatever
            // visibility they have.
            switch (this.Calculator.GetGuid().Count)
            {
                case 4:
                    this.context.SetVisible(this.fourthBinding, false);
                    this.context.SetVisible(this.seventhBinding, false);
                    break;
                case 8:
                    this.context.SetVisible(this.fourthBinding, false);
                    this.context.SetVisible(this.seventhBinding, true);
                    break;
                case 6:
                    this.context.SetVisible(this.fourthBinding, true);
                    this.context.SetVisible(this.seventhBinding, false);
                    break;
                case 12:
                    this.context.SetVisible(this.fourthBinding, true);
                    this.context.SetVisible(this.seventhBinding, true);
                    break;
            }
        }
    }
}
