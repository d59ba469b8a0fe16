/*
 * Shows five gap values of a SectionCalculator as rows in a tab. BuildContent creates one binding
 * per row and stores each in a field, so it has to run before Refresh, which writes the
 * calculator's gaps into those bindings. ApplyPanelValue sets the calculator's caption from the
 * panel, recomputes, and updates the input panel. Each member here depends on Provider being a
 * SectionCalculator.
 */
namespace RodConnectionCommands
{
    using TFlex.Model;
    using ChangeEventArgs = m.Connections.ChangeEventArgs;

    using A;
    using BindingEntry = A.Connections.BindingEntry;
    using ParameterBinder = A.Connections.ParameterBinder;
    using a;
    using App.Strings;
    using c;
    using m;
    using RodConnections;

    /// <summary>
    /// Tab showing five gap values of a SectionCalculator; the first, second and fourth rows are
    /// read only.
    /// </summary>
    public class ParameterPanel : FileTabBase
    {
        /// <summary>
        /// Stays null until BuildContent assigns it through the ref argument of CreateParameter, so
        /// Refresh fails if it runs before BuildContent.
        /// </summary>
        private ParameterBinding2 firstBinding;
        private ParameterBinding2 secondBinding;
        private ParameterBinding2 thirdBinding;
        private ParameterBinding2 fourthBinding;
        private ParameterBinding2 fifthBinding;

        /// <summary>
        /// The cast uses as, so any other provider gives null, and every member that reads
        /// Calculator would then throw.
        /// </summary>
        private SectionCalculator Calculator => this.Provider as SectionCalculator;

        /// <summary>
        /// Starts at zero and backs the first row; the values shown later come from Refresh through
        /// firstBinding.
        /// </summary>
        public Parameter FirstParameter { get; } = new Parameter(0d);

        public Parameter SecondParameter { get; } = new Parameter(0d);

        public Parameter ThirdParameter { get; } = new Parameter(0d);

        public Parameter FourthParameter { get; } = new Parameter(0d);

        public Parameter FifthParameter { get; } = new Parameter(0d);

        public ParameterPanel(ServiceContainer services, ParameterBinder binder, SectionCalculator calculator) : base(services, binder, calculator, null) { }

        /// <summary>
        /// Has no update guard, unlike SecondaryParameterDialog, so panel changes during Refresh
        /// recompute the calculator again.
        /// </summary>
        protected override void ApplyPanelValue(object sender, ChangeEventArgs args)
        {
            // The caption is set before the recompute, so Refresh sees the new panel value.
            this.Calculator.Caption(args.Value);

            this.Calculator.Refresh();

            // Title and caption are read after the recompute, so the input panel shows the updated
            // state.
            this.inputPanel.Update(this.Calculator.Title(), this.Calculator.Caption());
        }

        /// <summary>
        /// The calculator is recomputed before the base refresh and the bindings, so the gaps shown
        /// come from current data.
        /// </summary>
        public override void Refresh()
        {
            this.Calculator.Refresh();

            base.Refresh();

            // GetGuid is read after the recompute on the line above, so each gap reflects the
            // current data.
            this.firstBinding.SetValue(this.Calculator.GetGuid().FirstGap);
            this.thirdBinding.SetValue(this.Calculator.GetGuid().ThirdGap);
            this.secondBinding.SetValue(this.Calculator.GetGuid().SecondGap);
            this.fourthBinding.SetValue(this.Calculator.GetGuid().FourthGap);
            this.fifthBinding.SetValue(this.Calculator.GetGuid().FifthGap);
        }

        protected override void BuildContent()
        {
            var buildContext = new BuildContext();

            this.extraControl = new ControlBuilder(buildContext, ParameterBinder.LabelWidth(), 5, ParameterBinder.ControlWidth());

            // Each ref argument is filled while the array is built, before SetEntries runs, so the
            // bindings exist for the SetEnabled calls below.
            this.extraControl.SetEntries(new BindingEntry[]
            {
                this.options.CreateParameter(StringTable.GetString387(), string.Empty, this.FirstParameter, new BoxedValue(StringTable.GetString387()), ref this.firstBinding),
                this.options.CreateParameter(StringTable.GetString388(), string.Empty, this.SecondParameter, new BoxedValue(StringTable.GetString388()), ref this.secondBinding),
                this.options.CreateParameter(StringTable.GetString168(), string.Empty, this.ThirdParameter, new BoxedValue(StringTable.GetString168()), ref this.thirdBinding),
                this.options.CreateParameter(StringTable.GetString169(), string.Empty, this.FourthParameter, new BoxedValue(StringTable.GetString169()), ref this.fourthBinding),
                this.options.CreateParameter(StringTable.GetString170(), string.Empty, this.FifthParameter, new BoxedValue(StringTable.GetString170()), ref this.fifthBinding)
            });

            // These rows only show computed gaps and cannot be edited.
            this.options.SetEnabled(this.firstBinding, false);
            this.options.SetEnabled(this.secondBinding, false);
            // The third and fifth bindings are never disabled, so those two rows stay editable.
            this.options.SetEnabled(this.fourthBinding, false);
        }
    }
}
