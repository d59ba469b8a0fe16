/*
 * Builds and drives a dialog page that edits a RodConnectionViewModel. CreateSelectionFrame lays
 * out a rod-count selector above eleven numeric parameter bindings, and CreateOptionsFrame adds a
 * checkbox plus two selectors filled from the model's Aliases and Keywords. SubscribeEvents wires
 * control events to handlers that write into the model, and model events to handlers that refresh
 * controls, so both frames must be built before it runs. Reload copies model state into every
 * control, and UpdateRodVisibility shows or hides four bindings by RodCount. The suppressEvents
 * flag, checked by every handler here, stops a write in one direction from echoing back through
 * the other.
 */
using ParameterBinder = A.Connections.ParameterBinder;
using ParameterBinding2 = a.ParameterBinding2;
using BindingEntry = A.Connections.BindingEntry;
using BoxedValue = A.BoxedValue;
using BuildContext = a.BuildContext;
using CollectionHelper = H.CollectionHelper;
using ControlBuilder = a.ControlBuilder;
using FrameFactory = Q.FrameFactory;
using GridCheckHelper = H.GridCheckHelper;
using Styles = h;
namespace ParameterDialogs
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.Linq;
	using App.Strings;
	using Bindings;
	using Frames;
	using Helpers;
	using Localization;
	using RodConnectionCommands;
	using RodConnections;
	using TFlex.Dialogs;
	using Parameter = TFlex.Model.Parameter;
	using StringTable = App.Strings.StringTable;

	public class ParameterDialog : DialogPageBase
	{
		/// <summary>
		/// Each binding is assigned through a ref argument in CreateSelectionFrame and stays null
		/// until then; AttachParameter, ReloadParameters and UpdateRodVisibility all skip a null
		/// binding instead of failing.
		/// </summary>
		private ParameterBinding2 capHeightBinding;
		private ParameterBinding2 neckWidthBinding;
		private ParameterBinding2 capWidthBinding;
		private ParameterBinding2 boreDiameterBinding;
		private ParameterBinding2 boreDepthBinding;
		private ParameterBinding2 threadLengthBinding;
		private ParameterBinding2 threadDiameterBinding;
		private ParameterBinding2 sealHeightBinding;
		private ParameterBinding2 sealWidthBinding;
		private ParameterBinding2 offsetLengthBinding;
		private ParameterBinding2 offsetWidthBinding;

		/// <summary>
		/// Backing values for the eleven bindings, each starting at 0. Each is exposed through a
		/// property below, and that property is what CreateSelectionFrame passes to
		/// BindingFactory.Create.
		/// </summary>
		private readonly Parameter layoutParameter = new Parameter(0d);
		private readonly Parameter endParameter = new Parameter(0d);
		private readonly Parameter rangeSettingsParameter = new Parameter(0d);
		private readonly Parameter widthParameter = new Parameter(0d);
		private readonly Parameter heightParameter = new Parameter(0d);
		private readonly Parameter depthParameter = new Parameter(0d);
		private readonly Parameter radiusParameter = new Parameter(0d);
		private readonly Parameter thicknessParameter = new Parameter(0d);
		private readonly Parameter offsetParameter = new Parameter(0d);
		private readonly Parameter spacingParameter = new Parameter(0d);
		private readonly Parameter angleParameter = new Parameter(0d);

		public ParameterDialog(ParameterBinder binder, RodConnectionViewModel model)
			: base(binder, model, UiStrings.StringResource08)
		{
		}

		/// <summary>
		/// Yields null when the base model is not a RodConnectionViewModel; UpdateRodVisibility,
		/// ReloadParameters and ReloadSelectors return early in that case.
		/// </summary>
		private RodConnectionViewModel Model => model as RodConnectionViewModel;

		/// <summary>
		/// The new modifier hides an inherited member of the same name, so code in this class that
		/// writes BuildLayout gets this parameter.
		/// </summary>
		public new Parameter BuildLayout => layoutParameter;

		public Parameter EndParameter => endParameter;

		/// <summary>
		/// Hides the inherited CreateRangeSettings; CreateOptionsFrame still reaches the base
		/// member explicitly through base.CreateRangeSettings().
		/// </summary>
		public new Parameter CreateRangeSettings => rangeSettingsParameter;

		public Parameter WidthParameter => widthParameter;

		public Parameter HeightParameter => heightParameter;

		public Parameter DepthParameter => depthParameter;

		public Parameter RadiusParameter => radiusParameter;

		public Parameter ThicknessParameter => thicknessParameter;

		public Parameter OffsetParameter => offsetParameter;

		public Parameter SpacingParameter => spacingParameter;

		public Parameter AngleParameter => angleParameter;

		/// <summary>
		/// Runs once the page is built: rows 2 and 3 of the inherited grid are hidden, then the
		/// rod-dependent bindings are matched to the current RodCount.
		/// </summary>
		protected override void OnBuilt()
		{
			GridCheckHelper.SetRowVisible(grid, 2, false);
			GridCheckHelper.SetRowVisible(grid, 3, false);
			UpdateRodVisibility();
		}

		protected override FrameControl CreateSelectionFrame()
		{
			// The 11 passed here equals the number of entries added just below.
			var builder = new ControlBuilder(new BuildContext(), ParameterBinder.GetDefaultStyle(), 11, ParameterBinder.GetValueStyle());
			// Each entry pairs a caption string, an icon and a backing parameter, and stores the
			// binding it creates in the matching field through the ref argument. The fields are
			// filled only here, so LinkParameters can attach nothing until this method has run.
			builder.AddRange(new BindingEntry[]
			{
				BindingFactory.Create(
					StringTable.GetString66(),
					E.ResourceStrings.CapHeightIcon(),
					BuildLayout,
					new BoxedValue(StringTable.GetString66()),
					ref capHeightBinding),
				BindingFactory.Create(
					StringTable.GetString566(),
					E.ResourceStrings.NeckWidthIcon(),
					EndParameter,
					new BoxedValue(StringTable.GetString566()),
					ref neckWidthBinding),
				BindingFactory.Create(
					StringTable.GetString67(),
					E.ResourceStrings.CapWidthIcon(),
					CreateRangeSettings,
					new BoxedValue(StringTable.GetString67()),
					ref capWidthBinding),
				BindingFactory.Create(
					StringTable.GetString71(),
					E.ResourceStrings.BoreDiameterIcon(),
					WidthParameter,
					new BoxedValue(StringTable.GetString71()),
					ref boreDiameterBinding),
				BindingFactory.Create(
					StringTable.GetString72(),
					E.ResourceStrings.BoreDepthIcon(),
					HeightParameter,
					new BoxedValue(StringTable.GetString72()),
					ref boreDepthBinding),
				BindingFactory.Create(
					StringTable.GetString211(),
					E.ResourceStrings.ThreadLengthIcon(),
					DepthParameter,
					new BoxedValue(StringTable.GetString211()),
					ref threadLengthBinding),
				BindingFactory.Create(
					StringTable.GetString210(),
					E.ResourceStrings.ThreadDiameterIcon(),
					RadiusParameter,
					new BoxedValue(StringTable.GetString210()),
					ref threadDiameterBinding),
				BindingFactory.Create(
					StringTable.GetString209(),
					E.ResourceStrings.SealHeightIcon(),
					ThicknessParameter,
					new BoxedValue(StringTable.GetString209()),
					ref sealHeightBinding),
				BindingFactory.Create(
					StringTable.GetString212(),
					E.ResourceStrings.SealWidthIcon(),
					OffsetParameter,
					new BoxedValue(StringTable.GetString212()),
					ref sealWidthBinding),
				BindingFactory.Create(
					StringTable.GetString65(),
					E.ResourceStrings.OffsetLengthIcon(),
					SpacingParameter,
					new BoxedValue(StringTable.GetString65()),
					ref offsetLengthBinding),
				BindingFactory.Create(
					StringTable.GetString69(),
					E.ResourceStrings.OffsetWidthIcon(),
					AngleParameter,
					new BoxedValue(StringTable.GetString69()),
					ref offsetWidthBinding)
			});

			var label = new StaticTextControl
			{
				Text = E.ResourceStrings.RodCountLabel(),
			};

			// The selector is shared with SubscribeEvents and ReloadSelectors; its items are the
			// values of the model's Synonyms(), cleared first so no earlier entries remain.
			selector = new SelectControl
			{
				Mode = default(SelectControlMode),
			};
			selector.Items.Clear();
			CollectionHelper.AddRange(
				selector.Items,
				((RodViewModelBase)Model).Synonyms().Select(_ => _.Value).ToList());

			var selectorRow = new GridControl
			{
				RowCount = 1,
				ColumnCount = 2,
			};
			// The label takes a quarter of the row width and the selector the remaining three
			// quarters.
			selectorRow.WidthRatios[0] = 0.25;
			selectorRow.WidthRatios[1] = 0.75;
			selectorRow.SetControl(0, 0, label);
			selectorRow.SetControl(0, 1, selector);

			// Two stacked rows: the rod-count selector row on top, the generated parameter
			// controls beneath it.
			var layout = new GridControl
			{
				RowCount = 2,
				ColumnCount = 1,
			};
			layout.SetControl(0, 0, selectorRow);
			layout.SetControl(1, 0, builder.Build());

			return FrameFactory.Create(UiStrings.StringResource38, new BaseControl[] { layout });
		}

		protected override FrameControl CreateOptionsFrame()
		{
			secondOption = new ToggleControl
			{
				Text = UiStrings.StringResource34,
				Type = ToggleControlType.CheckBox,
				HorizontalAlignment = HorizontalAlignment.Stretch,
			};

			// Calls the inherited CreateRangeSettings method directly, bypassing the parameter
			// property that hides it in this class.
			rangeEditor = new ControlBuilder(new BuildContext(), base.CreateRangeSettings(), 2, ParameterBinder.GetSelectorStyle());
			// Adds two string selectors, fed by the model's Aliases() and Keywords(), each created
			// with index 0 and a fresh Guid. They are stored in firstInput and secondInput, which
			// the change handlers and ReloadSelectors use later.
			rangeEditor.AddRange(new BindingEntry[]
			{
				BindingFactory.CreateSelector<string>(
					null,
					UiStrings.StringResource40,
					((RodViewModelBase)Model).Aliases(),
					0,
					Guid.NewGuid(),
					ref firstInput),
				BindingFactory.CreateSelector<string>(
					null,
					UiStrings.StringResource43,
					((RodViewModelBase)Model).Keywords(),
					0,
					Guid.NewGuid(),
					ref secondInput)
			});

			// Stacks the checkbox above the two selectors built by rangeEditor.
			var localGridControl = new GridControl
			{
				RowCount = 2,
				ColumnCount = 1,
			};
			localGridControl.SetControl(0, 0, secondOption);
			localGridControl.SetControl(1, 0, rangeEditor.Build());

			return FrameFactory.Create(UiStrings.StringResource09, new BaseControl[] { localGridControl });
		}

		/// <summary>
		/// The preview area is an empty grid, and the toggle frame below is an empty frame.
		/// </summary>
		protected override BaseControl CreatePreviewControl()
			=> new GridControl();

		protected override FrameControl CreateToggleFrame()
			=> new FrameControl();

		/// <param name="sender">Отправитель</param>
		/// <param name="e">Передаваемые аргументы</param>
		[SuppressMessage("Style", "IDE0060:Удалите неиспользуемый параметр", Justification = "<Ожидание>")]
		protected override void OnTextInputChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			// Ignores selection changes raised while the dialog is itself writing controls, for
			// example during Reload.
			if (suppressEvents)
			{
				return;
			}

			// Reads the item's Tag as a string; with no selection or a non-string tag the value is
			// null and Designation is left unchanged.
			var value = e.SelectedItem?.Tag as string;

			if (value != null)
			{
				Model.Designation = value;
			}
		}

		/// <param name="sender">Отправитель</param>
		/// <param name="e">Передаваемые аргументы</param>
		[SuppressMessage("Style", "IDE0060:Удалите неиспользуемый параметр", Justification = "<Ожидание>")]
		protected override void OnSecondInputChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			if (suppressEvents)
			{
				return;
			}

			var value = e.SelectedItem?.Tag as string;
			double value1;

			// Parses with the culture named by StringTable.GetString306(), the same culture
			// ReloadSelectors uses to format Clearance, so a value written there parses back here.
			// If parsing fails, Clearance keeps its old value.
			if (value != null && double.TryParse(
				value,
				NumberStyles.Float,
				new CultureInfo(StringTable.GetString306()),
				out value1))
			{
				Model.Clearance = value1;
			}
		}

		/// <param name="sender">Отправитель</param>
		/// <param name="e">Передаваемые аргументы</param>
		[SuppressMessage("Style", "IDE0060:Удалите неиспользуемый параметр", Justification = "<Ожидание>")]
		protected override void OnSelectorChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			if (suppressEvents)
			{
				return;
			}

			var value = e.SelectedItem?.Tag as string;
			int value1;

			// Integer parse with the same culture: a tag of "3" sets RodCount to 3, while a tag
			// that is not an integer leaves RodCount unchanged.
			if (value != null && int.TryParse(
				value,
				NumberStyles.Integer,
				new CultureInfo(StringTable.GetString306()),
				out value1))
			{
				Model.RodCount = value1;
			}
		}

		/// <summary>
		/// Requires secondOption, firstInput and secondInput to exist already, which means both
		/// frames have been built; only the rod-count selector is null-checked.
		/// </summary>
		protected override void SubscribeEvents()
		{
			secondOption.CheckedChanged += OnSecondOptionChecked;
			firstInput.SelectedItemChanged += OnTextInputChanged;
			secondInput.SelectedItemChanged += OnSecondInputChanged;

			if (selector != null)
			{
				selector.SelectedItemChanged += OnSelectorChanged;
			}

			Model.RodCountChanged += OnRodCountChanged;
			Model.PropertyChanged += OnModelPropertyChanged;
			// Attached last, after the control and model handlers are wired; bindings that are
			// still null at this point are skipped and never connected.
			LinkParameters();
		}

		private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (suppressEvents)
			{
				return;
			}

			// Only the property whose name equals StringTable.GetString567() resynchronises the
			// checkbox; all other property changes are ignored here.
			if (e.PropertyName == StringTable.GetString567())
			{
				// Raising the flag while IsChecked is set keeps OnSecondOptionChecked from writing
				// the same value straight back into the model.
				suppressEvents = true;

				secondOption.IsChecked = Model.IsFrozen();

				suppressEvents = false;
			}
		}

		/// <param name="sender">Отправитель</param>
		/// <param name="e">Передаваемые аргументы</param>
		protected override void OnSecondOptionChecked(object sender, CheckedChangedEventArgs e)
		{
			// Without this guard, setting the checkbox from SyncControlStates or
			// OnModelPropertyChanged would call IsFrozen on the model again.
			if (suppressEvents)
			{
				return;
			}

			((RodViewModelBase)Model).IsFrozen(e.Arg == CheckState.Checked);
		}

		/// <summary>
		/// Connects each binding to the setter that writes its value into the matching model
		/// property, for example capHeightBinding to Model.CapHeight.
		/// </summary>
		private void LinkParameters()
		{
			AttachParameter(capHeightBinding, new Action<double>(CapHeightValue_Changed));
			AttachParameter(neckWidthBinding, new Action<double>(NeckWidthValue_Changed));
			AttachParameter(capWidthBinding, new Action<double>(CapWidthValue_Changed));
			AttachParameter(boreDiameterBinding, new Action<double>(BoreDiameterValue_Changed));
			AttachParameter(boreDepthBinding, new Action<double>(BoreDepthValue_Changed));
			AttachParameter(threadLengthBinding, new Action<double>(ThreadLengthValue_Changed));
			AttachParameter(threadDiameterBinding, new Action<double>(ThreadDiameterValue_Changed));
			AttachParameter(sealHeightBinding, new Action<double>(SealHeightValue_Changed));
			AttachParameter(sealWidthBinding, new Action<double>(SealWidthValue_Changed));
			AttachParameter(offsetLengthBinding, new Action<double>(OffsetLengthValue_Changed));
			AttachParameter(offsetWidthBinding, new Action<double>(OffsetWidthValue_Changed));
		}

		/// <summary>
		/// Wires three events on one binding. ObjectValueChanged pushes the binding's current value
		/// into the model, ObjectVisibilityChanged refreshes its visibility, and
		/// ControlValueChanged pushes the edited value.
		/// </summary>
		private void AttachParameter(ParameterBinding2 binding, Action<double> action)
		{
			if (binding == null)
			{
				return;
			}

			binding.PreventEmptyValue(false);
			// Unlike the control path below, this path does not raise the flag, so handlers in
			// this class that check suppressEvents still react to changes caused by the model
			// write.
			binding.ObjectValueChanged += (sender, e) =>
			{
				if (suppressEvents)
				{
					return;
				}

				action(binding.GetValue());
			};
			binding.ObjectVisibilityChanged += (sender, e) => binding.UpdateVisibility();
			// The flag is held only around the model write, so any notifications the write raises
			// back into this class are ignored.
			binding.ControlValueChanged += (sender, e) =>
			{
				if (suppressEvents)
				{
					return;
				}

				suppressEvents = true;
				action(e.Value);
				suppressEvents = false;
			};
		}

		/// <summary>
		/// Skipped while the dialog is writing controls; otherwise re-selects the rod count in the
		/// selector and updates which bindings are shown.
		/// </summary>
		private void OnRodCountChanged(object sender, int e)
		{
			if (suppressEvents)
			{
				return;
			}

			ReloadSelectors();
			UpdateRodVisibility();
		}

		/// <summary>
		/// Each threshold reveals one more binding. With RodCount 3, the BoreDepth and ThreadLength
		/// bindings are shown, while ThreadDiameter and SealHeight are hidden.
		/// </summary>
		private void UpdateRodVisibility()
		{
			if (Model == null)
			{
				return;
			}

			int rodCount = Model.RodCount;

			if (boreDepthBinding != null)
			{
				BindingFactory.SetVisible(boreDepthBinding, rodCount >= 2);
			}

			if (threadLengthBinding != null)
			{
				BindingFactory.SetVisible(threadLengthBinding, rodCount >= 3);
			}

			if (threadDiameterBinding != null)
			{
				BindingFactory.SetVisible(threadDiameterBinding, rodCount >= 4);
			}

			if (sealHeightBinding != null)
			{
				BindingFactory.SetVisible(sealHeightBinding, rodCount >= 5);
			}
		}

		/// <summary>
		/// Copies the whole model into the controls in order: numeric values, selector contents,
		/// checkbox state, then visibility. The flag is set first so none of these writes reaches
		/// the model handlers.
		/// </summary>
		public void Reload()
		{
			if (suppressEvents)
			{
				return;
			}

			suppressEvents = true;
			ReloadParameters();
			ReloadSelectors();
			SyncControlStates();
			UpdateRodVisibility();
			suppressEvents = false;
		}

		/// <summary>
		/// The base synchronisation runs first. The finally block clears the flag even if reading
		/// IsFrozen throws, so later events are not silently dropped.
		/// </summary>
		protected override void SyncControlStates()
		{
			base.SyncControlStates();
			suppressEvents = true;

			try
			{
				secondOption.IsChecked = Model.IsFrozen();
			}
			finally
			{
				suppressEvents = false;
			}
		}

		/// <summary>
		/// Writes each model value into its binding; this direction mirrors the *_Changed setters
		/// at the end of the class.
		/// </summary>
		private void ReloadParameters()
		{
			if (Model == null)
			{
				return;
			}

			if (capHeightBinding != null)
			{
				capHeightBinding.SetValue(Model.CapHeight);
			}

			if (neckWidthBinding != null)
			{
				neckWidthBinding.SetValue(Model.NeckWidth);
			}

			if (capWidthBinding != null)
			{
				capWidthBinding.SetValue(Model.CapWidth);
			}

			if (boreDiameterBinding != null)
			{
				boreDiameterBinding.SetValue(Model.BoreDiameter);
			}

			if (boreDepthBinding != null)
			{
				boreDepthBinding.SetValue(Model.BoreDepth);
			}

			if (threadLengthBinding != null)
			{
				threadLengthBinding.SetValue(Model.ThreadLength);
			}

			if (threadDiameterBinding != null)
			{
				threadDiameterBinding.SetValue(Model.ThreadDiameter);
			}

			if (sealHeightBinding != null)
			{
				sealHeightBinding.SetValue(Model.SealHeight);
			}

			if (sealWidthBinding != null)
			{
				sealWidthBinding.SetValue(Model.SealWidth);
			}

			if (offsetLengthBinding != null)
			{
				offsetLengthBinding.SetValue(Model.OffsetLength);
			}

			if (offsetWidthBinding != null)
			{
				offsetWidthBinding.SetValue(Model.OffsetWidth);
			}
		}

		/// <summary>
		/// Refills both input selectors from the model and selects the values that match the
		/// current model state.
		/// </summary>
		private void ReloadSelectors()
		{
			if (Model == null)
			{
				return;
			}

			if (selector != null)
			{
				// The parameterless ToString formats RodCount with the current culture before it
				// is matched against the selector items.
				string rodCount = Model.RodCount.ToString();
				Styles.ControlValueSetter.Select(selector, rodCount);
			}

			var firstSelect = firstInput?.GetControl() as SelectControl;

			if (firstSelect != null)
			{
				firstSelect.Items.Clear();
				CollectionHelper.AddRange(
					firstSelect.Items,
					((RodViewModelBase)Model).Aliases().Select(_ => _.Value).ToList());

				// With an empty or null Designation, the refilled list keeps whatever selection
				// the control gives it.
				if (!string.IsNullOrEmpty(Model.Designation))
				{
					Styles.ControlValueSetter.Select(firstSelect, Model.Designation);
				}
			}

			var secondSelect = secondInput?.GetControl() as SelectControl;

			if (secondSelect != null)
			{
				secondSelect.Items.Clear();
				CollectionHelper.AddRange(
					secondSelect.Items,
					((RodViewModelBase)Model).Keywords().Select(_ => _.Value).ToList());

				// Formatted with the same culture OnSecondInputChanged parses with, so the
				// selected item's text matches the model's Clearance.
				string clearance = Model.Clearance.ToString(new CultureInfo(StringTable.GetString306()));
				Styles.ControlValueSetter.Select(secondSelect, clearance);
			}
		}

		/// <summary>
		/// Each of these setters forwards a binding value unchanged into one model property and is
		/// reached only through AttachParameter.
		/// </summary>
		private void CapHeightValue_Changed(double value) => Model.CapHeight = value;

		private void NeckWidthValue_Changed(double value) => Model.NeckWidth = value;

		private void CapWidthValue_Changed(double value) => Model.CapWidth = value;

		private void BoreDiameterValue_Changed(double value) => Model.BoreDiameter = value;

		private void BoreDepthValue_Changed(double value) => Model.BoreDepth = value;

		private void ThreadLengthValue_Changed(double value) => Model.ThreadLength = value;

		private void ThreadDiameterValue_Changed(double value) => Model.ThreadDiameter = value;

		private void SealHeightValue_Changed(double value) => Model.SealHeight = value;

		private void SealWidthValue_Changed(double value) => Model.SealWidth = value;

		private void OffsetLengthValue_Changed(double value) => Model.OffsetLength = value;

		private void OffsetWidthValue_Changed(double value) => Model.OffsetWidth = value;
	}
}
