/*
 * Edits six spacing values of a rod connection model on a tab. A text input panel sits above a
 * six-field grid, and each field is bound both to a local Parameter and to one model property
 * setter. InitializeView runs the base setup, then binds the field handlers, then subscribes to
 * the model. Refresh pushes model values into the fields and recomputes their states. The
 * isUpdating flag is shared by Refresh and the field handlers, so values written in one direction
 * are not echoed back in the other.
 */
using System;
using System.ComponentModel;
using TFlex.Dialogs;
namespace ParameterDialogs
{
    public class SpacingPanel : RodConnections.FileTabBase
    {
        private a.ParameterBinding2 startField;
        private a.ParameterBinding2 endField;
        private a.ParameterBinding2 midField;
        private a.ParameterBinding2 pitchField;
        private a.ParameterBinding2 clearanceField;
        private a.ParameterBinding2 offsetField;
        /// <summary>
        /// Yields null when Provider is not a RodConnectionModel. Refresh and UpdateFieldStates
        /// check for that, but the setters do not.
        /// </summary>
        private RodConnectionCommands.RodConnectionModel ConnectionModel
        {
            get
            {
                return Provider as RodConnectionCommands.RodConnectionModel;
            }
        }
        public TFlex.Model.Parameter StartParameter()
        {
            return startValue;
        }
        public TFlex.Model.Parameter EndParameter()
        {
            return endValue;
        }
        public TFlex.Model.Parameter MidParameter()
        {
            return midValue;
        }
        public TFlex.Model.Parameter PitchParameter()
        {
            return pitchValue;
        }
        public TFlex.Model.Parameter ClearanceParameter()
        {
            return clearanceValue;
        }
        public TFlex.Model.Parameter OffsetParameter()
        {
            return offsetValue;
        }
        /// <summary>
        /// Six readonly Parameters starting at 0.0 back the six fields, so each accessor returns
        /// the same instance every time.
        /// </summary>
        private readonly TFlex.Model.Parameter startValue = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter endValue = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter midValue = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter pitchValue = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter clearanceValue = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter offsetValue = new TFlex.Model.Parameter(0.0);
        public SpacingPanel(c.ServiceContainer services, A.Connections.ParameterBinder binder, RodConnectionCommands.RodConnectionModel connectionModel) : base(services, binder, connectionModel, RodConnections.UiStrings.StringResource41)
        {
        }
        protected override void CreateInputPanel()
        {
            // The input panel receives the same connection model as this tab.
            inputPanel = new RodConnections.TextInputPanel(context, false, null, null, this.ConnectionModel, null);
        }
        protected override void BuildContent()
        {
            a.BuildContext buildContext = new a.BuildContext();
            // Six-entry builder whose fields come back by ref. BindParameterHandlers can only bind
            // them after this has run, because it skips null fields.
            extraControl = new a.ControlBuilder(buildContext, global::A.Connections.ParameterBinder.a(), 6, global::A.Connections.ParameterBinder.C());
            extraControl.A(new A.Connections.BindingEntry[6]
            {
                options.A(App.Strings.StringTable.GetString64(), global::E.ResourceStrings.Oo(), this.StartParameter(), new A.BoxedValue(App.Strings.StringTable.GetString64()), ref startField),
                options.A(App.Strings.StringTable.GetString111(), global::E.ResourceStrings.Oa(), this.EndParameter(), new A.BoxedValue(App.Strings.StringTable.GetString111()), ref endField),
                options.A(App.Strings.StringTable.GetString66(), global::E.ResourceStrings.Od(), this.MidParameter(), new A.BoxedValue(App.Strings.StringTable.GetString66()), ref midField),
                options.A(App.Strings.StringTable.GetString67(), global::E.ResourceStrings.q(), this.PitchParameter(), new A.BoxedValue(App.Strings.StringTable.GetString67()), ref pitchField),
                options.A(App.Strings.StringTable.GetString284(), global::E.ResourceStrings.u(), this.ClearanceParameter(), new A.BoxedValue(App.Strings.StringTable.GetString284()), ref clearanceField),
                options.A(App.Strings.StringTable.GetString285(), global::E.ResourceStrings.V(), this.OffsetParameter(), new A.BoxedValue(App.Strings.StringTable.GetString285()), ref offsetField)
            });
        }
        protected override void LayoutControls()
        {
            // Row 0 holds the input panel and row 1 holds the six-field grid.
            grid.SetControl(0, 0, inputPanel.GetGrid());
            grid.SetControl(1, 0, extraControl.A());
        }
        public override void Refresh()
        {
            // A call made while a field handler or another Refresh is running does nothing.
            if (isUpdating)
                return;
            // base.Refresh runs before isUpdating is set, so it is not covered by this guard.
            base.Refresh();
            isUpdating = true;
            try
            {
                if (this.ConnectionModel != null)
                {
                    // Each field is filled from one model property. Missing fields are skipped
                    // through ?., and states are updated last.
                    startField?.A(this.ConnectionModel.Aliases);
                    endField?.A(this.ConnectionModel.Keywords);
                    midField?.A(this.ConnectionModel.Synonyms);
                    pitchField?.A(this.ConnectionModel.Layout);
                    clearanceField?.A(this.ConnectionModel.Records);
                    offsetField?.A(this.ConnectionModel.SelectedRecords);
                    this.UpdateFieldStates();
                }
            }
            finally
            {
                isUpdating = false;
            }
        }
        public override void InitializeView()
        {
            // The base setup runs first so the fields exist, then the handlers are bound, then the
            // model is subscribed.
            base.InitializeView();
            this.BindParameterHandlers();
            this.SubscribeModel();
        }
        private void SubscribeModel()
        {
            INotifyPropertyChanged notifier = this.ConnectionModel;
            if (notifier != null)
                notifier.PropertyChanged += new PropertyChangedEventHandler(this.OnModelPropertyChanged);
        }
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only one property name triggers an update, and that update touches field states
            // only, not values.
            if (e.PropertyName == App.Strings.StringTable.GetString574())
                this.UpdateFieldStates();
        }
        private void UpdateFieldStates()
        {
            if (this.ConnectionModel == null)
                return;
            // When the finish is Polished, the start and end fields get false and the pitch field
            // gets true. For any other finish it is the reverse. The mid, clearance and offset
            // fields are never touched.
            bool polished = this.ConnectionModel.State() == RodConnections.Finish.Polished;
            if (startField != null)
                options.A(startField, !polished);
            if (endField != null)
                options.A(endField, !polished);
            if (pitchField != null)
                options.A(pitchField, polished);
        }
        private void BindParameterHandlers()
        {
            BindParameter(startField, SetEndWidth);
            BindParameter(endField, SetEndHeight);
            BindParameter(midField, SetFlangeWidth);
            BindParameter(pitchField, SetFlangeHeight);
            BindParameter(clearanceField, SetOffsetX);
            BindParameter(offsetField, SetOffsetY);
        }
        /// <summary>
        /// Same scheme as in ConnectionPanel, but guarded by isUpdating. The value-changed handler
        /// sets the flag during the model write so that Refresh, if triggered, returns at once.
        /// </summary>
        private void BindParameter(a.ParameterBinding2 field, System.Action<double> setValue)
        {
            if (field == null)
                return;
            field.a(false);
            field.C((object sender, System.EventArgs e) =>
            {
                if (isUpdating)
                    return;
                setValue.Invoke(field.K());
            });
            field.B((object sender, System.EventArgs e) =>
            {
                field.G();
            });
            field.A((object sender, TFlex.Dialogs.ValueChangedEventArgs e) =>
            {
                if (isUpdating)
                    return;
                isUpdating = true;
                setValue.Invoke(e.Value);
                isUpdating = false;
            });
        }
        /// <summary>
        /// startField feeds EndWidth, endField feeds EndHeight, and so on in the order of
        /// BindParameterHandlers.
        /// </summary>
        private void SetEndWidth(double value)
        {
            this.ConnectionModel.EndWidth = value;
        }
        private void SetEndHeight(double value)
        {
            this.ConnectionModel.EndHeight = value;
        }
        private void SetFlangeWidth(double value)
        {
            this.ConnectionModel.FlangeWidth = value;
        }
        private void SetFlangeHeight(double value)
        {
            this.ConnectionModel.FlangeHeight = value;
        }
        private void SetOffsetX(double value)
        {
            this.ConnectionModel.OffsetX = value;
        }
        private void SetOffsetY(double value)
        {
            this.ConnectionModel.OffsetY = value;
        }
    }
}
