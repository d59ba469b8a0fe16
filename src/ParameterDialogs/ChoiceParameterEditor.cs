/*
 * Shows a choice editor for a start side and an end side, reached through options.A() and
 * options.a(), with four numeric rows for start and end length and offset, and writes user edits
 * back into those two option objects. A selection change or a committed element writes into
 * options, then Refresh runs UpdateStartEdge and UpdateEndEdge to derive kind, text and binder
 * state from each choice. RefreshControls then pulls values and selections back into the controls,
 * and RefreshPreview redraws. The shared updating flag keeps these programmatic control changes
 * from writing back into options or raising Changed.
 */
using A;
using a;
using App.Fragments;
using App.Naming;
using App.Text.Railings;
using E;
using G;
using H;
using I;
using m;
using System;
using System.Collections.Generic;
using TFlex.Dialogs;
using TFlex.Model;
using DialogOptions = Gui.DialogOptions;
using EdgeKind = Gui.EdgeKind;

namespace ParameterDialogs
{
    using Resources2 = global::Localization.Resources2;
	public class ChoiceParameterEditor
	{
		/// <summary>
		/// Backing values for the four parameter rows; each is handed to the binder in
		/// CreateParametersGrid and is never replaced, so the bound elements keep the same
		/// instance.
		/// </summary>
		private readonly Parameter startLengthParameter = new Parameter(0.0);
		private readonly Parameter endLengthParameter = new Parameter(0.0);
		private readonly Parameter startOffsetParameter = new Parameter(0.0);
		private readonly Parameter endOffsetParameter = new Parameter(0.0);
		private GridControl layout;
		/// <summary>
		/// Set while the editor changes controls itself (Refresh, FillSelectItems); every handler
		/// and RaiseChanged returns early while it is true, so refilling a list or rebinding a
		/// value does not echo back into options.
		/// </summary>
		private bool updating;
		/// <summary>
		/// When true only commonSelect is shown and its choice is applied to both sides; when false
		/// startSelect and endSelect set each side on their own.
		/// </summary>
		private bool simpleMode = true;
		private DialogOptions options;
		private PreviewState previewState;
		private SelectControl startSelect;
		private SelectControl endSelect;
		private SelectControl commonSelect;
		private BindableElement startOffsetElement;
		private BindableElement endOffsetElement;
		private BindableElement startLengthElement;
		private BindableElement endLengthElement;
		private ValueBinder binder;
		private ControlGroup controlGroup;
		/// <summary>
		/// The four length and offset elements, kept so OnElementEntered can tell them apart from
		/// any other element the binder reports.
		/// </summary>
		private List<BindableElement> parameterElements;
		private PreviewHost preview;

		public bool SimpleMode
		{
			get
			{
				return this.simpleMode;
			}
			set
			{
				// The setter reapplies visibility at once, so switching modes takes effect without
				// a Refresh.
				this.simpleMode = value;
				this.UpdateSelectVisibility();
			}
		}
		public GridControl Layout
		{
			get
			{
				return this.layout;
			}
			set
			{
				this.layout = value;
			}
		}
		public DialogOptions Options
		{
			get
			{
				return this.options;
			}
			set
			{
				this.options = value;
			}
		}
		public event EventHandler Changed;

		/// <summary>
		/// The order matters: previewState and binder must exist before BuildLayout, because
		/// CreatePreviewGrid and CreateParametersGrid read them, and the visibility, item filling
		/// and event wiring that follow need the controls BuildLayout creates.
		/// </summary>
		public ChoiceParameterEditor(DialogOptions options)
		{
			this.previewState = new PreviewState();
			this.options = options;
			this.simpleMode = true;
			this.binder = new ValueBinder(new EventHandler(this.OnElementEntered), new EventHandler(this.OnElementLeft), new EventHandler(this.OnElementCommitted));
			this.BuildLayout();
			this.UpdateSelectVisibility();
			this.FillSelectItems();
			this.SubscribeEvents();
		}

		private void OnElementEntered(object sender, EventArgs e)
		{
			// Resets the preview state before taking the entered element's filter text, which
			// comes from the NamedValue attached in CreateParametersGrid, or an empty string when
			// there is none.
			this.previewState.B();
			BindableElement element = sender as BindableElement;
			if (element != null)
			{
				string filter = (element.H() as NamedValue)?.A() ?? string.Empty;
				this.previewState.a(filter);
				// The four parameter elements have their own handlers, attached in
				// SubscribeEvents, that set cgL and refresh the preview, so only other elements
				// refresh here.
				if (!this.parameterElements.Contains(element))
				{
					this.RefreshPreview();
				}
			}
		}

		private void OnElementLeft(object sender, EventArgs e)
		{
			this.previewState.B();
			this.RefreshPreview();
			BindableElement element = sender as BindableElement;
			if (element != null)
			{
				// Called on the element only after the preview is redrawn without its filter.
				element.G();
			}
		}

		private void OnElementCommitted(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			BindableElement element = sender as BindableElement;
			if (element != null)
			{
				// Refresh brings the edges and controls in line with the committed value before
				// listeners are told; the control owning the element is passed on as the sender.
				this.Refresh();
				this.RaiseChanged(element.g());
			}
		}

		private void FillSelectItems()
		{
			// Saves the previous flag so that a call nested inside Refresh leaves updating set
			// when it returns.
			bool wasUpdating = this.updating;
			this.updating = true;
			this.startSelect.Items.Clear();
			this.endSelect.Items.Clear();
			this.commonSelect.Items.Clear();
			// Each side gets the item list that matches its own option level; a level outside the
			// three listed leaves that select empty.
			if (this.options.A().GetLevel() == EdgeKind.OptionLevel.Basic)
			{
				BindingHelper.A<int>(this.startSelect.Items, BendConstants.aEm);
			}
			else if (this.options.A().GetLevel() == EdgeKind.OptionLevel.Extended)
			{
				BindingHelper.A<int>(this.startSelect.Items, BendConstants.aEO);
			}
			else if (this.options.A().GetLevel() == EdgeKind.OptionLevel.Full)
			{
				BindingHelper.A<int>(this.startSelect.Items, BendConstants.aEp);
			}
			if (this.options.a().GetLevel() == EdgeKind.OptionLevel.Basic)
			{
				BindingHelper.A<int>(this.endSelect.Items, BendConstants.aEN);
			}
			else if (this.options.a().GetLevel() == EdgeKind.OptionLevel.Extended)
			{
				BindingHelper.A<int>(this.endSelect.Items, BendConstants.aEo);
			}
			else if (this.options.a().GetLevel() == EdgeKind.OptionLevel.Full)
			{
				BindingHelper.A<int>(this.endSelect.Items, BendConstants.aEQ);
			}
			// The common list follows the wider of the two levels: Full if either side is Full,
			// else Extended if either is Extended, else the remaining list. For example, start
			// Basic and end Extended give the aEP list.
			if (this.options.a().GetLevel() == EdgeKind.OptionLevel.Full || this.options.A().GetLevel() == EdgeKind.OptionLevel.Full)
			{
				BindingHelper.A<int>(this.commonSelect.Items, BendConstants.aEq);
			}
			else if (this.options.a().GetLevel() == EdgeKind.OptionLevel.Extended || this.options.A().GetLevel() == EdgeKind.OptionLevel.Extended)
			{
				BindingHelper.A<int>(this.commonSelect.Items, BendConstants.aEP);
			}
			else
			{
				BindingHelper.A<int>(this.commonSelect.Items, BendConstants.aEn);
			}
			this.updating = wasUpdating;
		}

		private void SubscribeEvents()
		{
			this.startSelect.SelectedItemChanged += new EventHandler<SelectControlItemChangedEventArgs>(this.OnStartSelectChanged);
			this.endSelect.SelectedItemChanged += new EventHandler<SelectControlItemChangedEventArgs>(this.OnEndSelectChanged);
			this.commonSelect.SelectedItemChanged += new EventHandler<SelectControlItemChangedEventArgs>(this.OnCommonSelectChanged);
			this.startOffsetElement.A(new EventHandler(this.OnOffsetFocused));
			this.endOffsetElement.A(new EventHandler(this.OnOffsetFocused));
			this.startLengthElement.A(new EventHandler(this.OnLengthFocused));
			this.endLengthElement.A(new EventHandler(this.OnLengthFocused));
			this.startOffsetElement.A(new EventHandler<ValueChangedEventArgs>(this.OnStartOffsetChanged));
			this.endOffsetElement.A(new EventHandler<ValueChangedEventArgs>(this.OnEndOffsetChanged));
			this.startLengthElement.A(new EventHandler<ValueChangedEventArgs>(this.OnStartLengthChanged));
			this.endLengthElement.A(new EventHandler<ValueChangedEventArgs>(this.OnEndLengthChanged));
		}

		private void UpdateSelectVisibility()
		{
			if (this.simpleMode)
			{
				this.commonSelect.IsVisible = true;
				this.startSelect.IsVisible = false;
				this.endSelect.IsVisible = false;
				return;
			}
			this.commonSelect.IsVisible = false;
			this.startSelect.IsVisible = true;
			this.endSelect.IsVisible = true;
		}

		/// <summary>
		/// Sets cgL to 2, the same value UpdateStartEdge and UpdateEndEdge store for an Offset
		/// choice, so the preview matches the field in focus.
		/// </summary>
		private void OnOffsetFocused(object sender, EventArgs e)
		{
			this.previewState.cgL = 2;
			this.RefreshPreview();
		}

		private void OnLengthFocused(object sender, EventArgs e)
		{
			// Sets cgL to 0, the value the edge updates store for a Length choice.
			this.previewState.cgL = 0;
			this.RefreshPreview();
		}

		private void OnStartOffsetChanged(object sender, ValueChangedEventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			// Flags the start side's value as given, then stores what the binder reads from the
			// element; the updating guard stops Refresh's rebinding from being written back.
			this.options.A().A(true);
			this.options.A().A(this.binder.A(this.startOffsetElement));
		}

		private void OnEndOffsetChanged(object sender, ValueChangedEventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			this.options.a().A(true);
			this.options.a().A(this.binder.A(this.endOffsetElement));
		}

		private void OnStartLengthChanged(object sender, ValueChangedEventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			this.options.A().a(true);
			this.options.A().a(this.binder.A(this.startLengthElement));
		}

		private void OnEndLengthChanged(object sender, ValueChangedEventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			this.options.a().a(true);
			this.options.a().a(this.binder.A(this.endLengthElement));
		}

		/// <summary>
		/// Applies one choice to both sides at once. With an item selected, both get its Tag as the
		/// choice with the choice, text and kind flags set and cgl set to -1; with nothing
		/// selected, both revert to None with the flags cleared and cgl set to 1.
		/// </summary>
		private void OnCommonSelectChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			if (this.commonSelect.SelectedIndex != -1)
			{
				this.options.A().A((BendConstants.ParameterChoice)this.commonSelect.SelectedItem.Tag);
				this.options.a().A((BendConstants.ParameterChoice)this.commonSelect.SelectedItem.Tag);
				this.options.A().SetChoiceSet(true);
				this.options.A().SetTextSet(true);
				this.options.A().SetKindSet(true);
				this.options.a().SetChoiceSet(true);
				this.options.a().SetTextSet(true);
				this.options.a().SetKindSet(true);
				this.previewState.cgl = -1;
			}
			else
			{
				this.options.A().A(BendConstants.ParameterChoice.None);
				this.options.a().A(BendConstants.ParameterChoice.None);
				this.options.A().SetChoiceSet(false);
				this.options.A().SetTextSet(false);
				this.options.A().SetKindSet(false);
				this.options.a().SetChoiceSet(false);
				this.options.a().SetTextSet(false);
				this.options.a().SetKindSet(false);
				this.previewState.cgl = 1;
			}
			// Refresh derives each side's kind and text from the new choice and resets the
			// selects, which cannot re-enter this handler because updating is true by then.
			this.Refresh();
			this.RefreshPreview();
			this.RaiseChanged(this.commonSelect);
		}

		private void OnStartSelectChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			// Same pattern as the common select, but only for the start side, leaving the end side
			// untouched.
			if (this.startSelect.SelectedItem == null)
			{
				this.options.A().A(BendConstants.ParameterChoice.None);
				this.options.A().SetChoiceSet(false);
				this.options.A().SetTextSet(false);
				this.options.A().SetKindSet(false);
				this.previewState.cgl = 1;
			}
			else
			{
				this.options.A().A((BendConstants.ParameterChoice)this.startSelect.SelectedItem.Tag);
				this.options.A().SetChoiceSet(true);
				this.options.A().SetTextSet(true);
				this.options.A().SetKindSet(true);
				this.previewState.cgl = -1;
			}
			this.Refresh();
			this.RefreshPreview();
			this.RaiseChanged(this.startSelect);
		}

		/// <summary>
		/// Turns the start choice into an edge kind, a display text and the binder state of the two
		/// start elements, only the matching one being switched on. Example: Offset gives kind
		/// Offset, the offset element on, the length element off and cgL 2. Auto and None switch
		/// both off; a choice outside the four returns after setting cgl only.
		/// </summary>
		private void UpdateStartEdge()
		{
			if (this.options.A().IsChoiceSet())
			{
				this.previewState.cgl = -1;
				BendConstants.ParameterChoice left = this.options.A().C();
				if (left == BendConstants.ParameterChoice.None)
				{
					this.options.A().A(EdgeKind.EdgeKindValue.None);
					this.options.A().SetText(StringTable.GetString0());
					this.binder.A(this.startLengthElement, false);
					this.binder.A(this.startOffsetElement, false);
					return;
				}
				if (left == BendConstants.ParameterChoice.Length)
				{
					this.options.A().A(EdgeKind.EdgeKindValue.Length);
					this.options.A().SetText(StringTable.GetString408());
					this.binder.A(this.startLengthElement, true);
					this.binder.A(this.startOffsetElement, false);
					this.previewState.cgL = 0;
					return;
				}
				if (left == BendConstants.ParameterChoice.Offset)
				{
					this.options.A().A(EdgeKind.EdgeKindValue.Offset);
					this.options.A().SetText(StringTable.GetString263());
					this.binder.A(this.startLengthElement, false);
					this.binder.A(this.startOffsetElement, true);
					this.previewState.cgL = 2;
					return;
				}
				if (left != BendConstants.ParameterChoice.Auto)
				{
					return;
				}
				this.options.A().A(EdgeKind.EdgeKindValue.Auto);
				this.options.A().SetText(StringTable.GetString264());
				this.binder.A(this.startLengthElement, false);
				this.binder.A(this.startOffsetElement, false);
				this.previewState.cgL = 1;
				return;
			}
			else
			{
				this.previewState.cgl = 1;
				this.binder.A(this.startLengthElement, false);
				this.binder.A(this.startOffsetElement, false);
			}
		}

		/// <summary>
		/// Mirrors OnStartSelectChanged for the end side through options.a().
		/// </summary>
		private void OnEndSelectChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			if (this.endSelect.SelectedItem == null)
			{
				this.options.a().A(BendConstants.ParameterChoice.None);
				this.options.a().SetChoiceSet(false);
				this.options.a().SetTextSet(false);
				this.options.a().SetKindSet(false);
				this.previewState.cgl = 1;
			}
			else
			{
				this.options.a().A((BendConstants.ParameterChoice)this.endSelect.SelectedItem.Tag);
				this.options.a().SetChoiceSet(true);
				this.options.a().SetTextSet(true);
				this.options.a().SetKindSet(true);
				this.previewState.cgl = -1;
			}
			this.Refresh();
			this.RefreshPreview();
			this.RaiseChanged(this.endSelect);
		}

		/// <summary>
		/// Mirrors UpdateStartEdge for the end side, with the same choice-to-kind mapping and cgL
		/// values.
		/// </summary>
		private void UpdateEndEdge()
		{
			if (this.options.a().IsChoiceSet())
			{
				this.previewState.cgl = -1;
				BendConstants.ParameterChoice left = this.options.a().C();
				if (left == BendConstants.ParameterChoice.None)
				{
					this.options.a().A(EdgeKind.EdgeKindValue.None);
					this.options.a().SetText(StringTable.GetString0());
					this.binder.A(this.endLengthElement, false);
					this.binder.A(this.endOffsetElement, false);
					return;
				}
				if (left == BendConstants.ParameterChoice.Length)
				{
					this.options.a().A(EdgeKind.EdgeKindValue.Length);
					this.options.a().SetText(StringTable.GetString408());
					this.binder.A(this.endLengthElement, true);
					this.binder.A(this.endOffsetElement, false);
					this.previewState.cgL = 0;
					return;
				}
				if (left == BendConstants.ParameterChoice.Offset)
				{
					this.options.a().A(EdgeKind.EdgeKindValue.Offset);
					this.options.a().SetText(StringTable.GetString263());
					this.binder.A(this.endLengthElement, false);
					this.binder.A(this.endOffsetElement, true);
					this.previewState.cgL = 2;
					return;
				}
				if (left != BendConstants.ParameterChoice.Auto)
				{
					return;
				}
				this.options.a().A(EdgeKind.EdgeKindValue.Auto);
				this.options.a().SetText(StringTable.GetString264());
				this.binder.A(this.endLengthElement, false);
				this.binder.A(this.endOffsetElement, false);
				this.previewState.cgL = 1;
				return;
			}
			else
			{
				this.previewState.cgl = 1;
				this.binder.A(this.endLengthElement, false);
				this.binder.A(this.endOffsetElement, false);
			}
		}

		/// <summary>
		/// Suppressed while updating, so only user-driven edits reach listeners. The handler is
		/// read into a local once, so an unsubscribe between the null check and the call cannot
		/// cause a null invocation.
		/// </summary>
		private void RaiseChanged(BaseControl control)
		{
			if (this.updating)
			{
				return;
			}
			EventHandler changed = this.Changed;
			if (changed == null)
			{
				return;
			}
			changed(control, new EventArgs());
		}

		/// <summary>
		/// Stacks the preview grid above the parameter grid inside a labelled frame, then wraps the
		/// frame in the single-cell grid that Layout and Visible expose.
		/// </summary>
		private void BuildLayout()
		{
			GridControl gridControl = new GridControl(StringTable.GetString399(), 2, 1);
			gridControl.SetControl(0, 0, this.CreatePreviewGrid());
			gridControl.SetControl(1, 0, this.CreateParametersGrid());
			FrameControl frameControl = new FrameControl(StringTable.GetString371());
			frameControl.AutoAddLabelColon = true;
			((BaseControl)frameControl).Children.Add(gridControl);
			frameControl.HeaderText = Resources2.ER();
			this.layout = new GridControl(StringTable.GetString326(), 1, 1);
			this.layout.SetControl(0, 0, frameControl);
		}

		public bool Visible
		{
			get
			{
				return this.layout.IsVisible;
			}
			set
			{
				this.layout.IsVisible = value;
			}
		}

		/// <summary>
		/// Builds the four rows in the order start length, end length, start offset, end offset;
		/// the out arguments fill the element fields, which parameterElements and SubscribeEvents
		/// rely on. Each row's NamedValue is its label with one substring replaced, and
		/// OnElementEntered later reads it back as the preview filter.
		/// </summary>
		private GridControl CreateParametersGrid()
		{
			GridControl gridControl = new GridControl(StringTable.GetString327(), 1, 1);
			this.controlGroup = new ControlGroup(new ControlFactory(), ValueBinder.A(), 4, ValueBinder.b());
			this.controlGroup.A(new BindingRow[]
			{
				this.binder.A(Resources2.B(), Resources2.c(), this.startLengthParameter, new NamedValue(Resources2.c().Replace(StringTable.GetString373(), StringTable.GetString0())), out this.startLengthElement),
				this.binder.A(Resources2.B(), Resources2.D(), this.endLengthParameter, new NamedValue(Resources2.D().Replace(StringTable.GetString373(), StringTable.GetString0())), out this.endLengthElement),
				this.binder.A(Resources2.Ir(), Resources2.Is(), this.startOffsetParameter, new NamedValue(Resources2.Is().Replace(StringTable.GetString373(), StringTable.GetString0())), out this.startOffsetElement),
				this.binder.A(Resources2.Ir(), Resources2.IT(), this.endOffsetParameter, new NamedValue(Resources2.IT().Replace(StringTable.GetString373(), StringTable.GetString0())), out this.endOffsetElement)
			});
			this.parameterElements = new List<BindableElement>
			{
				this.startOffsetElement,
				this.endOffsetElement,
				this.startLengthElement,
				this.endLengthElement
			};
			gridControl.SetControl(0, 0, this.controlGroup.A());
			return gridControl;
		}

		private GridControl CreatePreviewGrid()
		{
			GridControl gridControl = new GridControl(StringTable.GetString328(), 1, 2);
			// The host starts with no data rows; OnPreviewLoaded fills them once the host raises
			// its loaded event.
			this.preview = new PreviewHost(BendLineBuilder.ResolveDocumentPath(this.previewState.cgM), this.previewState.A(), Array.Empty<DataRow>());
			this.preview.A(new System.Windows.RoutedEventHandler(this.OnPreviewLoaded));
			// All three selects are created in one column; UpdateSelectVisibility decides which
			// are shown.
			GridControl gridControl2 = new GridControl(StringTable.GetString375(), 3, 1);
			this.startSelect = new SelectControl(StringTable.GetString409());
			this.endSelect = new SelectControl(StringTable.GetString410());
			this.commonSelect = new SelectControl(StringTable.GetString411());
			gridControl2.SetControl(0, 0, this.startSelect);
			gridControl2.SetControl(1, 0, this.endSelect);
			gridControl2.SetControl(2, 0, this.commonSelect);
			gridControl2.SetAutoHeight(0);
			gridControl2.SetAutoHeight(1);
			gridControl2.SetAutoHeight(2);
			gridControl.SetControl(0, 0, this.preview.A());
			gridControl.SetControl(0, 1, gridControl2);
			return gridControl;
		}

		/// <summary>
		/// Edge derivation must run before RefreshControls, because RefreshControls reads the
		/// choices, values and flags those steps leave in options. The previous updating value is
		/// restored rather than cleared, so an enclosing caller's guard stays in place.
		/// </summary>
		internal void Refresh()
		{
			bool wasUpdating = this.updating;
			this.updating = true;
			this.UpdateStartEdge();
			this.UpdateEndEdge();
			this.RefreshControls();
			this.RefreshPreview();
			this.updating = wasUpdating;
		}

		/// <summary>
		/// Clears the selection first, so a disabled side or a value missing from the list leaves
		/// the select empty instead of keeping an old item; for example, a value not in the current
		/// item list results in index -1.
		/// </summary>
		private void SelectByValue(bool enabled, SelectControl select, int value)
		{
			select.SelectedIndex = -1;
			if (!enabled)
			{
				return;
			}
			SelectControlItem selectControlItem = ItemIndexLookup<int>.Find(select.Items, value);
			if (selectControlItem == null)
			{
				return;
			}
			select.SelectedItem = selectControlItem;
		}

		/// <summary>
		/// FillSelectItems rebuilds the lists, which drops any selection, so the selects are set
		/// again from options only after the element values are rebound. Each element either takes
		/// the stored value when its flag says one was given or is reset.
		/// </summary>
		internal void RefreshControls()
		{
			this.FillSelectItems();
			if (this.options.A().D())
			{
				BindingHelper.A(this.startOffsetElement, this.options.A().A());
			}
			else
			{
				BindingHelper.A(this.startOffsetElement);
			}
			if (this.options.a().D())
			{
				BindingHelper.A(this.endOffsetElement, this.options.a().A());
			}
			else
			{
				BindingHelper.A(this.endOffsetElement);
			}
			if (this.options.A().d())
			{
				BindingHelper.A(this.startLengthElement, this.options.A().a());
			}
			else
			{
				BindingHelper.A(this.startLengthElement);
			}
			if (this.options.a().d())
			{
				BindingHelper.A(this.endLengthElement, this.options.a().a());
			}
			else
			{
				BindingHelper.A(this.endLengthElement);
			}
			this.SelectByValue(this.options.A().IsChoiceSet(), this.startSelect, (int)this.options.A().C());
			this.SelectByValue(this.options.a().IsChoiceSet(), this.endSelect, (int)this.options.a().C());
			this.SelectCommon(this.options.A().IsChoiceSet(), this.options.A().C(), this.options.a().IsChoiceSet(), this.options.a().C());
		}

		/// <summary>
		/// The common select shows a choice only when both sides have one and they are equal; start
		/// Length with end Offset, or either side unset, leaves it empty.
		/// </summary>
		private void SelectCommon(bool startEnabled, BendConstants.ParameterChoice startChoice, bool endEnabled, BendConstants.ParameterChoice endChoice)
		{
			this.commonSelect.SelectedIndex = -1;
			if (!startEnabled || !endEnabled || startChoice != endChoice)
			{
				return;
			}
			this.SelectByValue(true, this.commonSelect, (int)startChoice);
		}

		/// <summary>
		/// Sends three rows to the preview, cgL, the current filter text and cgl, the two numbers
		/// as doubles, under the title taken from previewState.
		/// </summary>
		private void RefreshPreview()
		{
			List<DataRow> list = new List<DataRow>
			{
				new DataRow(StringTable.GetString412(), (double)this.previewState.cgL),
				new DataRow(StringTable.GetString332(), this.previewState.a()),
				new DataRow(StringTable.GetString333(), (double)this.previewState.cgl)
			};
			this.preview.A(new DataSource(this.previewState.A(), list.ToArray()));
		}

		/// <summary>
		/// Does nothing when no preview host was created.
		/// </summary>
		public void DisposePreview()
		{
			if (this.preview == null)
			{
				return;
			}
			this.preview.Dispose();
		}

		/// <summary>
		/// Pushes the current rows once the host has loaded, since the host was built with none.
		/// </summary>
		private void OnPreviewLoaded(object sender, System.Windows.RoutedEventArgs e)
		{
			this.RefreshPreview();
		}
	}
}
