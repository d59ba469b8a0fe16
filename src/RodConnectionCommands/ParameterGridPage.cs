/*
 * Shows six dimensions of the current profile as read-only rows, next to a text input panel that
 * chooses the item. BuildContent binds the rows to placeholder parameters and locks them. Refresh
 * rebinds them to Profile.Parameters and updates the panel, all under the isUpdating flag. Edits
 * in the panel flow into Profile.CurrentItem and Caption. Caption changes and source events
 * trigger Refresh, and the panel's ItemChanged is re-raised as Changed. Refresh dereferences the
 * bindings and inputPanel without null checks, so it assumes BuildContent and CreateInputPanel
 * have already run.
 */
namespace RodConnectionCommands
{
    using System;
    using ChangeEventArgs = m.Connections.ChangeEventArgs;
    using A;
    using BindingEntry = A.Connections.BindingEntry;
    using ParameterBinder = A.Connections.ParameterBinder;
    using a;
    using App.Strings;
    using c;
    using D;
    using j;
    using K;
    using m;
    using RodConnections;
    using Parameter = TFlex.Model.Parameter;

    /// <summary>
    /// Page that shows the dimensions of the selected profile read-only.
    /// </summary>
    public class ParameterGridPage : FileTabBase
    {
        /// <summary>
        /// Assigned through ref in BuildContent. Refresh binds each one to a member of
        /// Profile.Parameters.
        /// </summary>
        private ParameterBinding2 _insetBinding;
        private ParameterBinding2 _depthBinding;
        private ParameterBinding2 _toleranceBinding;
        private ParameterBinding2 _offsetBinding;
        private ParameterBinding2 _ratioBinding;
        private ParameterBinding2 _weightBinding;

        public ParameterGridPage(
            ServiceContainer services,
            ParameterBinder binder,
            ProfileParameters profile)
            : base(services, binder, profile, UiStrings.StringResource74)
        {
        }

        /// <summary>
        /// Raised only from OnPanelItemChanged, whenever the panel reports a different item.
        /// </summary>
        public override event EventHandler Changed;

        /// <summary>
        /// Placeholders that give the rows their initial values until Refresh binds the real
        /// parameters.
        /// </summary>
        public Parameter Length { get; } = new Parameter(0d);

        public Parameter Width2 { get; } = new Parameter(0d);

        public Parameter Height2 { get; } = new Parameter(0d);

        public Parameter Depth2 { get; } = new Parameter(0d);

        public Parameter Radius2 { get; } = new Parameter(0d);

        public Parameter Offset2 { get; } = new Parameter(0d);

        private ProfileParameters Profile => Provider as ProfileParameters;

        public override void InitializeView()
        {
            base.InitializeView();
            // Subscribes after base initialization, so from then on every caption change on the
            // profile refreshes the page.
            Profile.CaptionChanged += OnProfileChanged;
        }

        private void OnProfileChanged(object sender, EventArgs e)
        {
            if (isUpdating)
            {
                return;
            }

            Refresh();
        }

        public override void Refresh()
        {
            if (isUpdating)
            {
                return;
            }

            // While this flag is set, the panel and source handlers return early, so values pushed
            // into the controls here are not written back to Profile.
            isUpdating = true;
            inputPanel.UpdateWithParameter(Profile.Title(), Profile.Caption(), Profile.CurrentItem, true);
            var parameters = Profile.Parameters;
            _insetBinding.Bind((Parameter)parameters.Inset);
            _depthBinding.Bind((Parameter)parameters.Depth);
            _toleranceBinding.Bind((Parameter)parameters.Tolerance);
            _offsetBinding.Bind((Parameter)parameters.Offset);
            _ratioBinding.Bind((Parameter)parameters.Ratio);
            _weightBinding.Bind((Parameter)parameters.Weight);
            isUpdating = false;
        }

        /// <summary>
        /// Passes the value and text straight to the input panel.
        /// </summary>
        public void ApplyValue(ConnectionValue value, string text)
        {
            inputPanel.SetParameter(value, text);
        }

        protected override void CreateInputPanel()
        {
            inputPanel = new TextInputPanel(
                context,
                true,
                Profile.CurrentItem,
                DocumentService.GetActiveDocument(),
                Profile,
                IsSupportedFile);
            // ValueChanged replaces the profile's current item, and ItemChanged is forwarded to
            // this page's Changed event.
            inputPanel.ValueChanged += OnPanelValueChanged;
            inputPanel.ItemChanged += OnPanelItemChanged;
        }

        private void OnPanelValueChanged(object sender, ValueChangedArgs e)
        {
            if (isUpdating)
            {
                return;
            }

            // Wraps the chosen value in a new AngleRodParameters as the current item, then stores
            // the panel's text as the caption.
            Profile.CurrentItem = new AngleRodParameters(e.Value, null, null, StringTable.GetString86());
            Profile.Caption(e.Text);
        }

        protected override void ApplyPanelValue(object sender, ChangeEventArgs e)
        {
            if (isUpdating)
            {
                return;
            }

            Profile.Caption(e.Value);
        }

        protected override void OnSourceChanged(object sender, string source)
        {
            if (isUpdating)
            {
                return;
            }

            Refresh();
        }

        protected override void OnSourceSelected(object sender, string source)
        {
            if (isUpdating)
            {
                return;
            }

            Refresh();
        }

        protected override void BuildContent()
        {
            var buildContext = new BuildContext();
            extraControl = new ControlBuilder(buildContext, ParameterBinder.GetLayout(), 6, ParameterBinder.GetStyle());
            extraControl.AddEntries(new BindingEntry[]
            {
                options.AddParameter(StringTable.GetString68(), string.Empty, Length, new BoxedValue(StringTable.GetString68()), ref _insetBinding),
                options.AddParameter(StringTable.GetString111(), string.Empty, Width2, new BoxedValue(StringTable.GetString111()), ref _depthBinding),
                options.AddParameter(StringTable.GetString66(), string.Empty, Height2, new BoxedValue(StringTable.GetString66()), ref _toleranceBinding),
                options.AddParameter(StringTable.GetString584(), string.Empty, Depth2, new BoxedValue(StringTable.GetString584()), ref _offsetBinding),
                options.AddParameter(StringTable.GetString585(), string.Empty, Radius2, new BoxedValue(StringTable.GetString585()), ref _ratioBinding),
                options.AddParameter(StringTable.GetString586(), string.Empty, Offset2, new BoxedValue(StringTable.GetString586()), ref _weightBinding),
            });
            // Marks all six rows read-only. Their values change only through Refresh.
            options.SetEditable(_insetBinding, false);
            options.SetEditable(_depthBinding, false);
            options.SetEditable(_toleranceBinding, false);
            options.SetEditable(_offsetBinding, false);
            options.SetEditable(_ratioBinding, false);
            options.SetEditable(_weightBinding, false);
        }

        private void OnPanelItemChanged(object sender, EventArgs e)
        {
            // Uses the null-conditional invoke, so the event is skipped when nothing is
            // subscribed.
            Changed?.Invoke(this, e);
        }
    }
}
