/*
 * Shows four spacing values of a section as rows on a tab and sends caption edits back to it.
 * BuildContent creates the rows and assigns the binding fields by ref, so Refresh can only fill
 * them after it has run. Refresh lets the base class refresh first, then copies the spacings into
 * the rows with isUpdating set. ApplyPanelValue writes a changed value to the section's caption,
 * refreshes the section and redraws the input panel with its title and caption.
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

    public class SecondaryParameterDialog : FileTabBase
    {
        /// <summary>
        /// These stay null until BuildContent passes them by ref to CreateParameter.
        /// </summary>
        private ParameterBinding2 firstBinding;
        private ParameterBinding2 secondBinding;
        private ParameterBinding2 thirdBinding;
        private ParameterBinding2 fourthBinding;

        private SectionModel Section => this.Provider as SectionModel;

        public Parameter FirstParameter { get; } = new Parameter(0d);

        public Parameter SecondParameter { get; } = new Parameter(0d);

        public Parameter ThirdParameter { get; } = new Parameter(0d);

        public Parameter FourthParameter { get; } = new Parameter(0d);

        public SecondaryParameterDialog(ServiceContainer services, ParameterBinder binder, SectionModel section) : base(services, binder, section, null) { }

        public override void Refresh()
        {
            // Checked before base.Refresh, so a refresh started during another one does nothing at
            // all.
            if (this.isUpdating) return;

            base.Refresh();

            this.isUpdating = true;

            // isUpdating is set while these values are pushed, so ApplyPanelValue ignores any
            // change events the rows raise.
            this.firstBinding.SetValue(this.Section.memberData.FirstSpacing);
            this.thirdBinding.SetValue(this.Section.memberData.ThirdSpacing);
            this.secondBinding.SetValue(this.Section.memberData.SecondSpacing);
            this.fourthBinding.SetValue(this.Section.memberData.FourthSpacing);

            this.isUpdating = false;
        }

        protected override void ApplyPanelValue(object sender, ChangeEventArgs args)
        {
            if (this.isUpdating) return;

            // The section takes the value as its caption and refreshes before the panel reads the
            // title and caption back.
            this.Section.Caption(args.Value);

            this.Section.Refresh();

            this.inputPanel.Update(this.Section.Title(), this.Section.Caption());
        }

        protected override void BuildContent()
        {
            var buildContext = new BuildContext();

            // The 4 passed here matches the four rows below.
            this.extraControl = new ControlBuilder(buildContext, ParameterBinder.LabelWidth(), 4, ParameterBinder.ControlWidth());

            this.extraControl.SetEntries(new BindingEntry[]
            {
                this.options.CreateParameter(StringTable.GetString387(), string.Empty, this.FirstParameter, new BoxedValue(StringTable.GetString387()), ref this.firstBinding),
                this.options.CreateParameter(StringTable.GetString388(), string.Empty, this.SecondParameter, new BoxedValue(StringTable.GetString388()), ref this.secondBinding),
                this.options.CreateParameter(StringTable.GetString168(), string.Empty, this.ThirdParameter, new BoxedValue(StringTable.GetString168()), ref this.thirdBinding),
                this.options.CreateParameter(StringTable.GetString115(), string.Empty, this.FourthParameter, new BoxedValue(StringTable.GetString115()), ref this.fourthBinding)
            });

            // The first two spacing rows are shown but disabled, so only the third and fourth can
            // be changed on this tab.
            this.options.SetEnabled(this.firstBinding, false);
            this.options.SetEnabled(this.secondBinding, false);
        }
    }
}
