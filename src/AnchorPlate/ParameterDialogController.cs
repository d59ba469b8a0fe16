/*
 * Keeps a hole-pattern parameter model in step with a dialog's combo boxes, check toggles and
 * numeric fields, and reports each change to outside listeners. The constructor builds the model
 * and control lists, creates and fills the controls, sets group visibility, and only then wires
 * the handlers. Each value handler copies the edited control's value into the model and raises
 * PropertyChanged with one or more pooled names, plus narrower events for hints, kind text, a size
 * value or an index. The shared CAv flag is raised while the code fills or reselects combos, and
 * the model-writing handlers do nothing while it is set, so programmatic changes are not written
 * back as user edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Strings;
using WELBETOR.RalreRio.Presentation.Controls.Contracts;
using TFlex.Dialogs;
using TFlex.Model;

namespace AnchorPlate
{
	public class ParameterDialogController : ComboBinder, INotifyPropertyChanged
	{
		/// <summary>
		/// The model every handler writes into; it is created once in the constructor and is not
		/// replaced anywhere in this class.
		/// </summary>
		protected HolePatternModel parameters;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised with the field's hint when a numeric field is entered, and with a fixed pooled
		/// string when a field is left.
		/// </summary>
		public event EventHandler<string> HintChanged;

		/// <summary>
		/// Raised after CAw stores one of two fixed ParameterKind values, carrying CAw's text for
		/// that kind.
		/// </summary>
		public event EventHandler<string> KindTextChanged;

		/// <summary>
		/// Carries the diameter value as read back from the model after the diameter field changes.
		/// </summary>
		public event EventHandler<double> SizeValueChanged;

		public event EventHandler<bool> FlagChanged;

		/// <summary>
		/// Raised after the index combo changes, with the value GetIndex() returns.
		/// </summary>
		public event EventHandler<int> IndexChanged;

		public event EventHandler<bool> EnabledChanged;

		/// <summary>
		/// Holds 22 pooled names and is built once per instance; this class only exposes the list
		/// and never reads it.
		/// </summary>
		public readonly List<string> WatchedProperties = new List<string>
		{
			StringPool.LazyText183(), StringPool.LazyText184(), StringPool.LazyText185(), StringPool.LazyText186(), StringPool.LazyText187(), StringPool.LazyText188(), StringPool.LazyText189(), StringPool.LazyText190(), StringPool.LazyText191(), StringPool.LazyText192(),
			StringPool.LazyText193(), StringPool.LazyText194(), StringPool.LazyText195(), StringPool.LazyText196(), StringPool.LazyText197(), StringPool.LazyText198(), StringPool.LazyText199(), StringPool.LazyText200(), StringPool.LazyText201(), StringPool.LazyText202(),
			StringPool.LazyText203(), StringPool.LazyText204()
		};

		/// <summary>
		/// Maps the second toggle's state to a CheckMode. The model is first given -1, then 1 for
		/// CheckState 0 or 2 for CheckState 1, so any other state leaves -1 in place.
		/// </summary>
		private void OnSecondaryCheckChanged(object sender, CheckedChangedEventArgs e)
		{
			if (!CAv)
			{
				// Writing -1 first means a toggle in a third state still replaces the previous
				// mode rather than keeping it.
				parameters.a(unchecked((CheckMode)(-1)));
				if (GetSecondAlikeToggle().CheckState == (CheckState)0)
				{
					parameters.a((CheckMode)1);
				}
				else if (GetSecondAlikeToggle().CheckState == (CheckState)1)
				{
					parameters.a((CheckMode)2);
				}
				// The inputs are refreshed and listeners notified only after the model holds the
				// new mode.
				ShowDistanceInputs();
				OnPropertyChanged(StringPool.LazyText77());
				OnPropertyChanged(StringPool.LazyText181());
			}
		}

		/// <summary>
		/// Uses the same state mapping as the secondary handler, but reads the first toggle and
		/// goes through parameters.A instead of parameters.a.
		/// </summary>
		private void OnPrimaryCheckChanged(object sender, CheckedChangedEventArgs e)
		{
			if (!CAv)
			{
				parameters.A(unchecked((CheckMode)(-1)));
				if (GetFirstAlikeToggle().CheckState == (CheckState)0)
				{
					parameters.A((CheckMode)1);
				}
				else if (GetFirstAlikeToggle().CheckState == (CheckState)1)
				{
					parameters.A((CheckMode)2);
				}
				ShowDistanceInputs();
				OnPropertyChanged(StringPool.LazyText77());
				OnPropertyChanged(StringPool.LazyText182());
			}
		}

		/// <summary>
		/// Saves CAv and restores that saved value instead of clearing it, so a call made inside
		/// another guarded block keeps the guard on. The layout is set to PrimaryModeKind 1 and the
		/// count lists are built for it before the three count combos are filled.
		/// </summary>
		public void FillComboBoxes()
		{
			bool wasUpdating = CAv;
			CAv = true;
			// The layout items offered depend on whether the dialog mode is DialogMode 1.
			CustomComboBoxItemContract[] modeItems = HoleComboItems.Layouts(CAW == (DialogMode)1);
			FillLayoutCombo(modeItems);
			SetMode((PrimaryModeKind)1);
			FillCountLists((PrimaryModeKind)1);
			CustomComboBoxItemContract[] firstItems = HoleComboItems.FirstAxisCounts();
			FillFirstCountCombo(firstItems);
			CustomComboBoxItemContract[] secondItems = HoleComboItems.SecondAxisCounts();
			FillSecondCountCombo(secondItems);
			CustomComboBoxItemContract[] thirdItems = HoleComboItems.ThirdAxisCounts();
			FillThirdCountCombo(thirdItems);
			CAv = wasUpdating;
		}

		/// <summary>
		/// CAW is stored before Initialize because FillComboBoxes reads it to choose the layout
		/// items. The four control lists must exist before RefreshState, since
		/// UpdateGroupVisibility iterates them.
		/// </summary>
		public ParameterDialogController(DialogMode mode)
		{
			CAW = mode;
			parameters = new HolePatternModel();
			CAw = new SelectionState();
			A(true);
			CAX = new List<BaseControl>();
			CAx = new List<BaseControl>();
			CAY = new List<BaseControl>();
			CAy = new List<BaseControl>();
			Initialize();
		}

		private void Initialize()
		{
			InitializeControls();
		}

		/// <summary>
		/// Handlers are subscribed last, so the initial fill and the visibility pass cannot fire
		/// them into the model.
		/// </summary>
		private void InitializeControls()
		{
			CreateControls();
			FillComboBoxes();
			RefreshState();
			SubscribeEvents();
		}

		/// <summary>
		/// Public so callers can reapply visibility; each call also hides and disables the extra
		/// control.
		/// </summary>
		public void RefreshState()
		{
			ShowPatternControls();
			UpdateGroupVisibility();
			ShowExtraControl(show: false);
		}

		/// <summary>
		/// Visibility and enabled state always change together.
		/// </summary>
		private void ShowExtraControl(bool show)
		{
			if (show)
			{
				GetExtraControl().IsVisible = true;
				GetExtraControl().IsEnabled = true;
			}
			else
			{
				GetExtraControl().IsVisible = false;
				GetExtraControl().IsEnabled = false;
			}
		}

		/// <summary>
		/// Picks groups by the selected layout value. For 1 or 2 it shows CAy and CAX, for 3 it
		/// shows CAy and CAx, and for 4 or 5 it shows CAy and CAY; each of these hides the other
		/// two groups. Value 6 only hides CAy, and with no selection or any other value nothing
		/// changes.
		/// </summary>
		private void UpdateGroupVisibility()
		{
			if (GetLayoutCombo().A().A() != null && ((PrimaryModeKind)GetLayoutCombo().A().A().Value == (PrimaryModeKind)1 || (PrimaryModeKind)GetLayoutCombo().A().A().Value == (PrimaryModeKind)2))
			{
				foreach (BaseControl control in CAy)
				{
					control.IsVisible = true;
				}
				foreach (BaseControl control in CAx)
				{
					control.IsVisible = false;
				}
				foreach (BaseControl control in CAY)
				{
					control.IsVisible = false;
				}
				foreach (BaseControl control in CAX)
				{
					control.IsVisible = true;
				}
				return;
			}
			if (GetLayoutCombo().A().A() != null && (PrimaryModeKind)GetLayoutCombo().A().A().Value == (PrimaryModeKind)3)
			{
				foreach (BaseControl control in CAy)
				{
					control.IsVisible = true;
				}
				foreach (BaseControl control in CAX)
				{
					control.IsVisible = false;
				}
				foreach (BaseControl control in CAY)
				{
					control.IsVisible = false;
				}
				foreach (BaseControl control in CAx)
				{
					control.IsVisible = true;
				}
				return;
			}
			if (GetLayoutCombo().A().A() != null && ((PrimaryModeKind)GetLayoutCombo().A().A().Value == (PrimaryModeKind)4 || (PrimaryModeKind)GetLayoutCombo().A().A().Value == (PrimaryModeKind)5))
			{
				foreach (BaseControl control in CAy)
				{
					control.IsVisible = true;
				}
				foreach (BaseControl control in CAx)
				{
					control.IsVisible = false;
				}
				foreach (BaseControl control in CAX)
				{
					control.IsVisible = false;
				}
				foreach (BaseControl control in CAY)
				{
					control.IsVisible = true;
				}
				return;
			}
			// For layout 6, CAx, CAX and CAY keep whatever the previous layout left them as.
			if (GetLayoutCombo().A().A() != null && (PrimaryModeKind)GetLayoutCombo().A().A().Value == (PrimaryModeKind)6)
			{
				foreach (BaseControl control in CAy)
				{
					control.IsVisible = false;
				}
			}
		}

		/// <summary>
		/// Most value fields get a handler that writes the model, an edit handler raising the
		/// general notification, and enter and leave handlers for the hint. The diameter,
		/// axis-distance and opening-width fields also get the two kind-request handlers.
		/// </summary>
		private void SubscribeEvents()
		{
			GetLayoutCombo().A().A(OnPrimaryModeChanged);
			GetFirstCountCombo().A().A(OnFirstComboChanged);
			GetSecondCountCombo().A().A(OnSecondComboChanged);
			GetThirdCountCombo().A().A(OnThirdComboChanged);
			GetInsertCombo().A().A(OnSecondaryModeChanged);
			GetCategoryCombo().A().A(OnCategoryChanged);
			GetSecondCategoryCombo().A().A(OnSecondCategoryChanged);
			GetIndexCombo().A().A(OnCountChanged);
			GetFirstAlikeToggle().CheckedChanged += OnPrimaryCheckChanged;
			GetSecondAlikeToggle().CheckedChanged += OnSecondaryCheckChanged;
			GetAxisDistanceField().A(OnFirstDimensionChanged);
			GetOpeningWidthField().A(OnSecondDimensionChanged);
			GetDiameterField().A(OnThirdDimensionChanged);
			GetPitchDiameterField().A(OnFirstValueChanged);
			GetStartAngleField().A(OnSecondValueChanged);
			GetOffsetXField().A(OnThirdValueChanged);
			GetOffsetYField().A(OnFourthValueChanged);
			GetAxisDistanceField().C(new EventHandler(OnFieldEdited));
			GetOpeningWidthField().C(new EventHandler(OnFieldEdited));
			GetDiameterField().C(new EventHandler(OnFieldEdited));
			GetPitchDiameterField().C(new EventHandler(OnFieldEdited));
			GetStartAngleField().C(new EventHandler(OnFieldEdited));
			GetOffsetXField().C(new EventHandler(OnFieldEdited));
			GetOffsetYField().C(new EventHandler(OnFieldEdited));
			GetDiameterField().A(new EventHandler(OnFirstKindRequested));
			GetAxisDistanceField().A(new EventHandler(OnFirstKindRequested));
			GetOpeningWidthField().A(new EventHandler(OnFirstKindRequested));
			GetDiameterField().B(new EventHandler(OnSecondKindRequested));
			GetAxisDistanceField().B(new EventHandler(OnSecondKindRequested));
			GetOpeningWidthField().B(new EventHandler(OnSecondKindRequested));
			GetAxisDistanceField().A(new EventHandler(OnFieldEntered));
			GetOpeningWidthField().A(new EventHandler(OnFieldEntered));
			GetDiameterField().A(new EventHandler(OnFieldEntered));
			GetPitchDiameterField().A(new EventHandler(OnFieldEntered));
			GetStartAngleField().A(new EventHandler(OnFieldEntered));
			GetOffsetXField().A(new EventHandler(OnFieldEntered));
			GetAxisDistanceField().B(new EventHandler(OnFieldLeft));
			GetOpeningWidthField().B(new EventHandler(OnFieldLeft));
			GetDiameterField().B(new EventHandler(OnFieldLeft));
			GetPitchDiameterField().B(new EventHandler(OnFieldLeft));
			GetStartAngleField().B(new EventHandler(OnFieldLeft));
			GetOffsetXField().B(new EventHandler(OnFieldLeft));
			GetOffsetYField().B(new EventHandler(OnFieldLeft));
			// The fields in CAZ and CAz are bound to list handlers, which write by each field's
			// bound index into the matching model list.
			foreach (NumericField field in CAZ)
			{
				field.A(OnFirstListValueChanged);
				field.C(new EventHandler(OnFieldEdited));
				field.A(new EventHandler(OnFieldEntered));
				field.B(new EventHandler(OnFieldLeft));
			}
			foreach (NumericField field in CAz)
			{
				field.A(OnSecondListValueChanged);
				field.C(new EventHandler(OnFieldEdited));
				field.A(new EventHandler(OnFieldEntered));
				field.B(new EventHandler(OnFieldLeft));
			}
		}

		private void OnFieldEdited(object sender, EventArgs e)
		{
			OnPropertyChanged(StringPool.LazyText77());
		}

		/// <summary>
		/// A sender that is not a NumericField sets a null hint. Listeners receive what CAw returns
		/// after storing the hint, not the raw text.
		/// </summary>
		private void OnFieldEntered(object sender, EventArgs e)
		{
			string text = null;
			NumericField field = sender as NumericField;
			if (field != null)
			{
				text = ((ParameterBinding)field.H()).GetHint();
			}
			CAw.SetHint(text);
			OnHintChanged(CAw.GetHint());
		}

		private void OnFieldLeft(object sender, EventArgs e)
		{
			CAw.SetHint(StringPool.LazyText7());
			OnHintChanged(CAw.GetHint());
		}

		/// <summary>
		/// Both kind handlers store a fixed kind in CAw and pass on CAw's text for it.
		/// </summary>
		private void OnSecondKindRequested(object sender, EventArgs e)
		{
			CAw.SetKind(ParameterKind.Ym);
			OnKindTextChanged(CAw.GetKind());
		}

		private void OnFirstKindRequested(object sender, EventArgs e)
		{
			CAw.SetKind(ParameterKind.YN);
			OnKindTextChanged(CAw.GetKind());
		}

		/// <summary>
		/// Selects the items whose integer values equal first, second and third, and falls back to
		/// item 0 when a value is absent. Only a combo whose final value differs from the request
		/// updates the model and raises its own notification, followed by one general notification.
		/// For example, a request for 4 on a list holding 2, 3 and 6 ends on 2, so the model
		/// receives 2 and the first-count name is raised.
		/// </summary>
		public void ApplyComboSelections(int first, int second, int third)
		{
			bool wasUpdating = CAv;
			// The guard keeps the selection changes below from reaching the combo handlers,
			// because this method writes the model itself.
			CAv = true;
			bool changed = false;
			GetFirstCountCombo().A().SelectedIndex = -1;
			GetSecondCountCombo().A().SelectedIndex = -1;
			GetThirdCountCombo().A().SelectedIndex = -1;
			int num = GetFirstCountCombo().A().Items.ToList().FindIndex((CustomComboBoxItemContract item) => (int)item.Value == first);
			GetFirstCountCombo().A().SelectedIndex = num;
			if (num != -1)
			{
				CustomComboBoxItemContract c = GetFirstCountCombo().A().Items.ElementAtOrDefault(num);
				GetFirstCountCombo().A().a(c);
			}
			int num2 = GetSecondCountCombo().A().Items.ToList().FindIndex((CustomComboBoxItemContract item) => (int)item.Value == second);
			GetSecondCountCombo().A().SelectedIndex = num2;
			if (num2 != -1)
			{
				CustomComboBoxItemContract c2 = GetSecondCountCombo().A().Items.ElementAtOrDefault(num2);
				GetSecondCountCombo().A().a(c2);
			}
			int num3 = GetThirdCountCombo().A().Items.ToList().FindIndex((CustomComboBoxItemContract item) => (int)item.Value == third);
			GetThirdCountCombo().A().SelectedIndex = num3;
			if (num3 != -1)
			{
				CustomComboBoxItemContract c3 = GetThirdCountCombo().A().Items.ElementAtOrDefault(num3);
				GetThirdCountCombo().A().a(c3);
			}
			if (GetFirstCountCombo().A().SelectedIndex == -1)
			{
				CustomComboBoxItemContract c4 = GetFirstCountCombo().A().Items.ElementAtOrDefault(0);
				GetFirstCountCombo().A().SelectedIndex = 0;
				GetFirstCountCombo().A().a(c4);
			}
			if (GetSecondCountCombo().A().SelectedIndex == -1)
			{
				CustomComboBoxItemContract c5 = GetSecondCountCombo().A().Items.ElementAtOrDefault(0);
				GetSecondCountCombo().A().SelectedIndex = 0;
				GetSecondCountCombo().A().a(c5);
			}
			if (GetThirdCountCombo().A().SelectedIndex == -1)
			{
				CustomComboBoxItemContract c6 = GetThirdCountCombo().A().Items.ElementAtOrDefault(0);
				GetThirdCountCombo().A().SelectedIndex = 0;
				GetThirdCountCombo().A().a(c6);
			}
			// Read back after the fallback, so these hold what the combos actually show.
			int num4 = (int)GetFirstCountCombo().A().A().Value;
			int num5 = (int)GetSecondCountCombo().A().A().Value;
			int num6 = (int)GetThirdCountCombo().A().A().Value;
			if (first != num4)
			{
				changed = true;
				parameters.A(new Parameter(num4));
				OnPropertyChanged(StringPool.LazyText205());
			}
			if (second != num5)
			{
				changed = true;
				parameters.a(new Parameter(num5));
				OnPropertyChanged(StringPool.LazyText206());
			}
			if (third != num6)
			{
				changed = true;
				parameters.B(new Parameter(num6));
				OnPropertyChanged(StringPool.LazyText207());
			}
			if (changed)
			{
				OnPropertyChanged(StringPool.LazyText77());
			}
			CAv = wasUpdating;
		}

		private void OnPropertyChanged(string propertyName)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		private void OnHintChanged(string hint)
		{
			this.HintChanged?.Invoke(this, hint);
		}

		private void OnKindTextChanged(string text)
		{
			this.KindTextChanged?.Invoke(this, text);
		}

		private void OnSizeValueChanged(double value)
		{
			this.SizeValueChanged?.Invoke(this, value);
		}

		private void OnFlagChanged(bool value)
		{
			this.FlagChanged?.Invoke(this, value);
		}

		private void OnIndexChanged(int value)
		{
			this.IndexChanged?.Invoke(this, value);
		}

		/// <summary>
		/// Visibility is updated even while CAv is set, so layout changes made by code still show
		/// the right groups; only the model writes and the list rebuild are guarded.
		/// </summary>
		private void OnPrimaryModeChanged(object sender, EventArgs e)
		{
			UpdateGroupVisibility();
			if (!CAv && GetLayoutCombo().A().A() != null)
			{
				parameters.A((PrimaryModeKind)GetLayoutCombo().A().A().Value);
				SetMode((PrimaryModeKind)GetLayoutCombo().A().A().Value);
				// Layout 6 gives the sub-model FlagKind 0 and any other layout gives FlagKind 1,
				// judged from the layout just stored in the model.
				if (parameters.B() == (PrimaryModeKind)6)
				{
					parameters.f().A((FlagKind)0);
				}
				else
				{
					parameters.f().A((FlagKind)1);
				}
				// The current selections are taken before FillCountLists(...) rebuilds the lists for the new
				// mode, so ApplyComboSelections can restore them where the new lists still hold
				// those values.
				int first = (int)GetFirstCountCombo().A().A().Value;
				int second = (int)GetSecondCountCombo().A().A().Value;
				int third = (int)GetThirdCountCombo().A().A().Value;
				FillCountLists((PrimaryModeKind)GetLayoutCombo().A().A().Value);
				ApplyComboSelections(first, second, third);
				ShowDistanceInputs();
				OnPropertyChanged(StringPool.LazyText85());
				OnPropertyChanged(StringPool.LazyText208());
			}
		}

		/// <summary>
		/// Stores the selected integer as a new Parameter and raises the same name
		/// ApplyComboSelections uses for this combo, so listeners see one name per combo whichever
		/// path changed it.
		/// </summary>
		private void OnSecondComboChanged(object sender, EventArgs e)
		{
			if (!CAv && GetSecondCountCombo().A().A() != null)
			{
				parameters.a(new Parameter((int)GetSecondCountCombo().A().A().Value));
				ShowDistanceInputs();
				OnPropertyChanged(StringPool.LazyText85());
				OnPropertyChanged(StringPool.LazyText206());
			}
		}

		/// <summary>
		/// Follows the same pattern for the third count combo and its own name.
		/// </summary>
		private void OnThirdComboChanged(object sender, EventArgs e)
		{
			if (!CAv && GetThirdCountCombo().A().A() != null)
			{
				parameters.B(new Parameter((int)GetThirdCountCombo().A().A().Value));
				ShowDistanceInputs();
				OnPropertyChanged(StringPool.LazyText85());
				OnPropertyChanged(StringPool.LazyText207());
			}
		}

		/// <summary>
		/// Follows the same pattern for the first count combo and its own name.
		/// </summary>
		private void OnFirstComboChanged(object sender, EventArgs e)
		{
			if (!CAv && GetFirstCountCombo().A().A() != null)
			{
				parameters.A(new Parameter((int)GetFirstCountCombo().A().A().Value));
				ShowDistanceInputs();
				OnPropertyChanged(StringPool.LazyText85());
				OnPropertyChanged(StringPool.LazyText205());
			}
		}

		/// <summary>
		/// Changes only the model and notifications; unlike the count handlers it does not refresh
		/// the distance inputs.
		/// </summary>
		private void OnSecondaryModeChanged(object sender, EventArgs e)
		{
			if (!CAv && GetInsertCombo().A().A() != null)
			{
				parameters.A((SecondaryModeKind)GetInsertCombo().A().A().Value);
				OnPropertyChanged(StringPool.LazyText85());
				OnPropertyChanged(StringPool.LazyText209());
			}
		}

		/// <summary>
		/// Unlike the count handlers, this also requires a selected index other than -1 before
		/// writing the category to the sub-model.
		/// </summary>
		private void OnCategoryChanged(object sender, EventArgs e)
		{
			if (!CAv && GetCategoryCombo().A().A() != null && GetCategoryCombo().A().SelectedIndex != -1)
			{
				parameters.f().a((CategoryKindValue)GetCategoryCombo().A().A().Value);
				ShowDistanceInputs();
				OnPropertyChanged(StringPool.LazyText77());
				OnPropertyChanged(StringPool.LazyText210());
			}
		}

		private void OnSecondCategoryChanged(object sender, EventArgs e)
		{
			if (!CAv && GetSecondCategoryCombo().A().A() != null && GetSecondCategoryCombo().A().SelectedIndex != -1)
			{
				parameters.f().A((CategoryKindValue)GetSecondCategoryCombo().A().A().Value);
				ShowDistanceInputs();
				OnPropertyChanged(StringPool.LazyText77());
				OnPropertyChanged(StringPool.LazyText211());
			}
		}

		/// <summary>
		/// Stores the count through SetIndex rather than in the model, then raises the general name
		/// and its own name.
		/// </summary>
		private void OnCountChanged(object sender, EventArgs e)
		{
			if (!CAv && GetIndexCombo().A().A() != null && GetIndexCombo().A().SelectedIndex != -1)
			{
				SetIndex((int)GetIndexCombo().A().A().Value);
				OnPropertyChanged(StringPool.LazyText77());
				OnPropertyChanged(StringPool.LazyText212());
				// GetIndex() is read after SetIndex(...) has stored the new count, so listeners get the updated
				// value.
				OnIndexChanged(GetIndex());
			}
		}

		/// <summary>
		/// The field's binding gives its position in the model's first list, and CBL maps the field
		/// to the parameter holding its value. The entry is replaced only when the difference
		/// exceeds 1E-05: 10.000004 against 10 keeps the old entry and raises nothing, while
		/// 10.0001 replaces it. The new Parameter is built from the number alone.
		/// </summary>
		private void OnFirstListValueChanged(object sender, ValueChangedEventArgs e)
		{
			if (CAv)
			{
				return;
			}
			NumericField field = sender as NumericField;
			if (field != null)
			{
				int index = ((ParameterBinding)field.H()).GetIndex();
				double num = CBL[field].GetParameter().Value;
				if (Math.Abs(parameters.C()[index].Value - num) > 1E-05)
				{
					parameters.C()[index] = new Parameter(num);
					OnPropertyChanged(StringPool.LazyText213());
				}
			}
		}

		/// <summary>
		/// Mirrors the first-list handler for the model's second list, with its own notification
		/// name.
		/// </summary>
		private void OnSecondListValueChanged(object sender, ValueChangedEventArgs e)
		{
			if (CAv)
			{
				return;
			}
			NumericField field = sender as NumericField;
			if (field != null)
			{
				int index = ((ParameterBinding)field.H()).GetIndex();
				double num = CBL[field].GetParameter().Value;
				if (Math.Abs(parameters.c()[index].Value - num) > 1E-05)
				{
					parameters.c()[index] = new Parameter(num);
					OnPropertyChanged(StringPool.LazyText214());
				}
			}
		}

		/// <summary>
		/// Blank text is skipped, so clearing the field leaves the model's value as it was. Value
		/// and Variable are copied onto the model's existing parameter object.
		/// </summary>
		private void OnSecondValueChanged(object sender, ValueChangedEventArgs e)
		{
			if (!CAv && !string.IsNullOrWhiteSpace(GetStartAngleField().GetText()))
			{
				parameters.G().Value = CBL[GetStartAngleField()].GetParameter().Value;
				parameters.G().Variable = CBL[GetStartAngleField()].GetParameter().Variable;
				OnPropertyChanged(StringPool.LazyText215());
			}
		}

		/// <summary>
		/// Copies both value and Variable from the field's parameter onto the model's parameter in
		/// place.
		/// </summary>
		private void OnFirstValueChanged(object sender, ValueChangedEventArgs e)
		{
			if (!CAv && !string.IsNullOrWhiteSpace(GetPitchDiameterField().GetText()))
			{
				Parameter parameter = CBL[GetPitchDiameterField()].GetParameter();
				parameters.g().Value = parameter.Value;
				parameters.g().Variable = parameter.Variable;
				OnPropertyChanged(StringPool.LazyText216());
			}
		}

		/// <summary>
		/// Writes the opening width into the sub-model's parameter, keeping its Variable along with
		/// the value.
		/// </summary>
		private void OnSecondDimensionChanged(object sender, ValueChangedEventArgs e)
		{
			if (!CAv && !string.IsNullOrWhiteSpace(GetOpeningWidthField().GetText()))
			{
				Parameter parameter = CBL[GetOpeningWidthField()].GetParameter();
				parameters.f().f().Value = parameter.Value;
				parameters.f().f().Variable = parameter.Variable;
				OnPropertyChanged(StringPool.LazyText217());
			}
		}

		/// <summary>
		/// Writes the axis distance into the sub-model in the same way as the opening width.
		/// </summary>
		private void OnFirstDimensionChanged(object sender, ValueChangedEventArgs e)
		{
			if (!CAv && !string.IsNullOrWhiteSpace(GetAxisDistanceField().GetText()))
			{
				Parameter parameter = CBL[GetAxisDistanceField()].GetParameter();
				parameters.f().E().Value = parameter.Value;
				parameters.f().E().Variable = parameter.Variable;
				OnPropertyChanged(StringPool.LazyText218());
			}
		}

		/// <summary>
		/// Applies the same blank-text skip and in-place copy to the Y offset.
		/// </summary>
		private void OnFourthValueChanged(object sender, ValueChangedEventArgs e)
		{
			if (!CAv && !string.IsNullOrWhiteSpace(GetOffsetYField().GetText()))
			{
				Parameter parameter = CBL[GetOffsetYField()].GetParameter();
				parameters.h().Value = parameter.Value;
				parameters.h().Variable = parameter.Variable;
				OnPropertyChanged(StringPool.LazyText219());
			}
		}

		/// <summary>
		/// Applies the same blank-text skip and in-place copy to the X offset.
		/// </summary>
		private void OnThirdValueChanged(object sender, ValueChangedEventArgs e)
		{
			if (!CAv && !string.IsNullOrWhiteSpace(GetOffsetXField().GetText()))
			{
				Parameter parameter = CBL[GetOffsetXField()].GetParameter();
				parameters.H().Value = parameter.Value;
				parameters.H().Variable = parameter.Variable;
				OnPropertyChanged(StringPool.LazyText220());
			}
		}

		/// <summary>
		/// Only the diameter handler also raises SizeValueChanged, using the value read back from
		/// the sub-model after the write.
		/// </summary>
		private void OnThirdDimensionChanged(object sender, ValueChangedEventArgs e)
		{
			if (!CAv && !string.IsNullOrWhiteSpace(GetDiameterField().GetText()))
			{
				Parameter parameter = CBL[GetDiameterField()].GetParameter();
				parameters.f().e().Value = parameter.Value;
				parameters.f().e().Variable = parameter.Variable;
				OnPropertyChanged(StringPool.LazyText221());
				OnSizeValueChanged(parameters.f().e().Value);
			}
		}
	}
}
