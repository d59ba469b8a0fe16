/*
 * Drives a file tab that edits a RodConnectionViewModel through a text input panel and seven
 * numeric parameter bindings. BuildContent creates the bindings, InitializeView subscribes to
 * model events and attaches the bindings, and Refresh pushes the model's title, caption, profile,
 * connection type and parameter values back into the view. Control edits reach the model through
 * the *_Changed setters, while the isUpdating flag, checked by most handlers, keeps a refresh or
 * edit from triggering another. ApplyDirection shows the spacing, count and angle bindings only
 * for a horizontal direction.
 */
using ConnectionValue = D.ConnectionValue;
using ParameterBinder = A.Connections.ParameterBinder;
using ParameterBinding2 = a.ParameterBinding2;
using ServiceContainer = c.ServiceContainer;
using ValueChangedArgs = K.ValueChangedArgs;
using AngleRodParameters = D.AngleRodParameters;
using BindingEntry = A.Connections.BindingEntry;
using BoxedValue = A.BoxedValue;
using BuildContext = a.BuildContext;
using ControlBuilder = a.ControlBuilder;
using DocumentService = j.DocumentService;
namespace ParameterDialogs
{
	using System;
	using ChangeEventArgs = m.Connections.ChangeEventArgs;
	using App.Strings;
	using Bindings;
	using Documents;
	using Events;
	using Localization;
	using Notifications;
	using Profiles;
	using RodConnectionCommands;
	using RodConnections;
	using Services;
	using Parameter = TFlex.Model.Parameter;
	using StringTable = App.Strings.StringTable;

	public class ParameterPanel2 : FileTabBase
	{
		/// <summary>
		/// Assigned through ref arguments in BuildContent; each is null until then, and all uses
		/// here either null-check it or use the null-conditional operator.
		/// </summary>
		private ParameterBinding2 widthBinding;
		private ParameterBinding2 heightBinding;
		private ParameterBinding2 depthBinding;
		private ParameterBinding2 offsetBinding;
		private ParameterBinding2 spacingBinding;
		private ParameterBinding2 countBinding;
		private ParameterBinding2 angleBinding;

		/// <summary>
		/// Backing values handed to ControlStateFactory.Create in BuildContent; each starts at 0.
		/// </summary>
		private readonly Parameter widthParameter = new Parameter(0d);
		private readonly Parameter heightParameter = new Parameter(0d);
		private readonly Parameter depthParameter = new Parameter(0d);
		private readonly Parameter offsetParameter = new Parameter(0d);
		private readonly Parameter spacingParameter = new Parameter(0d);
		private readonly Parameter countParameter = new Parameter(0d);
		private readonly Parameter angleParameter = new Parameter(0d);

		public ParameterPanel2(
			ServiceContainer services,
			ParameterBinder binder,
			RodConnectionViewModel model
		) : base(services, binder, model, UiStrings.StringResource07)
		{
		}

		/// <summary>
		/// Raised only from OnItemChanged, with this panel as the sender.
		/// </summary>
		public override event EventHandler Changed;

		/// <summary>
		/// Yields null when the provider is not a RodConnectionViewModel; RefreshParametersView
		/// returns early in that case.
		/// </summary>
		private RodConnectionViewModel Model => Provider as RodConnectionViewModel;

		public Parameter WidthParameter => widthParameter;

		public Parameter HeightParameter => heightParameter;

		public Parameter DepthParameter => depthParameter;

		public Parameter OffsetParameter => offsetParameter;

		public Parameter SpacingParameter => spacingParameter;

		public Parameter CountParameter => countParameter;

		public Parameter AngleParameter => angleParameter;

		/// <summary>
		/// Base initialisation runs first. Caption changes then trigger a full Refresh, while
		/// direction changes only re-apply visibility.
		/// </summary>
		public override void InitializeView()
		{
			base.InitializeView();
			Model.CaptionChanged += OnValueChanged;
			Model.DirectionChanged += OnDirectionChanged;
			LinkParameters();
		}

		private void LinkParameters()
		{
			AttachParameter(widthBinding, new Action<double>(WidthValue_Changed));
			AttachParameter(heightBinding, new Action<double>(HeightValue_Changed));
			AttachParameter(depthBinding, new Action<double>(DepthValue_Changed));
			AttachParameter(offsetBinding, new Action<double>(OffsetValue_Changed));
			AttachParameter(spacingBinding, new Action<double>(SpacingValue_Changed));
			AttachParameter(countBinding, new Action<double>(CountValue_Changed));
			AttachParameter(angleBinding, new Action<double>(AngleValue_Changed));
		}

		/// <summary>
		/// ObjectValueChanged pushes the binding's current value into the model without raising
		/// isUpdating. ControlValueChanged raises the flag around the write, so refresh paths
		/// triggered by the model are skipped.
		/// </summary>
		private void AttachParameter(ParameterBinding2 binding, Action<double> action)
		{
			if (binding == null)
			{
				return;
			}

			binding.PreventEmptyValue(false);
			binding.ObjectValueChanged += (sender, e) =>
			{
				if (isUpdating)
				{
					return;
				}

				action(binding.GetValue());
			};
			binding.ObjectVisibilityChanged += (sender, e) => binding.UpdateVisibility();
			binding.ControlValueChanged += (sender, e) =>
			{
				if (isUpdating)
				{
					return;
				}

				isUpdating = true;
				action(e.Value);
				isUpdating = false;
			};
		}

		private void OnValueChanged(object sender, EventArgs e)
		{
			if (isUpdating)
			{
				return;
			}

			Refresh();
		}

		/// <summary>
		/// Does nothing if an update is already running. Otherwise it updates the input panel, then
		/// visibility for the current ConnectionType, then the binding values, all with isUpdating
		/// held so none of these writes flows back into the model.
		/// </summary>
		public override void Refresh()
		{
			if (isUpdating)
			{
				return;
			}

			isUpdating = true;
			inputPanel.UpdateWithParameter(Model.Title(), Model.Caption(), Model.SelectedProfile, true);
			ApplyDirection(Model.ConnectionType);
			RefreshParametersView();
			isUpdating = false;
		}

		/// <summary>
		/// Each binding is set from a model member cast to Parameter. These members differ from the
		/// properties the *_Changed setters write, so a refresh reads one set of members while
		/// edits go to another.
		/// </summary>
		private void RefreshParametersView()
		{
			if (Model == null)
			{
				return;
			}

			widthBinding?.Set((Parameter)Model.Aliases);
			heightBinding?.Set((Parameter)Model.Keywords);
			depthBinding?.Set((Parameter)Model.Records);
			offsetBinding?.Set((Parameter)Model.SelectedRecords);
			spacingBinding?.Set((Parameter)Model.Synonyms);
			countBinding?.Set((Parameter)Model.Layout);
			angleBinding?.Set((Parameter)Model.Info);
		}

		private void OnDirectionChanged(object sender, AxisDirection direction)
		{
			if (isUpdating)
			{
				return;
			}

			ApplyDirection(direction);
		}

		/// <summary>
		/// Example: AxisDirection.Vertical hides the spacing, count and angle bindings, while
		/// width, height, depth and offset keep their current visibility.
		/// </summary>
		private void ApplyDirection(AxisDirection direction)
		{
			inputPanel.UpdateVisibilityByKind(direction);
			bool isHorizontal = direction == AxisDirection.Horizontal;
			ControlStateFactory.SetVisible(spacingBinding, isHorizontal);
			ControlStateFactory.SetVisible(countBinding, isHorizontal);
			ControlStateFactory.SetVisible(angleBinding, isHorizontal);
		}

		protected override void CreateInputPanel()
		{
			// The last argument is a filter that keeps only items whose type name, looked up
			// through ItemTypeNames, equals StringTable.GetString589().
			inputPanel = new TextInputPanel(
				context,
				true,
				Model.SelectedProfile,
				DocumentService.GetActiveDocument(),
				Model,
				item => ItemTypeNames.GetName(item.Description.Type) == StringTable.GetString589());
			inputPanel.ProfileChanged += OnProfileChanged;
			inputPanel.ItemChanged += OnItemChanged;
		}

		private void OnProfileChanged(object sender, ValueChangedArgs e)
		{
			if (isUpdating)
			{
				return;
			}

			// The profile is stored first, wrapped with two null arguments and a fixed string, and
			// the caption is taken from the event text afterwards.
			Model.SelectedProfile = new AngleRodParameters(e.Profile, null, null, StringTable.GetString86());
			Model.Caption(e.Text);
		}

		protected override void ApplyPanelValue(object sender, ChangeEventArgs e)
		{
			if (isUpdating)
			{
				return;
			}

			Model.Caption(e.Text);
		}

		/// <summary>
		/// Changing or selecting a source both rebuild the whole view through Refresh.
		/// </summary>
		protected override void OnSourceChanged(object sender, string e)
		{
			if (isUpdating)
			{
				return;
			}

			Refresh();
		}

		protected override void OnSourceSelected(object sender, string e)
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
			// The 7 passed here equals the number of entries added below; the ref arguments fill
			// the binding fields that InitializeView attaches.
			extraControl = new ControlBuilder(buildContext, ParameterBinder.GetDefaultStyle(), 7, ParameterBinder.GetValueStyle());
			extraControl.AddRange(new BindingEntry[]
			{
				ControlStateFactory.Create(
					StringTable.GetString320(),
					E.ResourceStrings.WidthIcon(),
					WidthParameter,
					new BoxedValue(StringTable.GetString320()),
					ref widthBinding),
				ControlStateFactory.Create(
					StringTable.GetString64(),
					E.ResourceStrings.HeightIcon(),
					HeightParameter,
					new BoxedValue(StringTable.GetString64()),
					ref heightBinding),
				ControlStateFactory.Create(
					StringTable.GetString68(),
					E.ResourceStrings.DepthIcon(),
					DepthParameter,
					new BoxedValue(StringTable.GetString68()),
					ref depthBinding),
				ControlStateFactory.Create(
					StringTable.GetString111(),
					E.ResourceStrings.DepthIcon(),
					OffsetParameter,
					new BoxedValue(StringTable.GetString111()),
					ref offsetBinding),
				ControlStateFactory.Create(
					StringTable.GetString563(),
					E.ResourceStrings.SpacingIcon(),
					SpacingParameter,
					new BoxedValue(StringTable.GetString563()),
					ref spacingBinding),
				ControlStateFactory.Create(
					StringTable.GetString564(),
					E.ResourceStrings.CountIcon(),
					CountParameter,
					new BoxedValue(StringTable.GetString564()),
					ref countBinding),
				ControlStateFactory.Create(
					StringTable.GetString565(),
					E.ResourceStrings.AngleIcon(),
					AngleParameter,
					new BoxedValue(StringTable.GetString565()),
					ref angleBinding)
			});
		}

		/// <summary>
		/// Forwards directly to the input panel without checking isUpdating.
		/// </summary>
		public void SetValue(ConnectionValue value, string text)
		{
			inputPanel.SetParameter(value, text);
		}

		/// <summary>
		/// Each setter writes a binding's value into one model property, for example the width
		/// binding into CarrierLength.
		/// </summary>
		private void WidthValue_Changed(double value) => Model.CarrierLength = value;

		private void HeightValue_Changed(double value) => Model.CarrierWallThickness = value;

		private void DepthValue_Changed(double value) => Model.FlangeWidth = value;

		private void OffsetValue_Changed(double value) => Model.NeckHeight = value;

		private void SpacingValue_Changed(double value) => Model.AttachedLength = value;

		private void CountValue_Changed(double value) => Model.BottomThickness = value;

		private void AngleValue_Changed(double value) => Model.FlangeHeight = value;

		/// <summary>
		/// Re-raises the input panel's item change as this tab's Changed event, passing the
		/// original arguments through.
		/// </summary>
		private void OnItemChanged(object sender, EventArgs e)
		{
			Changed?.Invoke(this, e);
		}
	}
}
