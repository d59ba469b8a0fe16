/*
 * Builds a settings panel: a seven-row, six-column grid inside a ControlsWindowForm, headed by a
 * four-item selector. The selected item decides which labels and numeric inputs fill rows 1 and 2,
 * and which rows are shown. The constructor creates every control hidden, wires the handlers, then
 * lays out the grid. That order matters because SubscribeEvents and BuildGrid read controls
 * through getters that return null before CreateControls runs. User actions leave through two
 * channels: PropertyChanged, raised on mode switches, toggle changes and applied input values, and
 * the ValueChangedHandler delegate, which carries an input's id with 12 on focus and with 0 after
 * it loses focus and applies its value.
 */
using System.ComponentModel;
using TFlex.Dialogs;
using E;
using H;
using I;
using Strings;

namespace AnchorPlate
{
	/// <summary>
	/// Holds every control behind getter/setter pairs. Wiring and layout happen only in the
	/// constructor, so replacing a control through a public setter afterwards leaves the old
	/// instance subscribed, and in the grid until OnModeChanged places the new one.
	/// </summary>
	public class SettingsDialog : INotifyPropertyChanged
	{
		/// <summary>
		/// Listener signature for valueChanged; each call receives one ChangeArgs built by
		/// RaiseValueChanged.
		/// </summary>
		public delegate void ValueChangedHandler(ChangeArgs args);

		/// <summary>
		/// Chooses the name PropertyChanged carries. While false, every handler sends the shared
		/// LazyText77 name; when true, each handler sends a name specific to the control that
		/// changed.
		/// </summary>
		private bool detailedNotifications;

		/// <summary>
		/// Holds the owner's last SetSecondaryChecked value, starting false; OnModeChanged reads it
		/// to decide row 6 for the three items other than the first.
		/// </summary>
		private bool secondaryChecked;

		/// <summary>
		/// Window hosting mainGrid; the constructor adds the grid to it once.
		/// </summary>
		private ControlsWindowForm contentWindow;

		/// <summary>
		/// Two groups of label, label, input across the six columns; rows 0, 3, 5 and 6 each hold
		/// one control spanning all six columns.
		/// </summary>
		private GridControl mainGrid;

		private StaticTextControl firstLabel;

		private StaticTextControl secondLabel;

		private StaticTextControl thirdLabel;

		private StaticTextControl fourthLabel;

		private StaticTextControl fifthLabel;

		private StaticTextControl sixthLabel;

		private StaticTextControl seventhLabel;

		private StaticTextControl eighthLabel;

		/// <summary>
		/// Four items inserted at indexes 0 to 3. Its SelectedItemChanged drives OnModeChanged, and
		/// SetSecondaryChecked reads its selected id.
		/// </summary>
		private SelectControl modeSelect;

		private StaticTextControl ninthLabel;

		private StaticTextControl tenthLabel;

		private StaticTextControl eleventhLabel;

		private StaticTextControl twelfthLabel;

		private StaticTextControl thirteenthLabel;

		private StaticTextControl fourteenthLabel;

		/// <summary>
		/// Each numeric input has AutoApplyByTimeout turned off and applies its value in its
		/// LostFocus handler.
		/// </summary>
		private NumericInputControl firstInput;

		private NumericInputControl secondInput;

		private NumericInputControl thirdInput;

		private NumericInputControl fourthInput;

		private NumericInputControl fifthInput;

		private NumericInputControl sixthInput;

		private StaticTextControl sectionLabel;

		private StaticTextControl fifteenthLabel;

		private StaticTextControl sixteenthLabel;

		private NumericInputControl ninthInput;

		private NumericInputControl tenthInput;

		/// <summary>
		/// Occupies row 6. Its CheckedChanged raises PropertyChanged, and choosing the first mode
		/// item forces it to Checked.
		/// </summary>
		private ToggleControl enableToggle;

		/// <summary>
		/// Multicast delegate reachable only through AddValueChanged and RemoveValueChanged.
		/// Removing a handler that was never added leaves it unchanged; removing the last one
		/// leaves it null, which RaiseValueChanged checks.
		/// </summary>
		private ValueChangedHandler valueChanged;

		public event PropertyChangedEventHandler PropertyChanged;

		public void AddValueChanged(ValueChangedHandler handler)
		{
			valueChanged += handler;
		}

		public void RemoveValueChanged(ValueChangedHandler handler)
		{
			valueChanged -= handler;
		}

		public ControlsWindowForm GetContentWindow()
		{
			return contentWindow;
		}

		/// <summary>
		/// Only swaps the reference; the grid was added to the window created in the constructor,
		/// so a window set here starts without it.
		/// </summary>
		public void SetContentWindow(ControlsWindowForm value)
		{
			contentWindow = value;
		}

		public GridControl GetMainGrid()
		{
			return mainGrid;
		}

		/// <summary>
		/// Private, and BuildGrid is its only caller, so the grid instance is fixed after
		/// construction.
		/// </summary>
		private void SetMainGrid(GridControl value)
		{
			mainGrid = value;
		}

		private StaticTextControl GetFirstLabel()
		{
			return firstLabel;
		}

		private void SetFirstLabel(StaticTextControl value)
		{
			firstLabel = value;
		}

		private StaticTextControl GetSecondLabel()
		{
			return secondLabel;
		}

		private void SetSecondLabel(StaticTextControl value)
		{
			secondLabel = value;
		}

		private StaticTextControl GetThirdLabel()
		{
			return thirdLabel;
		}

		private void SetThirdLabel(StaticTextControl value)
		{
			thirdLabel = value;
		}

		private StaticTextControl GetFourthLabel()
		{
			return fourthLabel;
		}

		private void SetFourthLabel(StaticTextControl value)
		{
			fourthLabel = value;
		}

		private StaticTextControl GetFifthLabel()
		{
			return fifthLabel;
		}

		private void SetFifthLabel(StaticTextControl value)
		{
			fifthLabel = value;
		}

		private StaticTextControl GetSixthLabel()
		{
			return sixthLabel;
		}

		private void SetSixthLabel(StaticTextControl value)
		{
			sixthLabel = value;
		}

		private StaticTextControl GetSeventhLabel()
		{
			return seventhLabel;
		}

		private void SetSeventhLabel(StaticTextControl value)
		{
			seventhLabel = value;
		}

		private StaticTextControl GetEighthLabel()
		{
			return eighthLabel;
		}

		private void SetEighthLabel(StaticTextControl value)
		{
			eighthLabel = value;
		}

		public SelectControl GetModeSelect()
		{
			return modeSelect;
		}

		public void SetModeSelect(SelectControl value)
		{
			modeSelect = value;
		}

		private StaticTextControl GetNinthLabel()
		{
			return ninthLabel;
		}

		private void SetNinthLabel(StaticTextControl value)
		{
			ninthLabel = value;
		}

		private StaticTextControl GetTenthLabel()
		{
			return tenthLabel;
		}

		private void SetTenthLabel(StaticTextControl value)
		{
			tenthLabel = value;
		}

		private StaticTextControl GetEleventhLabel()
		{
			return eleventhLabel;
		}

		private void SetEleventhLabel(StaticTextControl value)
		{
			eleventhLabel = value;
		}

		private StaticTextControl GetTwelfthLabel()
		{
			return twelfthLabel;
		}

		private void SetTwelfthLabel(StaticTextControl value)
		{
			twelfthLabel = value;
		}

		private StaticTextControl GetThirteenthLabel()
		{
			return thirteenthLabel;
		}

		private void SetThirteenthLabel(StaticTextControl value)
		{
			thirteenthLabel = value;
		}

		private StaticTextControl GetFourteenthLabel()
		{
			return fourteenthLabel;
		}

		private void SetFourteenthLabel(StaticTextControl value)
		{
			fourteenthLabel = value;
		}

		public NumericInputControl GetFirstInput()
		{
			return firstInput;
		}

		public void SetFirstInput(NumericInputControl value)
		{
			firstInput = value;
		}

		public NumericInputControl GetSecondInput()
		{
			return secondInput;
		}

		public void SetSecondInput(NumericInputControl value)
		{
			secondInput = value;
		}

		public NumericInputControl GetThirdInput()
		{
			return thirdInput;
		}

		public void SetThirdInput(NumericInputControl value)
		{
			thirdInput = value;
		}

		public NumericInputControl GetFourthInput()
		{
			return fourthInput;
		}

		public void SetFourthInput(NumericInputControl value)
		{
			fourthInput = value;
		}

		public NumericInputControl GetFifthInput()
		{
			return fifthInput;
		}

		public void SetFifthInput(NumericInputControl value)
		{
			fifthInput = value;
		}

		public NumericInputControl GetSixthInput()
		{
			return sixthInput;
		}

		public void SetSixthInput(NumericInputControl value)
		{
			sixthInput = value;
		}

		private StaticTextControl GetSectionLabel()
		{
			return sectionLabel;
		}

		private void SetSectionLabel(StaticTextControl value)
		{
			sectionLabel = value;
		}

		private StaticTextControl GetFifteenthLabel()
		{
			return fifteenthLabel;
		}

		private void SetFifteenthLabel(StaticTextControl value)
		{
			fifteenthLabel = value;
		}

		private StaticTextControl GetSixteenthLabel()
		{
			return sixteenthLabel;
		}

		private void SetSixteenthLabel(StaticTextControl value)
		{
			sixteenthLabel = value;
		}

		public NumericInputControl GetNinthInput()
		{
			return ninthInput;
		}

		public void SetNinthInput(NumericInputControl value)
		{
			ninthInput = value;
		}

		public NumericInputControl GetTenthInput()
		{
			return tenthInput;
		}

		public void SetTenthInput(NumericInputControl value)
		{
			tenthInput = value;
		}

		public ToggleControl GetEnableToggle()
		{
			return enableToggle;
		}

		public void SetEnableToggle(ToggleControl value)
		{
			enableToggle = value;
		}

		public SettingsDialog()
		{
			// The window must exist first, because the last step adds the grid to whatever
			// GetContentWindow returns.
			SetContentWindow(new ControlsWindowForm(StringPool.LazyText97()));
			// Starting false keeps row 6 hidden on mode switches until the owner calls
			// SetSecondaryChecked(true).
			secondaryChecked = false;
			// Must run before SubscribeEvents and BuildGrid, which dereference the controls it
			// creates.
			CreateControls();
			SubscribeEvents();
			BuildGrid();
			GetContentWindow().Controls.Add(GetMainGrid());
		}

		/// <summary>
		/// Returns the same instance as GetMainGrid.
		/// </summary>
		public GridControl GetGrid()
		{
			return GetMainGrid();
		}

		private void CreateControls()
		{
			// Every label and input is created here and hidden at the end of this method; none is
			// placed in the grid until BuildGrid runs.
			SetFirstLabel(new StaticTextControl(StringPool.LazyText7(), Strings2.B()));
			SetSecondLabel(new StaticTextControl(StringPool.LazyText7(), Strings2.aW()));
			SetThirdLabel(new StaticTextControl(StringPool.LazyText7(), Strings2.CU()));
			SetFourthLabel(new StaticTextControl(StringPool.LazyText7(), Strings2.cT()));
			SetFifthLabel(new StaticTextControl(StringPool.LazyText7(), Strings2.DB()));
			SetSixthLabel(new StaticTextControl(StringPool.LazyText7(), Strings2.dJ()));
			SetSeventhLabel(new StaticTextControl(StringPool.LazyText7(), Strings2.FM()));
			SetEighthLabel(new StaticTextControl(StringPool.LazyText7(), Strings2.Ge()));
			// OnModeChanged compares the selected Id against the same LazyText98 to LazyText101
			// values used for the items here, so the two lists must stay in step.
			SetModeSelect(new SelectControl(StringPool.LazyText46()));
			GetModeSelect().Items.Insert(0, new SelectControlItem(StringPool.LazyText98(), Strings2.gP()));
			GetModeSelect().Items.Insert(1, new SelectControlItem(StringPool.LazyText99(), Strings2.iN()));
			GetModeSelect().Items.Insert(2, new SelectControlItem(StringPool.LazyText100(), Strings2.IV()));
			GetModeSelect().Items.Insert(3, new SelectControlItem(StringPool.LazyText101(), Strings2.gb()));
			// Set before SubscribeEvents attaches OnModeChanged, so this first selection runs none
			// of this class's handlers and the grid starts in BuildGrid's layout.
			GetModeSelect().SelectedIndex = 0;
			SetNinthLabel(new StaticTextControl(StringPool.LazyText52(), Strings2.GB()));
			SetTenthLabel(new StaticTextControl(StringPool.LazyText102(), Strings2.QP()));
			SetEleventhLabel(new StaticTextControl(StringPool.LazyText58(), Strings2.Cz()));
			SetTwelfthLabel(new StaticTextControl(StringPool.LazyText103(), Strings2.cb()));
			SetThirteenthLabel(new StaticTextControl(StringPool.LazyText104(), Strings2.ik()));
			SetFourteenthLabel(new StaticTextControl(StringPool.LazyText105(), Strings2.IS()));
			SetFirstInput(new NumericInputControl(StringPool.LazyText59()));
			SetSecondInput(new NumericInputControl(StringPool.LazyText106()));
			SetThirdInput(new NumericInputControl(StringPool.LazyText64()));
			SetFourthInput(new NumericInputControl(StringPool.LazyText107()));
			SetFifthInput(new NumericInputControl(StringPool.LazyText108()));
			SetSixthInput(new NumericInputControl(StringPool.LazyText109()));
			SetSectionLabel(new StaticTextControl(StringPool.LazyText110(), Strings2.HA()));
			SetFifteenthLabel(new StaticTextControl(StringPool.LazyText111(), Strings2.Qj()));
			SetSixteenthLabel(new StaticTextControl(StringPool.LazyText112(), Strings2.GE()));
			SetTenthInput(new NumericInputControl(StringPool.LazyText113()));
			SetNinthInput(new NumericInputControl(StringPool.LazyText114()));
			SetEnableToggle(new ToggleControl(StringPool.LazyText115()));
			GetEnableToggle().Text = Strings2.J();
			// All labels, inputs and the toggle are hidden at control level; the mode selector and
			// the filler text controls made in BuildGrid are not hidden here.
			GetFirstLabel().IsVisible = false;
			GetSecondLabel().IsVisible = false;
			GetThirdLabel().IsVisible = false;
			GetFourthLabel().IsVisible = false;
			GetFifthLabel().IsVisible = false;
			GetSixthLabel().IsVisible = false;
			GetSeventhLabel().IsVisible = false;
			GetEighthLabel().IsVisible = false;
			GetNinthLabel().IsVisible = false;
			GetTenthLabel().IsVisible = false;
			GetEleventhLabel().IsVisible = false;
			GetTwelfthLabel().IsVisible = false;
			GetFourteenthLabel().IsVisible = false;
			GetThirteenthLabel().IsVisible = false;
			GetFirstInput().IsVisible = false;
			GetSecondInput().IsVisible = false;
			GetThirdInput().IsVisible = false;
			GetFourthInput().IsVisible = false;
			GetFifthInput().IsVisible = false;
			GetSixthInput().IsVisible = false;
			GetEnableToggle().IsVisible = false;
			GetSectionLabel().IsVisible = false;
			GetFifteenthLabel().IsVisible = false;
			GetSixteenthLabel().IsVisible = false;
			GetTenthInput().IsVisible = false;
			GetNinthInput().IsVisible = false;
		}

		private void SubscribeEvents()
		{
			// Handlers are attached only here. Calling this method a second time would invoke
			// every handler twice per event.
			GetModeSelect().SelectedItemChanged += OnModeChanged;
			GetFirstInput().ChangesApplied += OnFirstInputChangesApplied;
			GetSecondInput().ChangesApplied += OnSecondInputChangesApplied;
			GetThirdInput().ChangesApplied += OnThirdInputChangesApplied;
			GetFourthInput().ChangesApplied += OnFourthInputChangesApplied;
			GetFifthInput().ChangesApplied += OnFifthInputChangesApplied;
			GetSixthInput().ChangesApplied += OnSixthInputChangesApplied;
			GetTenthInput().ChangesApplied += OnTenthInputChangesApplied;
			GetNinthInput().ChangesApplied += OnNinthInputChangesApplied;
			// GotFocus is attached for seven inputs. The sixth has none, and the fifth's handler
			// is empty, so neither sends the focus notice with 12.
			GetFirstInput().GotFocus += OnFirstInputGotFocus;
			GetSecondInput().GotFocus += OnSecondInputGotFocus;
			GetThirdInput().GotFocus += OnThirdInputGotFocus;
			GetFourthInput().GotFocus += OnFourthInputGotFocus;
			GetFifthInput().GotFocus += OnFifthInputGotFocus;
			GetTenthInput().GotFocus += OnTenthInputGotFocus;
			GetNinthInput().GotFocus += OnNinthInputGotFocus;
			// LostFocus is attached for all eight inputs. The fifth and sixth only apply their
			// values; the other six also send their id with 0.
			GetFirstInput().LostFocus += OnFirstInputLostFocus;
			GetSecondInput().LostFocus += OnSecondInputLostFocus;
			GetThirdInput().LostFocus += OnThirdInputLostFocus;
			GetFourthInput().LostFocus += OnFourthInputLostFocus;
			GetFifthInput().LostFocus += OnFifthInputLostFocus;
			GetSixthInput().LostFocus += OnSixthInputLostFocus;
			GetTenthInput().LostFocus += OnTenthInputLostFocus;
			GetNinthInput().LostFocus += OnNinthInputLostFocus;
			GetEnableToggle().CheckedChanged += OnEnableToggleCheckedChanged;
			// With timed auto-apply off, the ApplyChanges calls in the LostFocus handlers are this
			// class's way of committing a typed value.
			GetFirstInput().AutoApplyByTimeout = false;
			GetSecondInput().AutoApplyByTimeout = false;
			GetThirdInput().AutoApplyByTimeout = false;
			GetFourthInput().AutoApplyByTimeout = false;
			GetFifthInput().AutoApplyByTimeout = false;
			GetSixthInput().AutoApplyByTimeout = false;
			GetTenthInput().AutoApplyByTimeout = false;
			GetNinthInput().AutoApplyByTimeout = false;
		}

		/// <summary>
		/// Follows the same naming rule as the input handlers: the shared LazyText77 name unless
		/// detailedNotifications is set, then LazyText116.
		/// </summary>
		private void OnEnableToggleCheckedChanged(object sender, CheckedChangedEventArgs e)
		{
			if (!detailedNotifications)
			{
				OnPropertyChanged(StringPool.LazyText77());
			}
			else
			{
				OnPropertyChanged(StringPool.LazyText116());
			}
		}

		/// <summary>
		/// Applies the value first, then sends the same id its GotFocus handler used, with 0 in
		/// place of 12. Each of the six notifying inputs therefore yields a matched pair, e.g.
		/// LazyText117 with 12, then LazyText117 with 0.
		/// </summary>
		private void OnNinthInputLostFocus(object sender, BaseEventArgs e)
		{
			GetNinthInput().ApplyChanges();
			RaiseValueChanged(StringPool.LazyText117(), 0);
		}

		private void OnTenthInputLostFocus(object sender, BaseEventArgs e)
		{
			GetTenthInput().ApplyChanges();
			RaiseValueChanged(StringPool.LazyText118(), 0);
		}

		private void OnThirdInputLostFocus(object sender, BaseEventArgs e)
		{
			GetThirdInput().ApplyChanges();
			RaiseValueChanged(StringPool.LazyText119(), 0);
		}

		private void OnFourthInputLostFocus(object sender, BaseEventArgs e)
		{
			GetFourthInput().ApplyChanges();
			RaiseValueChanged(StringPool.LazyText120(), 0);
		}

		/// <summary>
		/// Applies the value but sends no ValueChanged notice, which matches its empty GotFocus
		/// handler.
		/// </summary>
		private void OnFifthInputLostFocus(object sender, BaseEventArgs e)
		{
			GetFifthInput().ApplyChanges();
		}

		private void OnSecondInputLostFocus(object sender, BaseEventArgs e)
		{
			GetSecondInput().ApplyChanges();
			RaiseValueChanged(StringPool.LazyText121(), 0);
		}

		private void OnFirstInputLostFocus(object sender, BaseEventArgs e)
		{
			GetFirstInput().ApplyChanges();
			RaiseValueChanged(StringPool.LazyText122(), 0);
		}

		/// <summary>
		/// Like the fifth input, it only applies; the sixth input has no GotFocus handler at all.
		/// </summary>
		private void OnSixthInputLostFocus(object sender, BaseEventArgs e)
		{
			GetSixthInput().ApplyChanges();
		}

		/// <summary>
		/// Sends the id with 12 when the ninth input gains focus; OnNinthInputLostFocus later sends
		/// the same id with 0.
		/// </summary>
		private void OnNinthInputGotFocus(object sender, BaseEventArgs e)
		{
			RaiseValueChanged(StringPool.LazyText117(), 12);
		}

		private void OnTenthInputGotFocus(object sender, BaseEventArgs e)
		{
			RaiseValueChanged(StringPool.LazyText118(), 12);
		}

		private void OnThirdInputGotFocus(object sender, BaseEventArgs e)
		{
			RaiseValueChanged(StringPool.LazyText119(), 12);
		}

		private void OnFourthInputGotFocus(object sender, BaseEventArgs e)
		{
			RaiseValueChanged(StringPool.LazyText120(), 12);
		}

		/// <summary>
		/// Subscribed but empty, so focusing the fifth input raises nothing.
		/// </summary>
		private void OnFifthInputGotFocus(object sender, BaseEventArgs e)
		{
		}

		private void OnSecondInputGotFocus(object sender, BaseEventArgs e)
		{
			RaiseValueChanged(StringPool.LazyText121(), 12);
		}

		private void OnFirstInputGotFocus(object sender, BaseEventArgs e)
		{
			RaiseValueChanged(StringPool.LazyText122(), 12);
		}

		/// <summary>
		/// Each ChangesApplied handler raises one PropertyChanged: the shared LazyText77 name while
		/// detailedNotifications is false, otherwise this input's own name (LazyText123 here).
		/// </summary>
		private void OnNinthInputChangesApplied(object sender, BaseEventArgs e)
		{
			if (!detailedNotifications)
			{
				OnPropertyChanged(StringPool.LazyText77());
			}
			else
			{
				OnPropertyChanged(StringPool.LazyText123());
			}
		}

		private void OnTenthInputChangesApplied(object sender, BaseEventArgs e)
		{
			if (!detailedNotifications)
			{
				OnPropertyChanged(StringPool.LazyText77());
			}
			else
			{
				OnPropertyChanged(StringPool.LazyText124());
			}
		}

		private void OnThirdInputChangesApplied(object sender, BaseEventArgs e)
		{
			if (!detailedNotifications)
			{
				OnPropertyChanged(StringPool.LazyText77());
			}
			else
			{
				OnPropertyChanged(StringPool.LazyText87());
			}
		}

		private void OnFourthInputChangesApplied(object sender, BaseEventArgs e)
		{
			if (!detailedNotifications)
			{
				OnPropertyChanged(StringPool.LazyText77());
			}
			else
			{
				OnPropertyChanged(StringPool.LazyText125());
			}
		}

		private void OnFifthInputChangesApplied(object sender, BaseEventArgs e)
		{
			if (!detailedNotifications)
			{
				OnPropertyChanged(StringPool.LazyText77());
			}
			else
			{
				OnPropertyChanged(StringPool.LazyText126());
			}
		}

		private void OnSecondInputChangesApplied(object sender, BaseEventArgs e)
		{
			if (!detailedNotifications)
			{
				OnPropertyChanged(StringPool.LazyText77());
			}
			else
			{
				OnPropertyChanged(StringPool.LazyText127());
			}
		}

		private void OnFirstInputChangesApplied(object sender, BaseEventArgs e)
		{
			if (!detailedNotifications)
			{
				OnPropertyChanged(StringPool.LazyText77());
			}
			else
			{
				OnPropertyChanged(StringPool.LazyText81());
			}
		}

		private void OnSixthInputChangesApplied(object sender, BaseEventArgs e)
		{
			if (!detailedNotifications)
			{
				OnPropertyChanged(StringPool.LazyText77());
			}
			else
			{
				OnPropertyChanged(StringPool.LazyText128());
			}
		}

		private void BuildGrid()
		{
			// The initial rows 1 and 2 match the second mode item, except that columns 3 to 5 of
			// row 2 stay empty here, while that branch fills them with filler text controls.
			SetMainGrid(new GridControl(StringPool.LazyText7(), 7, 6));
			GetMainGrid().SetControl(0, 0, GetModeSelect());
			// The span is set after SetControl on the same cell, so that one control covers all
			// six columns; rows 3, 5 and 6 repeat this.
			GetMainGrid().SetColumnSpan(0, 0, 6);
			GetMainGrid().SetControl(1, 0, GetThirdLabel());
			GetMainGrid().SetControl(1, 1, GetEleventhLabel());
			GetMainGrid().SetControl(1, 2, GetThirdInput());
			// Filler text controls occupy columns 3 to 5 when a row uses only one label, label,
			// input group. OnModeChanged creates fresh ones on each switch rather than reusing
			// these.
			GetMainGrid().SetControl(1, 3, new StaticTextControl(StringPool.LazyText7(), StringPool.LazyText7()));
			GetMainGrid().SetControl(1, 4, new StaticTextControl(StringPool.LazyText7(), StringPool.LazyText7()));
			GetMainGrid().SetControl(1, 5, new StaticTextControl(StringPool.LazyText7(), StringPool.LazyText7()));
			GetMainGrid().SetControl(2, 0, GetSeventhLabel());
			GetMainGrid().SetControl(2, 1, GetThirteenthLabel());
			GetMainGrid().SetControl(2, 2, GetFifthInput());
			GetMainGrid().SetControl(3, 0, GetSectionLabel());
			GetMainGrid().SetColumnSpan(3, 0, 6);
			GetMainGrid().SetControl(4, 0, GetFourthLabel());
			GetMainGrid().SetControl(4, 1, GetFifteenthLabel());
			GetMainGrid().SetControl(4, 2, GetNinthInput());
			GetMainGrid().SetControl(4, 3, GetFifthLabel());
			GetMainGrid().SetControl(4, 4, GetSixteenthLabel());
			GetMainGrid().SetControl(4, 5, GetTenthInput());
			// Full-width filler text control in row 5, placed between the row 4 inputs and the
			// toggle row.
			GetMainGrid().SetControl(5, 0, new StaticTextControl(StringPool.LazyText7(), StringPool.LazyText7()));
			GetMainGrid().SetColumnSpan(5, 0, 6);
			GetMainGrid().SetControl(6, 0, GetEnableToggle());
			GetMainGrid().SetColumnSpan(6, 0, 6);
			// The input columns 2 and 5 get a fixed ratio of 0.3 each, while the four label
			// columns use GridControl.AutoRatioValue; MinWidth is set to 300.
			GetMainGrid().MinWidth = 300.0;
			GetMainGrid().WidthRatios[0] = GridControl.AutoRatioValue;
			GetMainGrid().WidthRatios[1] = GridControl.AutoRatioValue;
			GetMainGrid().WidthRatios[2] = 0.3;
			GetMainGrid().WidthRatios[3] = GridControl.AutoRatioValue;
			GetMainGrid().WidthRatios[4] = GridControl.AutoRatioValue;
			GetMainGrid().WidthRatios[5] = 0.3;
		}

		/// <summary>
		/// Reassigns cells in rows 1 and 2 for the chosen type, then passes a flag to ControlHelper.SetRowVisible
		/// for each row. An id matching none of the four items leaves the grid unchanged but still
		/// raises PropertyChanged.
		/// </summary>
		private void OnModeChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			// Relies on SelectedItem being non-null; CreateControls selects index 0 before this
			// handler is attached.
			string id = e.SelectedItem.Id;
			if (id == StringPool.LazyText98())
			{
				// First item: rows 1 to 6 are hidden, leaving only the selector. Cells are not
				// reassigned, so each other branch rebuilds rows 1 and 2 itself.
				ControlHelper.SetRowVisible(GetMainGrid(), 1, false);
				ControlHelper.SetRowVisible(GetMainGrid(), 2, false);
				ControlHelper.SetRowVisible(GetMainGrid(), 3, false);
				ControlHelper.SetRowVisible(GetMainGrid(), 4, false);
				ControlHelper.SetRowVisible(GetMainGrid(), 5, false);
				ControlHelper.SetRowVisible(GetMainGrid(), 6, false);
				// Forces the toggle on even though its row is hidden. If this changes its state,
				// OnEnableToggleCheckedChanged raises PropertyChanged before the one at the end of
				// this method, so listeners may get two notifications.
				GetEnableToggle().CheckState = CheckState.Checked;
			}
			else if (id == StringPool.LazyText99())
			{
				// Second item: one group per row (third label, eleventh label, third input; then
				// seventh label, thirteenth label, fifth input), with filler text controls in
				// columns 3 to 5. This matches the initial layout.
				GetMainGrid().SetControl(1, 0, GetThirdLabel());
				GetMainGrid().SetControl(1, 1, GetEleventhLabel());
				GetMainGrid().SetControl(1, 2, GetThirdInput());
				GetMainGrid().SetControl(1, 3, new StaticTextControl(StringPool.LazyText7(), StringPool.LazyText7()));
				GetMainGrid().SetControl(1, 4, new StaticTextControl(StringPool.LazyText7(), StringPool.LazyText7()));
				GetMainGrid().SetControl(1, 5, new StaticTextControl(StringPool.LazyText7(), StringPool.LazyText7()));
				GetMainGrid().SetControl(2, 0, GetSeventhLabel());
				GetMainGrid().SetControl(2, 1, GetThirteenthLabel());
				GetMainGrid().SetControl(2, 2, GetFifthInput());
				GetMainGrid().SetControl(2, 3, new StaticTextControl(StringPool.LazyText7(), StringPool.LazyText7()));
				GetMainGrid().SetControl(2, 4, new StaticTextControl(StringPool.LazyText7(), StringPool.LazyText7()));
				GetMainGrid().SetControl(2, 5, new StaticTextControl(StringPool.LazyText7(), StringPool.LazyText7()));
				// Rows 1 to 5 are shown, and row 6 follows secondaryChecked. SetSecondaryChecked
				// applies the same rule, so both paths agree whichever runs last.
				ControlHelper.SetRowVisible(GetMainGrid(), 1, true);
				ControlHelper.SetRowVisible(GetMainGrid(), 2, true);
				ControlHelper.SetRowVisible(GetMainGrid(), 3, true);
				ControlHelper.SetRowVisible(GetMainGrid(), 4, true);
				ControlHelper.SetRowVisible(GetMainGrid(), 5, true);
				if (secondaryChecked)
				{
					ControlHelper.SetRowVisible(GetMainGrid(), 6, true);
				}
				else
				{
					ControlHelper.SetRowVisible(GetMainGrid(), 6, false);
				}
			}
			else if (id == StringPool.LazyText100())
			{
				// Third item fills all six columns of rows 1 and 2. Row 1 holds the first, tenth
				// label and second input group plus the second, ninth label and first input group.
				// Row 2 holds the seventh, thirteenth label and fifth input group plus the eighth,
				// fourteenth label and sixth input group.
				GetMainGrid().SetControl(1, 0, GetFirstLabel());
				GetMainGrid().SetControl(1, 1, GetTenthLabel());
				GetMainGrid().SetControl(1, 2, GetSecondInput());
				GetMainGrid().SetControl(1, 3, GetSecondLabel());
				GetMainGrid().SetControl(1, 4, GetNinthLabel());
				GetMainGrid().SetControl(1, 5, GetFirstInput());
				GetMainGrid().SetControl(2, 0, GetSeventhLabel());
				GetMainGrid().SetControl(2, 1, GetThirteenthLabel());
				GetMainGrid().SetControl(2, 2, GetFifthInput());
				GetMainGrid().SetControl(2, 3, GetEighthLabel());
				GetMainGrid().SetControl(2, 4, GetFourteenthLabel());
				GetMainGrid().SetControl(2, 5, GetSixthInput());
				ControlHelper.SetRowVisible(GetMainGrid(), 1, true);
				ControlHelper.SetRowVisible(GetMainGrid(), 2, true);
				ControlHelper.SetRowVisible(GetMainGrid(), 3, true);
				ControlHelper.SetRowVisible(GetMainGrid(), 4, true);
				ControlHelper.SetRowVisible(GetMainGrid(), 5, true);
				if (secondaryChecked)
				{
					ControlHelper.SetRowVisible(GetMainGrid(), 6, true);
				}
				else
				{
					ControlHelper.SetRowVisible(GetMainGrid(), 6, false);
				}
			}
			else if (id == StringPool.LazyText101())
			{
				// Fourth item: row 1 holds two groups (third, eleventh label and third input;
				// sixth, twelfth label and fourth input). Row 2 holds one group plus filler text
				// controls.
				GetMainGrid().SetControl(1, 0, GetThirdLabel());
				GetMainGrid().SetControl(1, 1, GetEleventhLabel());
				GetMainGrid().SetControl(1, 2, GetThirdInput());
				GetMainGrid().SetControl(1, 3, GetSixthLabel());
				GetMainGrid().SetControl(1, 4, GetTwelfthLabel());
				GetMainGrid().SetControl(1, 5, GetFourthInput());
				GetMainGrid().SetControl(2, 0, GetSeventhLabel());
				GetMainGrid().SetControl(2, 1, GetThirteenthLabel());
				GetMainGrid().SetControl(2, 2, GetFifthInput());
				GetMainGrid().SetControl(2, 3, new StaticTextControl(StringPool.LazyText7(), StringPool.LazyText7()));
				GetMainGrid().SetControl(2, 4, new StaticTextControl(StringPool.LazyText7(), StringPool.LazyText7()));
				GetMainGrid().SetControl(2, 5, new StaticTextControl(StringPool.LazyText7(), StringPool.LazyText7()));
				ControlHelper.SetRowVisible(GetMainGrid(), 1, true);
				ControlHelper.SetRowVisible(GetMainGrid(), 2, true);
				ControlHelper.SetRowVisible(GetMainGrid(), 3, true);
				ControlHelper.SetRowVisible(GetMainGrid(), 4, true);
				ControlHelper.SetRowVisible(GetMainGrid(), 5, true);
				if (secondaryChecked)
				{
					ControlHelper.SetRowVisible(GetMainGrid(), 6, true);
				}
				else
				{
					ControlHelper.SetRowVisible(GetMainGrid(), 6, false);
				}
			}
			// Runs for every id, including one that matches no branch. The name follows the same
			// detailedNotifications rule as the other handlers.
			if (!detailedNotifications)
			{
				OnPropertyChanged(StringPool.LazyText77());
			}
			else
			{
				OnPropertyChanged(StringPool.LazyText95());
			}
		}

		public void SetSecondaryChecked(bool value)
		{
			// Example: true with the second item selected shows row 6. True with the first item
			// selected, or false with any item, hides it. The stored value is also read by the
			// next OnModeChanged.
			secondaryChecked = value;
			// Reads SelectedItem.Id, so this needs a selected item; CreateControls selects index 0
			// during construction.
			if (secondaryChecked && GetModeSelect().SelectedItem.Id != StringPool.LazyText98())
			{
				ControlHelper.SetRowVisible(GetMainGrid(), 6, true);
				return;
			}
			ControlHelper.SetRowVisible(GetMainGrid(), 6, false);
		}

		private void OnPropertyChanged(string propertyName)
		{
			// Copying the delegate to a local first means an unsubscribe on another thread between
			// the check and the call cannot leave it null.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				// The sender is this dialog; the name is the StringPool value chosen by the
				// calling handler.
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// ChangeArgs is built only when a handler exists, so no object is allocated when nothing
		/// listens. The id and parameter are passed through ChangeArgs.SetId and SetValue in that order.
		/// </summary>
		private void RaiseValueChanged(string cmdID, int cmdParam)
		{
			ValueChangedHandler handler = valueChanged;
			if (handler != null)
			{
				ChangeArgs args = new ChangeArgs();
				args.SetId(cmdID);
				args.SetValue(cmdParam);
				// All listeners receive the same ChangeArgs instance, and it has setters, so a
				// listener that changes it affects what later listeners in the chain read.
				handler(args);
			}
		}
	}
}
