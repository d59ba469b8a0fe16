/*
 * Builds and drives a dialog panel that edits three shared model objects: a LinearDimension, a
 * BendParameters context and BendFlangeInfo constraints. User edits flow from the parameter table
 * and the decor toggle/select into those objects through value-changed handlers. Refresh pushes
 * model state back into the controls and then rebuilds the preview data. The isUpdating flag
 * separates the two directions, so values written by Refresh are not fed back into the model. The
 * constructor must create controls before filling items and subscribing events. Plan-list events
 * are relayed to public events, and ReleaseResources disposes the preview host.
 */
namespace ParameterDialogs
{
    using Resources2 = global::Localization.Resources2;
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using TFlex.Model;
	using TFlex.Dialogs;
	using H;
	using Gui;
	using a;
	using A;
	using m;
	using App.Text.Railings;
	using App.Fragments;
	using Localization;
	using StringTable = App.Text.Railings.StringTable;
	
	
	/// <summary>Содержит методы и свойства для создания и управления диалогом построения Ограждения по двум точкам.</summary>
	public class DimensionEditor
	{
		// Fields
		private const NumericInputControlState SuppressedState = (NumericInputControlState) 4;
		/// <summary>Готовая группа органов управления с параметрами Ограждения.</summary>
		private GridControl outerGrid;
		/// <summary>
		/// Three rows by one column, holding the plan list, the detailing area and the parameter
		/// table in that order; outerGrid wraps it as the single root control.
		/// </summary>
		private GridControl innerGrid;
		/// <summary>Флажок, обозначающий, входят ли в определённом состоянии действия с органами управления.
		/// <para>Используется во избежание срабатывания обработчика события во время выполнения
		/// других участков кода.</para></summary>
		private bool isUpdating;
		/// <summary>Параметры стойки Ограждения.</summary>
		private LinearDimension dimension;
		/// <summary>Параметры Ограждения.</summary>
		private BendParameters context;
		/// <summary>Параметры панели Ограждения.</summary>
		private BendFlangeInfo constraints;
		/// <summary>Флажок, обозначающий, необходимо ли отображать диалог в режиме
		/// редактирования параметров объекта, или в обычном режиме.</summary>
		private bool isPreview;
		/// <summary>Толщина трубы лага.</summary>
		private double pipeThickness;
		/// <summary>Коллекция редактируемых параметров Ограждения для компонента <see cref="PreviewHost"/>, расположенного на закладке
		/// "2. Деталировка".</summary>
		private BoundSettings settings;
		/// <summary>Компонент для ввода/вывода редактируемых параметров Ограждения, расположенных на закладке "2. Деталировка".</summary>
		private PreviewHost preview;
		/// <summary>Контроллер плана ограждения.</summary>
		private ModelCollection planCollection;
		/// <summary>Элемент управления, устанавливающий, необходимо ли задавать декоративный элемент.</summary>
		private ToggleControl decorToggle;
		/// <summary>Элемент управления, содержащий значение типа декоративного элемента.</summary>
		private SelectControl decorSelect;
		/// <summary>
		/// Read by UpdateStartGap and passed on to ComputeOffsetFromPoint; the count handler calls
		/// CalculateStep with false instead of this field.
		/// </summary>
		public bool IsReversed;
		/// <summary>
		/// Created with the selected, cleared and changed callbacks; it also reads input values and
		/// toggles the enabled and visible state of the inputs.
		/// </summary>
		private ValueBinder binder;
		/// <summary>
		/// Built on binder in the TwoPoints mode; its result slots back every input property below.
		/// </summary>
		private RailingParameterBinder parameters;

		// Properties
		private BindableElement OffsetInput
		{
			// Each of these properties fetches its slot from parameters on every access rather
			// than caching it.
			get { return this.parameters.GetResultSlot01(); }
		}

		private BindableElement WidthInput
		{
			get { return this.parameters.GetResultSlot09(); }
		}

		private BindableElement StartGapInput
		{
			get { return this.parameters.GetResultSlot02(); }
		}

		private BindableElement EndGapInput
		{
			get { return this.parameters.GetResultSlot03(); }
		}

		private BindableElement StepInput
		{
			get { return this.parameters.GetResultSlot07(); }
		}

		private BindableElement FlangeInput
		{
			get { return this.parameters.GetResultSlot10(); }
		}

		private BindableElement AngleInput
		{
			get { return this.parameters.GetResultSlot11(); }
		}

		private BindableElement DepthInput
		{
			get { return this.parameters.GetResultSlot12(); }
		}

		private BindableElement CountInput
		{
			get { return this.parameters.GetResultSlot14(); }
		}

		/// <summary>
		/// Root control for the host; assigning it replaces only the reference and does not rebuild
		/// innerGrid.
		/// </summary>
		public GridControl OuterGrid
		{
			get { return this.outerGrid; }
			set { this.outerGrid = value; }
		}

		public LinearDimension Dimension
		{
			get { return this.dimension; }
			set { this.dimension = value; }
		}

		public BendFlangeInfo Constraints
		{
			get { return this.constraints; }
			set { this.constraints = value; }
		}

		public BendParameters Context
		{
			get { return this.context; }
			set { this.context = value; }
		}

		/// <summary>
		/// Write-only; setting it calls Refresh, so the controls switch between edit and preview
		/// states at once.
		/// </summary>
		public bool IsPreview
		{
			set
			{
				this.isPreview = value;
				this.Refresh();
			}
		}

		// Methods
		/// <summary>Создаёт экземпляр класса.</summary>
		public DimensionEditor(LinearDimension dimension, BendParameters context, BendFlangeInfo constraints, double pipeThickness)
		{
			// The binder must exist before RailingParameterBinder is built, because the parameter
			// slots are created on it.
			this.binder = new ValueBinder(new EventHandler(this.OnParameterSelected), new EventHandler(this.OnParameterCleared), new EventHandler(this.OnParameterChanged));
			this.parameters = new RailingParameterBinder(this.binder, RailingDialogMode.TwoPoints);
			this.dimension = dimension;
			this.context = context;
			this.constraints = constraints;
			this.pipeThickness = pipeThickness;
			this.isPreview = false;
			this.settings = new BoundSettings();
			// CreateControls must run before FillStageItems and SubscribeEvents, which dereference
			// decorSelect, decorToggle and planCollection created there. It also reads settings,
			// so settings is assigned first. The constructor does not call Refresh.
			this.CreateControls();
			this.FillStageItems();
			this.SubscribeEvents();
		}

		private void FillStageItems()
		{
			// OnStageSelected casts SelectedIndex to StageKind, and Refresh sets SelectedIndex
			// from (int)stage, so the item order must match the enum order.
			BindingHelper.FillItems<int>(this.decorSelect.Items, BendConstants.StageItems);
		}

		private void SubscribeEvents()
		{
			// Every value handler checks isUpdating, so values pushed by Refresh are not written
			// back into the model.
			this.OffsetInput.AddValueChangedHandler(new EventHandler<ValueChangedEventArgs>(this.OnOffsetChanged));
			this.WidthInput.AddValueChangedHandler(new EventHandler<ValueChangedEventArgs>(this.OnWidthChanged));
			this.StartGapInput.AddValueChangedHandler(new EventHandler<ValueChangedEventArgs>(this.OnStartGapChanged));
			this.EndGapInput.AddValueChangedHandler(new EventHandler<ValueChangedEventArgs>(this.OnEndGapChanged));
			this.StepInput.AddValueChangedHandler(new EventHandler<ValueChangedEventArgs>(this.OnStepChanged));
			this.FlangeInput.AddValueChangedHandler(new EventHandler<ValueChangedEventArgs>(this.OnFlangeChanged));
			this.AngleInput.AddValueChangedHandler(new EventHandler<ValueChangedEventArgs>(this.OnAngleChanged));
			this.DepthInput.AddValueChangedHandler(new EventHandler<ValueChangedEventArgs>(this.OnDepthChanged));
			this.CountInput.AddValueChangedHandler(new EventHandler<ValueChangedEventArgs>(this.OnCountChanged));
			// The decor controls drive the mode and stage of constraints and also the preview
			// bounds.
			this.decorToggle.CheckedChanged += new EventHandler<CheckedChangedEventArgs>(this.OnDecorToggled);
			this.decorSelect.SelectedItemChanged += new EventHandler<SelectControlItemChangedEventArgs>(this.OnStageSelected);
			((IObjectList<ModelObject>) this.planCollection).AddSelectedHandler(new EventHandler<ActivationEventArgs>(this.OnPlanSelected));
			((IObjectList<ModelObject>) this.planCollection).AddNewClickHandler(new EventHandler<ItemEventArgs>(this.OnPlanNewClick));
			((IObjectList<ModelObject>) this.planCollection).AddEditedHandler(new EventHandler<EditArgs>(this.OnPlanEdited));
		}

		/// <summary>
		/// The label is cleared first and then set to the name of the selected NamedValue, or to an
		/// empty string when there is none. The preview updates only when the sender is a
		/// BindableElement.
		/// </summary>
		private void OnParameterSelected(object sender, EventArgs e)
		{
			this.settings.ClearLabel();
			BindableElement element = sender as BindableElement;
			if (element != null)
			{
				NamedValue namedValue = element.GetSelectedItem() as NamedValue;
				string str = (namedValue != null) ? namedValue.GetName() : null;
				this.settings.SetLabel(str ?? string.Empty);
				this.UpdatePreview();
			}
		}

		/// <summary>
		/// The label is cleared and the preview refreshed even for a non-element sender; only an
		/// element is reset.
		/// </summary>
		private void OnParameterCleared(object sender, EventArgs e)
		{
			this.settings.ClearLabel();
			this.UpdatePreview();
			BindableElement element = sender as BindableElement;
			if (element != null)
			{
				element.Reset();
			}
		}

		/// <summary>
		/// Refresh restores isUpdating to its previous value, so RaiseChanged fires afterwards
		/// unless this call came from inside another update.
		/// </summary>
		private void OnParameterChanged(object sender, EventArgs e)
		{
			BindableElement element = sender as BindableElement;
			if (element != null)
			{
				this.Refresh();
				this.RaiseChanged((BaseControl) element.GetControl());
			}
		}

		private void OnCountChanged(object sender, ValueChangedEventArgs e)
		{
			// Values arriving with SuppressedState are ignored, as well as changes made during an
			// update.
			if (this.isUpdating || (e.State == SuppressedState))
			{
				return;
			}
			// Only in ByCount mode does the count drive the step. The count is cast to int, so 4.7
			// becomes 4, and the step is then recomputed with isReversed false. In any other mode
			// the entered count is not stored here.
			if (this.context.GetCheckMode() == BendConstants.CheckMode.ByCount)
			{
				this.context.IsStepSet = true;
				this.context.StepCount = (int) this.binder.GetValue(this.CountInput);
				this.context.SetStep(DimensionEditor.CalculateStep(this.context, this.dimension, this.constraints, this.pipeThickness, false));
			}
		}

		private void OnWidthChanged(object sender, ValueChangedEventArgs e)
		{
			if (!this.isUpdating)
			{
				// For a centered dimension the offset moves by half of the width change. For
				// example, an old width of 100, a new width of 140 and an offset of 0 give an
				// offset of 0 + 70 − 50 = 20.
				double oldWidth = this.dimension.GetWidth();
				this.dimension.SetWidth(this.binder.GetValue(this.WidthInput));
				if (this.dimension.IsCentered)
				{
					this.dimension.SetOffset(this.dimension.GetOffset() + ((this.dimension.GetWidth() * 0.5) - (oldWidth * 0.5)));
					this.OffsetInput.SetValue(this.dimension.GetOffset());
				}
			}
		}

		private void OnOffsetChanged(object sender, ValueChangedEventArgs e)
		{
			if (!this.isUpdating)
			{
				// A manual offset clears Shift and IsCentered, so later width changes no longer
				// move it; the value is also copied into context.
				this.dimension.Shift = 0.0;
				this.dimension.IsCentered = false;
				this.dimension.SetOffset(this.binder.GetValue(this.OffsetInput));
				this.context.SetOffset(this.dimension.GetOffset());
			}
		}

		private void OnStepChanged(object sender, ValueChangedEventArgs e)
		{
			if (!this.isUpdating)
			{
				// Setting the flag makes Refresh show the stored step instead of an undefined
				// value; the other handlers follow the same pattern with their own flags.
				this.context.IsStepSet = true;
				this.context.SetStep(this.binder.GetValue(this.StepInput));
			}
		}

		private void OnEndGapChanged(object sender, ValueChangedEventArgs e)
		{
			if (!this.isUpdating)
			{
				this.context.IsEndGapSet = true;
				this.context.SetEndGap(this.binder.GetValue(this.EndGapInput));
			}
		}

		private void OnStartGapChanged(object sender, ValueChangedEventArgs e)
		{
			if (!this.isUpdating)
			{
				this.context.IsStartGapSet = true;
				this.context.SetStartGap(this.binder.GetValue(this.StartGapInput));
			}
		}

		private void OnAngleChanged(object sender, ValueChangedEventArgs e)
		{
			if (!this.isUpdating)
			{
				// Both the raw angle and the normalized angle are stored; the raw one is what
				// Refresh shows.
				this.constraints.IsAngleSet = true;
				this.constraints.SetAngle(this.binder.GetValue(this.AngleInput));
				this.constraints.SetNormalizedAngle(AngleHelper.Normalize(this.constraints.GetAngle()));
			}
		}

		private void OnFlangeChanged(object sender, ValueChangedEventArgs e)
		{
			if (!this.isUpdating)
			{
				this.constraints.IsFlangeSet = true;
				this.constraints.SetFlange(this.binder.GetValue(this.FlangeInput));
			}
		}

		private void OnDepthChanged(object sender, ValueChangedEventArgs e)
		{
			if (!this.isUpdating)
			{
				this.constraints.IsDepthSet = true;
				this.constraints.SetDepth(this.binder.GetValue(this.DepthInput));
			}
		}

		private void OnStageSelected(object sender, SelectControlItemChangedEventArgs e)
		{
			if (!this.isUpdating)
			{
				// An index of -1 means no item: the stage becomes None, is marked unset, and the
				// upper bound is 0. Otherwise the index is used as both the stage and the upper
				// bound.
				if (this.decorSelect.SelectedIndex != -1)
				{
					this.constraints.SetStage((BendConstants.StageKind) this.decorSelect.SelectedIndex);
					this.constraints.IsStageSet = true;
					this.settings.SetUpperBound(this.decorSelect.SelectedIndex);
				}
				else
				{
					this.constraints.SetStage(BendConstants.StageKind.None);
					this.constraints.IsStageSet = false;
					this.settings.SetUpperBound(0);
				}
				// Refresh restores isUpdating to false on return, so the following RaiseChanged is
				// not suppressed.
				this.Refresh();
				this.RaiseChanged(this.decorSelect);
			}
		}

		private void OnDecorToggled(object sender, CheckedChangedEventArgs e)
		{
			if (!this.isUpdating)
			{
				// Indeterminate means mixed mode: the mode is left unset and the lower bound is 0.
				if (this.decorToggle.CheckState == CheckState.Indeterminate)
				{
					this.constraints.SetMode(BendConstants.ModeKind.Mixed);
					this.constraints.IsModeSet = false;
					this.settings.SetLowerBound(0);
				}
				else
				{
					// Unchecked maps to On and Checked maps to Off; Refresh applies the same
					// mapping in reverse. The lower bound is 1 unless the mode is Off.
					this.constraints.SetMode((this.decorToggle.CheckState == CheckState.Unchecked) ? BendConstants.ModeKind.On : BendConstants.ModeKind.Off);
					this.constraints.IsModeSet = true;
					this.settings.SetLowerBound((this.constraints.GetMode() != BendConstants.ModeKind.Off) ? 1 : 0);
				}
				this.Refresh();
				this.RaiseChanged(this.decorToggle);
			}
		}

		/// <summary>
		/// Suppressed while isUpdating is set; the control that changed is passed as the sender.
		/// </summary>
		internal void RaiseChanged(BaseControl baseControl)
		{
			if (!this.isUpdating)
			{
				// The delegate is copied to a local, so a subscriber removed between the null
				// check and the call cannot leave a null invocation.
				EventHandler handler = this.Changed;
				if (handler != null)
				{
					handler(baseControl, new EventArgs());
				}
			}
		}

		private void UpdateCount()
		{
			// Recomputed on every Refresh, so StepCount always reflects the model rather than the
			// last count typed in.
			this.context.StepCount = BendLineBuilder.ComputeCount(this.context, this.dimension, this.constraints, false);
		}

		private void UpdateStageControls()
		{
			// Acts only in On mode. Full and None show both gaps, Partial hides the start gap but
			// leaves it enabled, and Disabled disables and resets both without changing
			// visibility. Any other stage leaves the controls unchanged.
			if (this.constraints.GetMode() == BendConstants.ModeKind.On)
			{
				switch (this.constraints.GetStage())
				{
					case BendConstants.StageKind.Full:
					case BendConstants.StageKind.None:
						this.binder.SetEnabled(this.StartGapInput, true);
						this.binder.SetEnabled(this.EndGapInput, true);
						this.binder.SetVisible(this.StartGapInput, true);
						this.binder.SetVisible(this.EndGapInput, true);
						return;

					case BendConstants.StageKind.Partial:
						this.binder.SetEnabled(this.StartGapInput, true);
						this.binder.SetEnabled(this.EndGapInput, true);
						this.binder.SetVisible(this.StartGapInput, false);
						this.binder.SetVisible(this.EndGapInput, true);
						return;

					case BendConstants.StageKind.Disabled:
						this.binder.SetEnabled(this.StartGapInput, false);
						this.binder.SetEnabled(this.EndGapInput, false);
						BindingHelper.Reset(this.StartGapInput);
						BindingHelper.Reset(this.EndGapInput);
						return;
				}
			}
		}

		private void UpdateStartGap()
		{
			// Only for ByCount with a Partial stage: the offset from point 0 plus half the base
			// value. For example, 30 + 40/2 = 50. The later start-gap block in Refresh overwrites
			// this when the input is active.
			if ((this.context.GetCheckMode() == BendConstants.CheckMode.ByCount) && (this.constraints.GetStage() == BendConstants.StageKind.Partial))
			{
				BindingHelper.SetValue(this.StartGapInput, BendLineBuilder.ComputeOffsetFromPoint(this.context, this.dimension, this.constraints, 0.0, this.IsReversed) + (BendLineBuilder.GetBaseValue(this.context, this.constraints) / 2.0));
			}
		}

		private void UpdateDefaultValue()
		{
			// Default is -1, or 1 while no stage has been set.
			this.settings.SetDefaultValue(-1);
			if (!this.constraints.IsStageSet)
			{
				this.settings.SetDefaultValue(1);
			}
		}

		/// <summary>Устанавливает значения свойств редактируемым органам управления, делает их активными или неактивными,
		/// видимыми или невидимыми в зависимости от текущих значений параметров.</summary>
		internal void Refresh()
		{
			// The previous flag is saved and restored rather than cleared, so a nested Refresh
			// does not re-enable the handlers early.
			bool wasUpdating = this.isUpdating;
			this.isUpdating = true;
			// The count is computed before the values are pushed, and the control states are
			// applied first because they may reset inputs; values go only to active inputs.
			this.UpdateCount();
			this.UpdateControls();
			this.UpdateStageControls();
			this.UpdateStartGap();
			this.UpdateDefaultValue();
			// Each active input gets its model value when the matching IsXSet flag is true;
			// otherwise it is shown as undefined.
			if (this.OffsetInput.IsActive())
			{
				if (this.dimension.IsOffsetSet)
				{
					BindingHelper.SetValue(this.OffsetInput, this.dimension.GetOffset());
				}
				else
				{
					BindingHelper.SetUndefined(this.OffsetInput);
				}
			}
			if (this.WidthInput.IsActive())
			{
				if (this.dimension.IsWidthSet)
				{
					BindingHelper.SetValue(this.WidthInput, this.dimension.GetWidth());
				}
				else
				{
					BindingHelper.SetUndefined(this.WidthInput);
				}
			}
			if (this.StartGapInput.IsActive())
			{
				if (this.context.IsStartGapSet)
				{
					BindingHelper.SetValue(this.StartGapInput, (double) this.context.GetStartGap());
				}
				else
				{
					BindingHelper.SetUndefined(this.StartGapInput);
				}
			}
			if (this.EndGapInput.IsActive())
			{
				if (this.context.IsEndGapSet)
				{
					BindingHelper.SetValue(this.EndGapInput, this.context.GetEndGap());
				}
				else
				{
					BindingHelper.SetUndefined(this.EndGapInput);
				}
			}
			if (this.StepInput.IsActive())
			{
				if (this.context.IsStepSet)
				{
					BindingHelper.SetValue(this.StepInput, this.context.GetStep());
				}
				else
				{
					BindingHelper.SetUndefined(this.StepInput);
				}
			}
			if (this.CountInput.IsActive())
			{
				// The count shares IsStepSet with the step input; it has no flag of its own.
				if (this.context.IsStepSet)
				{
					BindingHelper.SetValue(this.CountInput, (double) this.context.StepCount);
				}
				else
				{
					BindingHelper.SetUndefined(this.CountInput);
				}
			}
			// A disabled toggle (preview mode) shows Checked, an unset mode shows Indeterminate,
			// On shows Unchecked, Off shows Checked, and any other mode shows Indeterminate.
			this.decorToggle.CheckState = !this.decorToggle.IsEnabled ? CheckState.Checked : (!this.constraints.IsModeSet ? CheckState.Indeterminate : ((this.constraints.GetMode() != BendConstants.ModeKind.On) ? ((this.constraints.GetMode() != BendConstants.ModeKind.Off) ? CheckState.Indeterminate : CheckState.Checked) : CheckState.Unchecked));
			if (this.decorSelect.IsEnabled)
			{
				// The stage index is shown only when the stage is set and is not None; otherwise
				// nothing is selected.
				this.decorSelect.SelectedIndex = (this.constraints.IsStageSet && (this.constraints.GetStage() != BendConstants.StageKind.None)) ? ((int) this.constraints.GetStage()) : -1;
			}
			if (this.FlangeInput.IsActive())
			{
				if (this.constraints.IsFlangeSet)
				{
					BindingHelper.SetValue(this.FlangeInput, this.constraints.GetFlange());
				}
				else
				{
					BindingHelper.SetUndefined(this.FlangeInput);
				}
			}
			if (this.AngleInput.IsActive())
			{
				if (this.constraints.IsAngleSet)
				{
					BindingHelper.SetValue(this.AngleInput, this.constraints.GetAngle());
				}
				else
				{
					BindingHelper.SetUndefined(this.AngleInput);
				}
			}
			if (this.DepthInput.IsActive())
			{
				if (this.constraints.IsDepthSet)
				{
					BindingHelper.SetValue(this.DepthInput, this.constraints.GetDepth());
				}
				else
				{
					BindingHelper.SetUndefined(this.DepthInput);
				}
			}
			// The preview is rebuilt while isUpdating is still set, before the flag is restored.
			this.UpdatePreview();
			this.isUpdating = wasUpdating;
		}

		private void UpdateControls()
		{
			this.UpdateControlStates();
		}

		private void UpdateControlStates()
		{
			// In edit mode the toggle and select are visible, and the inputs are enabled only when
			// the mode is On; otherwise they are disabled and reset. Preview mode disables and
			// resets every input and hides the select.
			if (!this.isPreview)
			{
				this.decorToggle.IsVisible = true;
				this.decorToggle.IsEnabled = true;
				this.decorToggle.HintText = StringTable.GetString0();
				this.decorSelect.IsVisible = true;
				if (this.constraints.GetMode() == BendConstants.ModeKind.On)
				{
					this.settings.SetLowerBound(1);
					this.decorSelect.IsEnabled = true;
					this.binder.SetEnabled(this.StartGapInput, true);
					this.binder.SetEnabled(this.EndGapInput, true);
					this.binder.SetEnabled(this.StepInput, true);
					this.binder.SetEnabled(this.FlangeInput, true);
					this.binder.SetEnabled(this.AngleInput, true);
					this.binder.SetEnabled(this.DepthInput, true);
					this.binder.SetEnabled(this.CountInput, true);
				}
				else
				{
					this.settings.SetLowerBound(0);
					this.decorSelect.IsEnabled = false;
					this.binder.SetEnabled(this.StartGapInput, false);
					this.binder.SetEnabled(this.EndGapInput, false);
					this.binder.SetEnabled(this.StepInput, false);
					this.binder.SetEnabled(this.FlangeInput, false);
					this.binder.SetEnabled(this.AngleInput, false);
					this.binder.SetEnabled(this.DepthInput, false);
					this.binder.SetEnabled(this.CountInput, false);
					BindingHelper.Reset(this.StartGapInput);
					BindingHelper.Reset(this.EndGapInput);
					BindingHelper.Reset(this.StepInput);
					BindingHelper.Reset(this.FlangeInput);
					BindingHelper.Reset(this.AngleInput);
					BindingHelper.Reset(this.DepthInput);
					BindingHelper.Reset(this.CountInput);
				}
			}
			else
			{
				this.decorToggle.IsEnabled = false;
				this.decorToggle.IsVisible = true;
				this.decorToggle.HintText = Resources2.GetPreviewHint();
				this.decorSelect.IsEnabled = false;
				this.decorSelect.IsVisible = false;
				this.settings.SetLowerBound(0);
				this.binder.SetEnabled(this.StartGapInput, false);
				this.binder.SetEnabled(this.EndGapInput, false);
				this.binder.SetEnabled(this.StepInput, false);
				this.binder.SetEnabled(this.FlangeInput, false);
				this.binder.SetEnabled(this.AngleInput, false);
				this.binder.SetEnabled(this.DepthInput, false);
				this.binder.SetEnabled(this.CountInput, false);
				BindingHelper.Reset(this.StartGapInput);
				BindingHelper.Reset(this.EndGapInput);
				BindingHelper.Reset(this.StepInput);
				BindingHelper.Reset(this.FlangeInput);
				BindingHelper.Reset(this.AngleInput);
				BindingHelper.Reset(this.DepthInput);
				BindingHelper.Reset(this.CountInput);
			}
			this.UpdatePreview();
		}

		private void CreateControls()
		{
			// CreateDetailingGrid creates preview, decorToggle and decorSelect, which later steps
			// of the constructor depend on.
			this.innerGrid = new GridControl(StringTable.GetString325(), 3, 1);
			this.planCollection = new ModelCollection(Resources2.GetPlanCaption(), null, true, 0.0);
			this.innerGrid.SetControl(0, 0, ((IObjectList<ModelObject>) this.planCollection).GetControl());
			this.innerGrid.SetControl(1, 0, this.CreateDetailingGrid());
			this.innerGrid.SetControl(2, 0, this.CreateParameterGrid());
			this.outerGrid = new GridControl(StringTable.GetString326(), 1, 1);
			this.outerGrid.SetControl(0, 0, this.innerGrid);
		}

		private GridControl CreateParameterGrid()
		{
			GridControl grid = new GridControl(StringTable.GetString327(), 1, 1);
			grid.SetControl(0, 0, this.parameters.GetParameterTable().GetControl());
			return grid;
		}

		private GridControl CreateDetailingGrid()
		{
			// The preview starts with an empty row set; OnPreviewLoaded fills it once the control
			// has loaded.
			this.preview = new PreviewHost(BendLineBuilder.ResolveDocumentPath(this.settings.keyLabel), this.settings.GetDescription(), new DataRow[0]);
			this.preview.AddLoadedHandler(new RoutedEventHandler(this.OnPreviewLoaded));
			// Two equal columns: the preview on the left and, on the right, the select placed
			// above the toggle.
			GridControl detailingGrid = new GridControl(StringTable.GetString328(), 1, 2)
			{
				WidthRatios =
				{
					[0] = 0.5,
					[1] = 0.5
				}
			};
			GridControl toggleGrid = new GridControl(StringTable.GetString329(), 2, 1);
			this.decorToggle = new ToggleControl(StringTable.GetString330(), Resources2.GetDecorToggleText(), ToggleControlType.CheckBox);
			this.decorSelect = new SelectControl(StringTable.GetString331(), SelectControlMode.DropDownList);
			toggleGrid.SetControl(0, 0, this.decorSelect);
			toggleGrid.SetControl(1, 0, this.decorToggle);
			toggleGrid.SetAutoHeight(0);
			toggleGrid.SetAutoHeight(1);
			detailingGrid.SetControl(0, 0, this.preview.GetControl());
			detailingGrid.SetControl(0, 1, toggleGrid);
			return detailingGrid;
		}

		/// <summary>Очищает память от графических объектов.</summary>
		public void ReleaseResources()
		{
			// Only the preview host is disposed; the grids and other controls are not touched
			// here.
			if (this.preview != null)
			{
				this.preview.Dispose();
			}
		}

		private void UpdatePreview()
		{
			// The lower bound is 0 when the mode is Off or the panel is in preview mode, and 1
			// otherwise, including Mixed. The upper bound is the stage's enum value. These
			// override the bounds set by the handlers.
			this.settings.SetLowerBound((this.constraints.GetMode() == BendConstants.ModeKind.Off || this.isPreview) ? 0 : 1);
			this.settings.SetUpperBound((int) this.constraints.GetStage());
			// Four rows, in order: label, default, lower bound and upper bound, with the numbers
			// passed as doubles.
			List<DataRow> list = new List<DataRow>() { new DataRow(StringTable.GetString332(), this.settings.GetLabel()), new DataRow(StringTable.GetString333(), (double) this.settings.GetDefaultValue()), new DataRow(StringTable.GetString334(), (double) this.settings.GetLowerBound()), new DataRow(StringTable.GetString335(), (double) this.settings.GetUpperBound()) };
			this.preview.SetData(new DataSource(this.settings.GetDescription(), list.ToArray()));
		}

		private static double CalculateStep(BendParameters context, LinearDimension dimension, BendFlangeInfo constraints, double pipeThickness, bool isReversed)
		{
			// Delegates to ComputeSpacing with the given direction flag.
			return BendLineBuilder.ComputeSpacing(context, dimension, constraints, pipeThickness, isReversed);
		}

		/// <summary>Задаёт выбранный объект плана ограждения.</summary>
		/// <param name="modelObject">Объект плана ограждения.</param>
		public void SetObject(ModelObject modelObject)
		{
			// Removes the selected object repeatedly until GetSelected returns null, then adds the
			// new object, so it replaces the former selection.
			while (((IObjectList<ModelObject>) this.planCollection).GetSelected() != null)
			{
				((IObjectList<ModelObject>) this.planCollection).Remove(((IObjectList<ModelObject>) this.planCollection).GetSelected());
			}
			((IObjectList<ModelObject>) this.planCollection).Add(modelObject);
		}

		/// <summary>Возвращает объект плана ограждения.</summary>
		public ModelObject GetObject()
		{
			// Returns null when nothing is selected, the same test SetObject relies on.
			return ((IObjectList<ModelObject>) this.planCollection).GetSelected();
		}

		private void OnPlanSelected(object sender, ActivationEventArgs e)
		{
			// Relays the event with the original sender; nothing happens when there are no
			// subscribers.
			if (this.RailingPlanSelected != null)
			{
				this.RailingPlanSelected(sender, e);
			}
		}

		private void OnPlanNewClick(object sender, ItemEventArgs e)
		{
			if (this.RailingPlanNewButtonClick != null)
			{
				this.RailingPlanNewButtonClick(sender, e);
			}
		}

		private void OnPlanEdited(object sender, EditArgs e)
		{
			// Edited is a plain EventHandler, so the EditArgs are passed on as EventArgs.
			if (this.Edited != null)
			{
				this.Edited(sender, e);
			}
		}

		private void OnPreviewLoaded(object sender, RoutedEventArgs e)
		{
			// Pushes the current settings into the preview once its visual tree has loaded.
			this.UpdatePreview();
		}

		// Events
		/// <summary>Возникает во время всех действий с органами управления.</summary>
		public event EventHandler Changed;

		/// <summary>Возникает при изменении плана ограждения.</summary>
		public event EventHandler Edited;

		/// <summary>Возникает во время выбора плана ограждения.</summary>
		public event EventHandler<ActivationEventArgs> RailingPlanSelected;

		/// <summary>Возникает при нажатии кнопки "Новый" у плана ограждения.</summary>
		public event EventHandler<ItemEventArgs> RailingPlanNewButtonClick;
	}
}
