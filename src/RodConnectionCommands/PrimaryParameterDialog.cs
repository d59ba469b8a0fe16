/*
 * Edits a section's member data through one dialog page. CreatePreviewControl builds four numeric
 * rows and an offset choice, and assigns each binding field and offsetCell by ref, so it has to
 * run before SubscribeEvents, Refresh or UpdateBindings use them. Refresh fills the selector lists
 * from the section, selects the current values and pushes the four numbers into the rows. While it
 * runs, isUpdating is set, so the change handlers ignore the selection events it causes. Outside a
 * refresh, each handler writes the chosen item back into Section.memberData, and the selector
 * handler also recomputes the section and updates row visibility.
 */
namespace RodConnectionCommands
{
    using System;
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

    public class PrimaryParameterDialog : DialogPageBase
    {
        /// <summary>
        /// The four row bindings stay null until CreatePreviewControl passes them by ref to
        /// CreateParameter.
        /// </summary>
        private ParameterBinding2 startPanelBinding;
        private ParameterBinding2 betweenPanelsBinding;
        private ParameterBinding2 endPanelBinding;
        private ParameterBinding2 sapLabelsBinding;
        /// <summary>
        /// The offset choice is also assigned by ref in CreatePreviewControl, so SubscribeEvents
        /// has nothing to attach to before that call.
        /// </summary>
        private ChoiceCell<string> offsetCell;
        /// <summary>
        /// This flag is true only inside Refresh, so the handlers skip the events raised by
        /// refilling and reselecting the lists.
        /// </summary>
        private bool isUpdating;

        /// <summary>
        /// This is raised only from OnSelectorChanged, after the rank is stored and the section
        /// recomputed, so subscribers see the updated section.
        /// </summary>
        public EventHandler<SelectControlItemChangedEventArgs> SelectionChanged { get; set; }

        /// <summary>
        /// This is null when the model is not a SectionModel.
        /// </summary>
        private SectionModel Section => this.model as SectionModel;

        /// <summary>
        /// Each parameter starts at 0 and backs one numeric row built in CreatePreviewControl.
        /// </summary>
        public Parameter FirstParameter { get; private set; } = new Parameter(0d);

        public Parameter SecondParameter { get; private set; } = new Parameter(0d);

        public Parameter ThirdParameter { get; private set; } = new Parameter(0d);

        public Parameter FourthParameter { get; private set; } = new Parameter(0d);

        public string SelectedText { get; private set; }

        public PrimaryParameterDialog(ParameterBinder binder, RodViewModelBase viewModel) : base(binder, viewModel, null) { }

        protected override void SubscribeEvents()
        {
            base.SubscribeEvents();

            this.offsetCell.AddChanged(this.OnOffsetSelected);
        }

        /// <summary>
        /// Stores the raw item text, then parses it with the same table culture FillSelectors uses
        /// to format the offset. A text that is not a number in that culture makes double.Parse
        /// throw.
        /// </summary>
        private void OnOffsetSelected(object sender, SelectControlItemChangedEventArgs args)
        {
            if (this.isUpdating) return;

            if (args.SelectedItem == null) return;

            this.SelectedText = args.SelectedItem.Text;

            this.Section.memberData.UpperPointOffset = double.Parse(this.SelectedText, NumberStyles.Float, new CultureInfo(StringTable.GetString306()));
        }

        /// <summary>
        /// Items whose Tag is missing or not a string are ignored, so AdditionalRelease keeps its
        /// old value.
        /// </summary>
        protected override void OnTextInputChanged(object sender, SelectControlItemChangedEventArgs args)
        {
            if (this.isUpdating) return;

            string tag = (args.SelectedItem?.Tag as string);

            if (tag != null)
            {
                this.Section.memberData.AdditionalRelease = tag;
            }
        }

        protected override void OnSecondInputChanged(object sender, SelectControlItemChangedEventArgs args)
        {
            if (this.isUpdating) return;

            string tag = (args.SelectedItem?.Tag as string);

            if (tag != null)
            {
                // TryParse writes straight into the field, and a tag that fails to parse sets
                // Ratio to 0.
                double.TryParse(tag, NumberStyles.Float, new CultureInfo(StringTable.GetString306()), out this.Section.memberData.Ratio);
            }
        }

        /// <summary>
        /// The order matters here. Rank is stored first, the section then recomputes its
        /// dimensions, row visibility is updated, and listeners are told last. A tag that fails to
        /// parse sets Rank to 0 but still runs all three steps.
        /// </summary>
        protected override void OnSelectorChanged(object sender, SelectControlItemChangedEventArgs args)
        {
            if (this.isUpdating) return;

            string tag = (args.SelectedItem?.Tag as string);

            if (tag != null)
            {
                int.TryParse(tag, NumberStyles.Integer, new CultureInfo(StringTable.GetString306()), out this.Section.memberData.Rank);

                this.Section.ComputeDimensions();

                this.UpdateCountButtons();

                this.SelectionChanged?.Invoke(sender, args);
            }
        }

        /// <summary>
        /// Compares the text form of Render with table strings. One value hides the end-panel row,
        /// four others show it, and any other value leaves its visibility as it was.
        /// </summary>
        public void UpdateCountButtons()
        {
            string render = this.Section.memberData.Render.ToString();

            if (render == StringTable.GetString549())
            {
                this.context.SetVisible(this.endPanelBinding, false);

                return;
            }

            if (render == StringTable.GetString94() || render == StringTable.GetString548() || render == StringTable.GetString95() || render == StringTable.GetString334())
            {
                this.context.SetVisible(this.endPanelBinding, true);
            }
        }

        protected override BaseControl CreatePreviewControl()
        {
            var buildContext = new BuildContext();

            // The ControlBuilder gets the binder's label and control widths plus 5, which matches
            // the five entries below.
            this.detailEditor = new ControlBuilder(buildContext, ParameterBinder.LabelWidth(), 5, ParameterBinder.ControlWidth());

            // Each entry fills its ref field as it is created, and the offset choice starts from
            // Section.Width() with index 0 selected.
            this.detailEditor.SetEntries(new BindingEntry[]
            {
                this.context.CreateParameter(StringTable.GetString69(), string.Empty, this.FirstParameter, new BoxedValue(StringTable.GetString69()), ref this.startPanelBinding),
                this.context.CreateParameter(StringTable.GetString71(), string.Empty, this.SecondParameter, new BoxedValue(StringTable.GetString71()), ref this.betweenPanelsBinding),
                this.context.CreateParameter(StringTable.GetString72(), string.Empty, this.ThirdParameter, new BoxedValue(StringTable.GetString72()), ref this.endPanelBinding),
                this.context.CreateParameter(StringTable.GetString67(), string.Empty, this.FourthParameter, new BoxedValue(StringTable.GetString67()), ref this.sapLabelsBinding),
                this.context.CreateChoice<string>(StringTable.GetString65(), null, this.Section.Width(), 0, new BoxedValue(StringTable.GetString65()), ref this.offsetCell)
            });

            return FrameFactory.Create(UiStrings.StringResource22, new BaseControl[]
            {
                this.detailEditor.Build()
            });
        }

        /// <summary>
        /// A call made while a refresh is already running returns at once. The lists are filled
        /// first, so the option state and numeric rows are set against fresh items.
        /// </summary>
        public void Refresh()
        {
            if (this.isUpdating) return;
            this.isUpdating = true;

            this.FillSelectors();

            this.SyncControlStates();

            this.UpdateBindings();

            this.isUpdating = false;
        }

        protected override void SyncControlStates()
        {
            base.SyncControlStates();

            // suppressEvents hides this programmatic IsChecked change from the base handlers, and
            // the finally block clears it even if IsFrozen throws.
            this.suppressEvents = true;

            try
            {
                this.secondOption.IsChecked = this.Section.IsFrozen();
            }
            finally
            {
                this.suppressEvents = false;
            }
        }

        private void UpdateBindings()
        {
            this.startPanelBinding.SetValue(this.Section.memberData.StartPanel);
            this.betweenPanelsBinding.SetValue(this.Section.memberData.BetweenPanels);
            this.endPanelBinding.SetValue(this.Section.memberData.EndPanel);
            this.sapLabelsBinding.SetValue(this.Section.memberData.SapLabelsDistance);
        }

        /// <summary>
        /// Each list is cleared and refilled with the values of the section's pairs, then the
        /// current member value is selected by its text. Numbers are formatted with the table
        /// culture so the text can match an item. A control that is not a SelectControl is left
        /// untouched.
        /// </summary>
        private void FillSelectors()
        {
            this.selector.Items.Clear();
            CollectionHelper.AddRange(this.selector.Items, ((RodViewModelBase)this.Section).Synonyms().Select(pair => pair.Value).ToList());
            ControlValueSetter.Select(this.selector, this.Section.memberData.Render.ToString());

            var releaseControl = this.firstInput.GetControl() as SelectControl;

            if (releaseControl != null)
            {
                releaseControl.Items.Clear();
                CollectionHelper.AddRange(releaseControl.Items, ((RodViewModelBase)this.Section).Aliases().Select(pair => pair.Value).ToList());
                ControlValueSetter.Select(releaseControl, this.Section.memberData.AdditionalRelease);
            }

            var widthControl = this.secondInput.GetControl() as SelectControl;

            if (widthControl != null)
            {
                widthControl.Items.Clear();
                CollectionHelper.AddRange(widthControl.Items, ((RodViewModelBase)this.Section).Keywords().Select(pair => pair.Value).ToList());
                ControlValueSetter.Select(widthControl, this.Section.memberData.OverlapWidth.ToString(new CultureInfo(StringTable.GetString306())));
            }

            var offsetControl = this.offsetCell.GetControl() as SelectControl;

            if (offsetControl != null)
            {
                offsetControl.Items.Clear();
                CollectionHelper.AddRange(offsetControl.Items, this.Section.Width().Select(pair => pair.Value).ToList());
                ControlValueSetter.Select(offsetControl, this.Section.memberData.UpperPointOffset.ToString(new CultureInfo(StringTable.GetString306())));
            }
        }

        public void SetCount(int count)
        {
            // The count is formatted with the current culture, unlike the offset values, which use
            // the table culture.
            ControlValueSetter.Select(this.selector, count.ToString());
        }

        /// <summary>
        /// Selects the offset item whose text equals the value formatted with the table culture.
        /// Nothing happens if the offset control is not a SelectControl.
        /// </summary>
        public void SetRealText(double value)
        {
            var offsetControl = this.offsetCell.GetControl() as SelectControl;

            if (offsetControl != null)
            {
                ControlValueSetter.Select(offsetControl, value.ToString(new CultureInfo(StringTable.GetString306())));
            }
        }
    }
}
