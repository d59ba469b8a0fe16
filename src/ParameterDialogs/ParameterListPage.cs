/*
 * Shows a dialog tab with a text input panel and five dimension rows for a rod connection model,
 * and keeps both in step with the model. BuildContent creates the rows and their bindings,
 * CreateInputPanel wires up the panel, and Refresh pushes the model's title, caption, info and rod
 * parameters into them. Edits flow the other way through the panel handlers, which write the
 * caption or current item back to the model. The inherited isUpdating flag is set during Refresh,
 * so handlers fired by that refresh return early instead of writing the same values back.
 */
using ChangeEventArgs = m.Connections.ChangeEventArgs;
using System;
using A;
using ParameterBinder = A.Connections.ParameterBinder;
using a;
using App.Strings;
using c;
using D;
using j;
using K;
using m;
using RodConnectionCommands;
using RodConnections;

namespace ParameterDialogs
{
    /// <summary>
    /// Виджеты управления 
    /// </summary>
    public class ParameterListPage : FileTabBase
    {
        /// <summary>
        /// Each binding is assigned by options.Create through its ref argument in BuildContent, so
        /// BuildContent has to run before Refresh, or SetParameter would be called on null.
        /// </summary>
        private ParameterBinding2 lengthBinding;
        private ParameterBinding2 widthBinding;
        private ParameterBinding2 heightBinding;
        private ParameterBinding2 depthBinding;
        private ParameterBinding2 radiusBinding;

        /// <summary>
        /// Модель соединения стержней
        /// </summary>
        private ReportModel Model => Provider as ReportModel;

        /// <summary>
        /// Placeholder parameters with value 0, handed to the rows when they are built; Refresh
        /// later gives each binding the matching rod parameter from the model.
        /// </summary>
        public TFlex.Model.Parameter Length { get; } = new TFlex.Model.Parameter(0d);

        public TFlex.Model.Parameter Width { get; } = new TFlex.Model.Parameter(0d);

        public TFlex.Model.Parameter Height { get; } = new TFlex.Model.Parameter(0d);

        public TFlex.Model.Parameter Depth { get; } = new TFlex.Model.Parameter(0d);

        public TFlex.Model.Parameter Radius { get; } = new TFlex.Model.Parameter(0d);

        /// <inheritdoc/>
        public override event EventHandler Changed;

        /// <param name="container">Контейнер служб</param>
        /// <param name="binder">Связыватель параметров</param>
        /// <param name="model">Модель, через которую происходит взаимодействие между представлением и данными.</param>
        public ParameterListPage(ServiceContainer container, ParameterBinder binder, ReportModel model) : base(container, binder, model, UiStrings.StringResource74) { }

        /// <inheritdoc/>
        public override void Refresh()
        {
            if (isUpdating)
            {
                return;
            }
            // The flag is set before the panel and bindings are touched, so events raised by these
            // updates see it and return early.
            isUpdating = true;

            // Title, caption and info are read from the model again on every refresh.
            inputPanel.UpdateWithParameter(Model.Title(), Model.Caption(), Model.Info(), true);
            // Each row takes its parameter from the object returned by Model.GetGuid(), which is
            // looked up again for each line.
            lengthBinding.SetParameter(Model.GetGuid().RodLengthParameter());
            widthBinding.SetParameter(Model.GetGuid().RodWidthParameter());
            heightBinding.SetParameter(Model.GetGuid().RodHeightParameter());
            depthBinding.SetParameter(Model.GetGuid().RodDepthParameter());
            radiusBinding.SetParameter(Model.GetGuid().RodRadiusParameter());

            isUpdating = false;
        }

        /// <summary>
        /// Передать значение и текст в панель ввода
        /// </summary>
        public void SetText(ConnectionValue value, string text)
        {
            inputPanel.SetParameter(value, text);
        }

        /// <inheritdoc/>
        protected override void ApplyPanelValue(object sender, ChangeEventArgs e)
        {
            // Skipped during Refresh, so the caption the model has just supplied is not written
            // back to it.
            if (isUpdating)
            {
                return;
            }

            ((RodViewModelBase)Model).Caption(e.Value);
        }

        /// <inheritdoc/>
        protected override void CreateInputPanel()
        {
            // Replaces any earlier panel; the handlers below are attached to this new instance
            // only.
            inputPanel = new TextInputPanel(context, true, Model.Info(), DocumentService.GetActive(), Model, IsSupportedFile);
            inputPanel.ValueChanged += OnItemChanged;
            // Changed is forwarded by OnPanelChanged to this page's own Changed event.
            inputPanel.Changed += OnPanelChanged;
        }

        /// <inheritdoc/>
        public override void InitializeView()
        {
            // Base initialization runs first, then the page starts listening for expansion changes
            // on the model.
            base.InitializeView();
            Model.ExpandedChanged += OnModelExpandedChanged;
        }

        /// <inheritdoc/>
        protected override void OnSourceChanged(object sender, string e)
        {
            if (isUpdating)
            {
                return;
            }

            // A change of source triggers a full refresh of the panel and all five rows.
            Refresh();
        }

        /// <inheritdoc/>
        protected override void OnSourceSelected(object sender, string e)
        {
            if (isUpdating)
            {
                return;
            }

            // A source selection triggers the same full refresh as a source change.
            Refresh();
        }

        /// <summary>
        /// Обработчик события изменения модели
        /// </summary>
        private void OnModelExpandedChanged(object sender, EventArgs e)
        {
            if (isUpdating)
            {
                return;
            }

            // Only the input panel is refreshed here; the dimension rows keep their current
            // parameters.
            inputPanel.UpdateWithParameter(Model.Title(), Model.Caption(), Model.Info(), true);
        }

        /// <summary>
        /// Обработчик события выбора элемента в панели ввода
        /// </summary>
        private void OnItemChanged(object sender, ValueChangedArgs e)
        {
            if (isUpdating)
            {
                return;
            }

            // The new current item is built from the chosen entry's name, and then the caption
            // takes the entry's text.
            Model.SetCurrentItem(new AngleRodParameters(e.Name, null, null, StringTable.GetString86()));
            ((RodViewModelBase)Model).Caption(e.Text);
        }

        /// <inheritdoc/>
        protected override void BuildContent()
        {
            var buildContext = new BuildContext();
            // The builder is kept in extraControl; rows are added in the order length, width,
            // height, depth, radius.
            extraControl = new ControlBuilder(buildContext, ParameterBinder.DefaultColumns(), 5, ParameterBinder.DefaultStyle());
            extraControl.Add(
                options.Create(StringTable.GetString68(), string.Empty, Length, new BoxedValue(StringTable.GetString68()), ref lengthBinding),
                options.Create(StringTable.GetString111(), string.Empty, Width, new BoxedValue(StringTable.GetString111()), ref widthBinding),
                options.Create(StringTable.GetString66(), string.Empty, Height, new BoxedValue(StringTable.GetString66()), ref heightBinding),
                options.Create(StringTable.GetString584(), string.Empty, Depth, new BoxedValue(StringTable.GetString584()), ref depthBinding),
                options.Create(StringTable.GetString566(), string.Empty, Radius, new BoxedValue(StringTable.GetString566()), ref radiusBinding));
            // Four of the five rows are hidden, so only the radius row is shown; the hidden rows'
            // bindings still exist and still receive parameters in Refresh.
            options.SetVisible(lengthBinding, false);
            options.SetVisible(heightBinding, false);
            options.SetVisible(depthBinding, false);
            options.SetVisible(widthBinding, false);
        }

        /// <summary>
        /// Передать событие изменения панели ввода подписчикам
        /// </summary>
        private void OnPanelChanged(object sender, EventArgs e)
        {
            // Re-raised with this page as sender; nothing happens when there are no subscribers.
            Changed?.Invoke(this, e);
        }
    }
}
