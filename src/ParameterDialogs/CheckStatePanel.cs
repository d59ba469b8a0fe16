/*
 * Provides a group of tri-state check boxes (one primary row and four secondary rows) beside a
 * preview, plus a window that stacks that group above two other parameter editors. Each toggle
 * click writes -1, 0 or 1 and a defined flag into the shared PrimaryModel or SecondaryModel, sets
 * two CodeSettings numbers, pushes them to the preview as data rows, and raises Changed.
 * RefreshCheckStates goes the other way: it reads the models back into the toggles while the
 * updating flag suppresses those handlers. The dialog forwards every child Changed notification to
 * its own subscribers. After a Document, Mode or ShowPrimaryRow change, ApplyValues or
 * RefreshChildren brings the controls back in line with the models.
 */
using System;
using TFlex.Dialogs;
using System.Windows;
using System.Collections.Generic;
using App.Fragments;
using App.Text.Railings;

namespace ParameterDialogs
{
	/// <summary>
	/// Owns the toggle and label controls and the preview host. Its models may be shared with the
	/// caller, so toggle clicks change the caller's objects directly.
	/// </summary>
	public class CheckStatePanel
	{
		private GridControl rootGrid;
		/// <summary>
		/// Created fresh per panel. codeLength and codeIndex are the two numbers sent to the
		/// preview, and GetCodeText and keyLabel supply the preview source.
		/// </summary>
		private CodeSettings codeSettings;
		private SecondaryModel secondaryModel;
		private PrimaryModel primaryModel;
		/// <summary>
		/// Created in BuildPreviewGrid. UpdatePreview needs it, so the layout must be built before
		/// any handler can fire.
		/// </summary>
		private m.PreviewHost previewHost;
		private ToggleControl primaryToggle;
		private ToggleControl firstToggle;
		private ToggleControl secondToggle;
		private ToggleControl thirdToggle;
		private ToggleControl fourthToggle;
		private StaticTextControl primaryLabel;
		private StaticTextControl firstLabel;
		private StaticTextControl secondLabel;
		private StaticTextControl thirdLabel;
		private StaticTextControl fourthLabel;
		/// <summary>
		/// Controls only the primary check box and its label. The four secondary rows are driven by
		/// mode.
		/// </summary>
		private bool showPrimaryRow;
		private Gui.BendConstants.LayoutKind layoutKind;
		/// <summary>
		/// While true, the toggle handlers, RaiseChanged and UpdateCode return at once, so
		/// CheckState changes made in code do not write back into the models or notify listeners.
		/// </summary>
		private bool updating;
		/// <summary>
		/// Multicast delegate that Changed and RemoveChanged edit and RaiseChanged invokes.
		/// </summary>
		private EventHandler changed;
		/// <summary>
		/// Setting the mode does not re-apply visibility. ApplyModeVisibility, ShowPrimaryRow or
		/// RefreshCheckStates must run afterwards for it to show.
		/// </summary>
		public Gui.BendConstants.CheckMode Mode() => mode;
		public void Mode(Gui.BendConstants.CheckMode value) => mode = value;
		public Gui.BendConstants.LayoutKind ValueSource() => layoutKind;
		public void ValueSource(Gui.BendConstants.LayoutKind value) => layoutKind = value;
		/// <summary>
		/// Adds the handler without a lock by building a combined delegate and publishing it with a
		/// compare-exchange.
		/// </summary>
		public void Changed(EventHandler handler)
		{
			EventHandler current = changed;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
				// Publishes combined only if changed still equals previous. If another thread
				// swapped the delegate in between, the loop retries with the value it now holds,
				// so no concurrent subscription is lost.
				current = System.Threading.Interlocked.CompareExchange(ref changed, combined, previous);
			}
			while (current != previous);
		}
		/// <summary>
		/// Mirror of Changed that uses Delegate.Remove. Removing a handler that is not subscribed
		/// leaves the list as it was.
		/// </summary>
		public void RemoveChanged(EventHandler handler)
		{
			EventHandler current = changed;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
				current = System.Threading.Interlocked.CompareExchange(ref changed, remaining, previous);
			}
			while (current != previous);
		}
		public SecondaryModel SecondaryValues() => secondaryModel;
		public void SecondaryValues(SecondaryModel value) => secondaryModel = value;
		public PrimaryModel PrimaryValues() => primaryModel;
		public void PrimaryValues(PrimaryModel value) => primaryModel = value;
		public GridControl RootGrid() => rootGrid;
		public void RootGrid(GridControl value) => rootGrid = value;
		/// <summary>
		/// Reads and writes rootGrid directly, so both accessors need BuildLayout to have run.
		/// </summary>
		public bool RootGridVisible() => rootGrid.IsVisible;
		public void RootGridVisible(bool value) => rootGrid.IsVisible = value;
		public bool ShowPrimaryRow() => showPrimaryRow;
		/// <summary>
		/// Re-runs the whole visibility pass, which also recomputes codeLength through UpdateCode.
		/// </summary>
		public void ShowPrimaryRow(bool value)
		{
			showPrimaryRow = value;
			ApplyModeVisibility();
		}

		/// <summary>
		/// The field default is overwritten by every constructor: the primary-only constructor uses
		/// PrimaryOnly, and the other two use First.
		/// </summary>
		private Gui.BendConstants.CheckMode mode = Gui.BendConstants.CheckMode.First;
		/// <summary>
		/// Builds a panel for the primary model alone. It creates an empty SecondaryModel so the
		/// secondary handlers and RefreshCheckStates still have an object to read.
		/// </summary>
		public CheckStatePanel(PrimaryModel primary, bool showPrimary)
		{
			primaryModel = primary;
			secondaryModel = new SecondaryModel();
			codeSettings = new CodeSettings();
			showPrimaryRow = showPrimary;
			mode = Gui.BendConstants.CheckMode.PrimaryOnly;
			// BuildLayout must come first because it creates the toggles that AttachHandlers
			// subscribes to. In the reverse order the subscriptions would hit null fields.
			BuildLayout();
			AttachHandlers();
		}
		/// <summary>
		/// Secondary-only variant: it creates an empty PrimaryModel and always starts with the
		/// primary row hidden.
		/// </summary>
		public CheckStatePanel(SecondaryModel secondary)
		{
			primaryModel = new PrimaryModel();
			secondaryModel = secondary;
			codeSettings = new CodeSettings();
			showPrimaryRow = false;
			mode = Gui.BendConstants.CheckMode.First;
			BuildLayout();
			AttachHandlers();
		}
		public CheckStatePanel(PrimaryModel primary, SecondaryModel secondary, bool showPrimary)
		{
			primaryModel = primary;
			secondaryModel = secondary;
			codeSettings = new CodeSettings();
			showPrimaryRow = showPrimary;
			mode = Gui.BendConstants.CheckMode.First;
			BuildLayout();
			AttachHandlers();
		}
		/// <summary>
		/// Single exit point for change notifications. The control that changed becomes the sender,
		/// and a fresh EventArgs is passed.
		/// </summary>
		private void RaiseChanged(BaseControl control)
		{
			if (updating)
				return;

			// Copies the delegate to a local so a concurrent RemoveChanged cannot make it null
			// between the check and the call.
			EventHandler handler = changed;
			if (handler == null)
				return;

			handler(control, new EventArgs());
		}
		/// <summary>
		/// Subscribes all five toggles. Each has its own handler because each writes a different
		/// model slot.
		/// </summary>
		private void AttachHandlers()
		{
			primaryToggle.CheckedChanged += OnPrimaryToggleChanged;
			firstToggle.CheckedChanged += OnFirstToggleChanged;
			fourthToggle.CheckedChanged += OnFourthToggleChanged;
			secondToggle.CheckedChanged += OnSecondToggleChanged;
			thirdToggle.CheckedChanged += OnThirdToggleChanged;
		}
		/// <summary>
		/// Maps the check box to the model. Indefinite gives state -1, defined false, codeLength 1
		/// and codeIndex 1. Checked gives 1, defined true, codeLength 1 and codeIndex -1. Unchecked
		/// gives 0, defined true, codeLength 0 and codeIndex -1.
		/// </summary>
		private void OnPrimaryToggleChanged(object sender, CheckedChangedEventArgs e)
		{
			if (updating)
				return;

			if (primaryToggle.CheckState == CheckState.Indefinite)
			{
				codeSettings.codeLength = 1;
				primaryModel.SetState(-1);
				primaryModel.stateDefined = false;
				codeSettings.codeIndex = 1;
			}
			else if (primaryToggle.CheckState == CheckState.Checked)
			{
				primaryModel.SetState(1);
				codeSettings.codeLength = 1;
				primaryModel.stateDefined = true;
				codeSettings.codeIndex = -1;
			}
			else
			{
				primaryModel.SetState(0);
				codeSettings.codeLength = 0;
				primaryModel.stateDefined = true;
				codeSettings.codeIndex = -1;
			}

			// Sends the new codeLength and codeIndex to the preview before listeners hear of the
			// change.
			UpdatePreview();
			RaiseChanged(primaryToggle);
		}
		/// <summary>
		/// Same mapping as the primary handler, but it writes the first slot of the secondary
		/// model.
		/// </summary>
		private void OnFirstToggleChanged(object sender, CheckedChangedEventArgs e)
		{
			if (updating)
				return;

			if (firstToggle.CheckState == CheckState.Indefinite)
			{
				codeSettings.codeLength = 1;
				secondaryModel.SetFirstState(-1);
				secondaryModel.firstStateDefined = false;
				codeSettings.codeIndex = 1;
			}
			else if (firstToggle.CheckState == CheckState.Checked)
			{
				secondaryModel.SetFirstState(1);
				codeSettings.codeLength = 1;
				secondaryModel.firstStateDefined = true;
				codeSettings.codeIndex = -1;
			}
			else
			{
				secondaryModel.SetFirstState(0);
				codeSettings.codeLength = 0;
				secondaryModel.firstStateDefined = true;
				codeSettings.codeIndex = -1;
			}

			UpdatePreview();
			RaiseChanged(firstToggle);
		}
		/// <summary>
		/// Same mapping, applied to the fourth secondary slot.
		/// </summary>
		private void OnFourthToggleChanged(object sender, CheckedChangedEventArgs e)
		{
			if (updating)
				return;

			if (fourthToggle.CheckState == CheckState.Indefinite)
			{
				codeSettings.codeLength = 1;
				secondaryModel.SetFourthState(-1);
				secondaryModel.fourthStateDefined = false;
				codeSettings.codeIndex = 1;
			}
			else if (fourthToggle.CheckState == CheckState.Checked)
			{
				secondaryModel.SetFourthState(1);
				codeSettings.codeLength = 1;
				secondaryModel.fourthStateDefined = true;
				codeSettings.codeIndex = -1;
			}
			else
			{
				secondaryModel.SetFourthState(0);
				codeSettings.codeLength = 0;
				secondaryModel.fourthStateDefined = true;
				codeSettings.codeIndex = -1;
			}

			UpdatePreview();
			RaiseChanged(fourthToggle);
		}
		/// <summary>
		/// Same mapping, applied to the second secondary slot.
		/// </summary>
		private void OnSecondToggleChanged(object sender, CheckedChangedEventArgs e)
		{
			if (updating)
				return;

			if (secondToggle.CheckState == CheckState.Indefinite)
			{
				codeSettings.codeLength = 1;
				secondaryModel.SetSecondState(-1);
				secondaryModel.secondStateDefined = false;
				codeSettings.codeIndex = 1;
			}
			else if (secondToggle.CheckState == CheckState.Checked)
			{
				codeSettings.codeLength = 1;
				secondaryModel.SetSecondState(1);
				secondaryModel.secondStateDefined = true;
				codeSettings.codeIndex = -1;
			}
			else
			{
				codeSettings.codeLength = 0;
				secondaryModel.SetSecondState(0);
				secondaryModel.secondStateDefined = true;
				codeSettings.codeIndex = -1;
			}

			UpdatePreview();
			RaiseChanged(secondToggle);
		}
		/// <summary>
		/// Same mapping, applied to the third secondary slot.
		/// </summary>
		private void OnThirdToggleChanged(object sender, CheckedChangedEventArgs e)
		{
			if (updating)
				return;

			if (thirdToggle.CheckState == CheckState.Indefinite)
			{
				codeSettings.codeLength = 1;
				secondaryModel.SetThirdState(-1);
				secondaryModel.thirdStateDefined = false;
				codeSettings.codeIndex = 1;
			}
			else if (thirdToggle.CheckState == CheckState.Checked)
			{
				secondaryModel.SetThirdState(1);
				codeSettings.codeLength = 1;
				secondaryModel.thirdStateDefined = true;
				codeSettings.codeIndex = -1;
			}
			else
			{
				secondaryModel.SetThirdState(0);
				codeSettings.codeLength = 0;
				secondaryModel.thirdStateDefined = true;
				codeSettings.codeIndex = -1;
			}

			UpdatePreview();
			RaiseChanged(thirdToggle);
		}
		/// <summary>
		/// Shows the primary row when showPrimaryRow is set, then shows the secondary rows that the
		/// mode selects. A mode not listed in the switch leaves the secondary rows as they were.
		/// </summary>
		public void ApplyModeVisibility()
		{
			primaryToggle.IsVisible = showPrimaryRow;
			primaryLabel.IsVisible = showPrimaryRow;
			switch(mode)
			{
			// PrimaryOnly and None both hide all four secondary rows. They differ only in which
			// constructor or caller chooses them.
			case Gui.BendConstants.CheckMode.PrimaryOnly:
				firstToggle.IsVisible = false;
				secondToggle.IsVisible = false;
				thirdToggle.IsVisible = false;
				fourthToggle.IsVisible = false;
				firstLabel.IsVisible = false;
				secondLabel.IsVisible = false;
				thirdLabel.IsVisible = false;
				fourthLabel.IsVisible = false;
				break;
			case Gui.BendConstants.CheckMode.First:
				firstToggle.IsVisible = true;
				secondToggle.IsVisible = false;
				thirdToggle.IsVisible = false;
				fourthToggle.IsVisible = false;
				firstLabel.IsVisible = true;
				secondLabel.IsVisible = false;
				thirdLabel.IsVisible = false;
				fourthLabel.IsVisible = false;
				break;
			case Gui.BendConstants.CheckMode.Third:
				firstToggle.IsVisible = false;
				secondToggle.IsVisible = false;
				thirdToggle.IsVisible = true;
				fourthToggle.IsVisible = false;
				firstLabel.IsVisible = false;
				secondLabel.IsVisible = false;
				thirdLabel.IsVisible = true;
				fourthLabel.IsVisible = false;
				break;
			// The only mode that shows two secondary rows at once.
			case Gui.BendConstants.CheckMode.SecondAndThird:
				firstToggle.IsVisible = false;
				secondToggle.IsVisible = true;
				thirdToggle.IsVisible = true;
				fourthToggle.IsVisible = false;
				firstLabel.IsVisible = false;
				secondLabel.IsVisible = true;
				thirdLabel.IsVisible = true;
				fourthLabel.IsVisible = false;
				break;
			case Gui.BendConstants.CheckMode.Fourth:
				firstToggle.IsVisible = false;
				secondToggle.IsVisible = false;
				thirdToggle.IsVisible = false;
				fourthToggle.IsVisible = true;
				firstLabel.IsVisible = false;
				secondLabel.IsVisible = false;
				thirdLabel.IsVisible = false;
				fourthLabel.IsVisible = true;
				break;
			case Gui.BendConstants.CheckMode.None:
				firstToggle.IsVisible = false;
				secondToggle.IsVisible = false;
				thirdToggle.IsVisible = false;
				fourthToggle.IsVisible = false;
				firstLabel.IsVisible = false;
				secondLabel.IsVisible = false;
				thirdLabel.IsVisible = false;
				fourthLabel.IsVisible = false;
				break;
			}

			// Runs after visibility is set because UpdateCode chooses its source from the
			// IsVisible flags.
			UpdateCode();
		}
		/// <summary>
		/// Copies the model state of the first visible toggle into codeLength, checking in the
		/// order primary, first, second, third, fourth. For example, with the primary row hidden
		/// and SecondAndThird mode, the second row wins, so codeLength becomes GetSecondState(). If
		/// nothing is visible, codeLength keeps its old value.
		/// </summary>
		private void UpdateCode()
		{
			if (updating)
				return;

			if (primaryToggle.IsVisible)
			{
				codeSettings.codeLength = primaryModel.GetState();
			}
			else if (firstToggle.IsVisible)
			{
				codeSettings.codeLength = secondaryModel.GetFirstState();
			}
			else if (secondToggle.IsVisible)
			{
				codeSettings.codeLength = secondaryModel.GetSecondState();
			}
			else if (thirdToggle.IsVisible)
			{
				codeSettings.codeLength = secondaryModel.GetThirdState();
			}
			else if (fourthToggle.IsVisible)
			{
				codeSettings.codeLength = secondaryModel.GetFourthState();
			}
		}
		/// <summary>
		/// Builds the preview grid before the toggle grid. Both are wrapped in a captioned frame,
		/// which rootGrid holds as its single cell.
		/// </summary>
		private void BuildLayout()
		{
			GridControl grid = new GridControl(StringTable.GetString399(), 2, 2);
			grid.SetControl(0, 0, BuildPreviewGrid());
			grid.SetControl(0, 1, BuildToggleGrid());
			// Sets a row span on the cell holding the toggle grid, so the toggles can span the
			// grid's rows next to the preview.
			grid.SetRowSpan(0, 1, 2);
			grid.SetAutoHeight(0);
			FrameControl frame = new FrameControl(StringTable.GetString413());
			frame.AutoAddLabelColon = true;
			frame.Children.Add(grid);
			frame.HeaderText = Localization.Resources2.FrameHeader();
			// rootGrid is what callers embed. CheckStateDialog puts it in the top row of its
			// layout.
			rootGrid = new GridControl(StringTable.GetString343(), 1, 1);
			rootGrid.SetControl(0, 0, frame);
		}
		/// <summary>
		/// Builds five rows of label and check box. The row order here (primary, first, second,
		/// third, fourth) matches the priority order used by UpdateCode.
		/// </summary>
		private GridControl BuildToggleGrid()
		{
			GridControl grid = new GridControl(StringTable.GetString327(), 5, 2);
			primaryLabel = new StaticTextControl(StringTable.GetString414(), Localization.Resources2.PrimaryRowLabel());
			firstLabel = new StaticTextControl(StringTable.GetString415(), Localization.Resources2.FirstRowLabel());
			secondLabel = new StaticTextControl(StringTable.GetString416(), Localization.Resources2.SecondRowLabel());
			thirdLabel = new StaticTextControl(StringTable.GetString417(), Localization.Resources2.ThirdRowLabel());
			fourthLabel = new StaticTextControl(StringTable.GetString418(), Localization.Resources2.FourthRowLabel());
			primaryToggle = new ToggleControl(StringTable.GetString419(), StringTable.GetString0(), ToggleControlType.CheckBox);
			firstToggle = new ToggleControl(StringTable.GetString420(), StringTable.GetString0(), ToggleControlType.CheckBox);
			secondToggle = new ToggleControl(StringTable.GetString421(), StringTable.GetString0(), ToggleControlType.CheckBox);
			thirdToggle = new ToggleControl(StringTable.GetString422(), StringTable.GetString0(), ToggleControlType.CheckBox);
			fourthToggle = new ToggleControl(StringTable.GetString423(), StringTable.GetString0(), ToggleControlType.CheckBox);
			// Auto width on the check box column and auto height on every row let hidden rows
			// collapse to their content.
			grid.SetAutoWidth(1);
			grid.SetControl(0, 0, primaryLabel);
			grid.SetControl(1, 0, firstLabel);
			grid.SetControl(2, 0, secondLabel);
			grid.SetControl(3, 0, thirdLabel);
			grid.SetControl(4, 0, fourthLabel);
			grid.SetControl(0, 1, primaryToggle);
			grid.SetControl(1, 1, firstToggle);
			grid.SetControl(2, 1, secondToggle);
			grid.SetControl(3, 1, thirdToggle);
			grid.SetControl(4, 1, fourthToggle);
			grid.SetAutoHeight(0);
			grid.SetAutoHeight(1);
			grid.SetAutoHeight(2);
			grid.SetAutoHeight(3);
			grid.SetAutoHeight(4);
			return grid;
		}
		/// <summary>
		/// The host starts with no data rows. OnPreviewLoaded pushes the real values once the
		/// control has loaded.
		/// </summary>
		private GridControl BuildPreviewGrid()
		{
			// Uses the keyLabel and code text of the freshly created CodeSettings, so the preview
			// source is fixed when the panel is built.
			previewHost = new m.PreviewHost(BendLineBuilder.ResolveDocumentPath(codeSettings.keyLabel), codeSettings.GetCodeText(), Array.Empty<A.DataRow>());
			previewHost.AddLoadedHandler(OnPreviewLoaded);
			GridControl grid = new GridControl(StringTable.GetString328(), 1, 1);
			grid.SetControl(0, 0, previewHost.GetControl());
			return grid;
		}
		/// <summary>
		/// Pushes model values into the check boxes. updating is set for the duration so the
		/// resulting CheckedChanged events do not write back.
		/// </summary>
		internal void RefreshCheckStates()
		{
			// Saves the previous flag and restores it at the end rather than clearing it, so a
			// call nested inside another update keeps the outer suppression.
			bool wasUpdating = updating;
			updating = true;
			// A defined state of 1, 0 or -1 maps to Checked, Unchecked or Indefinite. Any other
			// defined value leaves the box as it was. An undefined state always shows Indefinite.
			if (secondaryModel.firstStateDefined)
			{
				if (secondaryModel.GetFirstState() == 1)
					firstToggle.CheckState = CheckState.Checked;
				else if (secondaryModel.GetFirstState() == 0)
					firstToggle.CheckState = CheckState.Unchecked;
				else if (secondaryModel.GetFirstState() == -1)
					firstToggle.CheckState = CheckState.Indefinite;
			}
			else
			{
				firstToggle.CheckState = CheckState.Indefinite;
			}

			if (secondaryModel.secondStateDefined)
			{
				if (secondaryModel.GetSecondState() == 1)
					secondToggle.CheckState = CheckState.Checked;
				else if (secondaryModel.GetSecondState() == 0)
					secondToggle.CheckState = CheckState.Unchecked;
				else if (secondaryModel.GetSecondState() == -1)
					secondToggle.CheckState = CheckState.Indefinite;
			}
			else
			{
				secondToggle.CheckState = CheckState.Indefinite;
			}

			if (primaryModel.stateDefined)
			{
				if (primaryModel.GetState() == 1)
					primaryToggle.CheckState = CheckState.Checked;
				else if (primaryModel.GetState() == 0)
					primaryToggle.CheckState = CheckState.Unchecked;
				else if (primaryModel.GetState() == -1)
					primaryToggle.CheckState = CheckState.Indefinite;
			}
			else
			{
				primaryToggle.CheckState = CheckState.Indefinite;
			}

			if (secondaryModel.thirdStateDefined)
			{
				if (secondaryModel.GetThirdState() == 1)
					thirdToggle.CheckState = CheckState.Checked;
				else if (secondaryModel.GetThirdState() == 0)
					thirdToggle.CheckState = CheckState.Unchecked;
				else if (secondaryModel.GetThirdState() == -1)
					thirdToggle.CheckState = CheckState.Indefinite;
			}
			else
			{
				thirdToggle.CheckState = CheckState.Indefinite;
			}

			if (secondaryModel.fourthStateDefined)
			{
				if (secondaryModel.GetFourthState() == 1)
					fourthToggle.CheckState = CheckState.Checked;
				else if (secondaryModel.GetFourthState() == 0)
					fourthToggle.CheckState = CheckState.Unchecked;
				else if (secondaryModel.GetFourthState() == -1)
					fourthToggle.CheckState = CheckState.Indefinite;
			}
			else
			{
				fourthToggle.CheckState = CheckState.Indefinite;
			}

			// Runs while updating is still true, so the UpdateCode call inside returns at once and
			// codeLength is left as it was.
			ApplyModeVisibility();
			// UpdatePreview does not check updating, so the preview is still refreshed here.
			UpdatePreview();

			updating = wasUpdating;
		}
		/// <summary>
		/// Sends codeLength and codeIndex as two named data rows, together with the current code
		/// text. It needs previewHost to exist.
		/// </summary>
		private void UpdatePreview()
		{
			List<A.DataRow> rows = new List<A.DataRow>()
			{
				new A.DataRow(StringTable.GetString424(), codeSettings.codeLength),
				new A.DataRow(StringTable.GetString333(), codeSettings.codeIndex)
			};
			previewHost.SetData(new A.DataSource(codeSettings.GetCodeText(), rows.ToArray()));
		}
		/// <summary>
		/// Safe to call before the preview exists. It disposes the host but does not clear the
		/// field.
		/// </summary>
		public void ReleasePreview()
		{
			if (previewHost == null)
				return;

			previewHost.Dispose();
		}
		/// <summary>
		/// Initial data push once the preview control has loaded, because it was created with an
		/// empty row set.
		/// </summary>
		private void OnPreviewLoaded(object sender, RoutedEventArgs e)
		{
			UpdatePreview();
		}
	}

	/// <summary>
	/// A window that stacks the check-state panel, a ParameterEditor2 and a ChoiceParameterEditor
	/// in three rows, and re-raises their change events as one Changed event.
	/// </summary>
	public class CheckStateDialog
	{
		private ControlsWindowForm window;
		private GridControl layoutGrid;
		private CheckStatePanel checkStatePanel;
		private ParameterEditor2 parameterEditor;
		private ChoiceParameterEditor choiceEditor;
		private ConnectorFragmentBuilder document;
		private FragmentBuilder context;
		private Gui.DialogOptions options;
		private EventHandler changed;
		public ConnectorFragmentBuilder Document() => document;
		/// <summary>
		/// Rebinds the panel's models, mode and layout kind and the parameter editor's state to the
		/// new document. It reads context, so Context must already be set. The toggles do not
		/// update until RefreshChildren or ApplyValues runs.
		/// </summary>
		public void Document(ConnectorFragmentBuilder value)
		{
			document = value;
			checkStatePanel.PrimaryValues(context.GetSettings().GetPrimaryOptions().GetPrimaryModel());
			checkStatePanel.SecondaryValues(document.GetParameters().GetModels().GetSecondaryModel());
			checkStatePanel.Mode(document.GetParameters().GetLayout().GetCheckMode());
			checkStatePanel.ValueSource(document.GetParameters().GetLayout().GetLayoutKind());

			// Gives the editor the document's current state object and layout values, matching
			// what BuildWindow did for the original document.
			parameterEditor.State = document.GetParameters().GetModels().GetState();
			parameterEditor.Mode = document.GetParameters().GetLayout().GetCheckMode();
			parameterEditor.Kind = document.GetParameters().GetLayout().GetLayoutKind();

			choiceEditor.Options = options;
		}
		public FragmentBuilder Context() => context;
		public void Context(FragmentBuilder value) => context = value;
		public ControlsWindowForm Window() => window;
		public void Window(ControlsWindowForm value) => window = value;
		/// <summary>
		/// Reads and writes the window directly, so both accessors need BuildWindow to have run.
		/// </summary>
		public bool WindowVisible() => window.Visible;
		public void WindowVisible(bool value) => window.Visible = value;
		public GridControl LayoutGrid() => layoutGrid;
		public void LayoutGrid(GridControl value) => layoutGrid = value;
		/// <summary>
		/// Same lock-free subscription loop as CheckStatePanel.Changed.
		/// </summary>
		public void Changed(EventHandler handler)
		{
			EventHandler current = changed;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
				current = System.Threading.Interlocked.CompareExchange(ref changed, combined, previous);
			}
			while (current != previous);
		}
		public void RemoveChanged(EventHandler handler)
		{
			EventHandler current = changed;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
				current = System.Threading.Interlocked.CompareExchange(ref changed, remaining, previous);
			}
			while (current != previous);
		}
		/// <summary>
		/// Stores the three inputs before BuildWindow because BuildWindow reads all of them.
		/// </summary>
		public CheckStateDialog(ConnectorFragmentBuilder document, FragmentBuilder context, Gui.DialogOptions options)
		{
			this.document = document;
			this.context = context;
			this.options = options;
			BuildWindow();
		}
		/// <summary>
		/// Creates the children in layout order and subscribes to each before adding its layout to
		/// the window grid.
		/// </summary>
		private void BuildWindow()
		{
			window = new ControlsWindowForm();
			window.Caption = Localization.Resources2.WindowCaption();
			// Shows the primary row only when the context's bend kind is Primary. Both models come
			// from the caller, so panel edits change them in place.
			checkStatePanel = new CheckStatePanel(context.GetSettings().GetPrimaryOptions().GetPrimaryModel(), document.GetParameters().GetModels().GetSecondaryModel(), context.GetSettings().GetBendOptions().bendKind == Gui.BendKind.Primary);
			checkStatePanel.Mode(document.GetParameters().GetLayout().GetCheckMode());
			checkStatePanel.ValueSource(document.GetParameters().GetLayout().GetLayoutKind());
			// Changes from the panel and from the parameter editor share OnChildChanged. Changes
			// from the choice editor go through OnOptionsChanged, but both forward the event
			// unchanged.
			checkStatePanel.Changed(new EventHandler(OnChildChanged));
			parameterEditor = new ParameterEditor2(document.GetParameters().GetModels().GetState());
			parameterEditor.Mode = document.GetParameters().GetLayout().GetCheckMode();
			parameterEditor.Kind = document.GetParameters().GetLayout().GetLayoutKind();
			parameterEditor.Changed += new EventHandler(OnChildChanged);
			choiceEditor = new ChoiceParameterEditor(options);
			choiceEditor.Changed += new EventHandler(OnOptionsChanged);
			// Three rows, one column: the check-state panel on top, then the parameter editor,
			// then the choice editor.
			layoutGrid = new GridControl(StringTable.GetString336(), 3, 1);
			layoutGrid.SetControl(0, 0, checkStatePanel.RootGrid());
			layoutGrid.SetControl(1, 0, parameterEditor.Layout);
			layoutGrid.SetControl(2, 0, choiceEditor.Layout);
			window.Controls.Add(layoutGrid);
		}
		/// <summary>
		/// Passes the flag straight to the choice editor's SimpleMode.
		/// </summary>
		internal void ApplyEnabled(bool value) => choiceEditor.SimpleMode = value;
		/// <summary>
		/// Re-raises the choice editor's event with the original sender and args. With no
		/// subscribers it does nothing.
		/// </summary>
		private void OnOptionsChanged(object sender, EventArgs e)
		{
			EventHandler handler = changed;
			if (handler == null)
				return;

			handler(sender, e);
		}
		/// <summary>
		/// Re-raises panel and parameter editor events with the original sender, so subscribers can
		/// tell which control changed.
		/// </summary>
		private void OnChildChanged(object sender, EventArgs e)
		{
			EventHandler handler = changed;
			if (handler == null)
				return;

			handler(sender, e);
		}
		/// <summary>
		/// Releases the preview resources held by each of the three children.
		/// </summary>
		internal void ReleaseChildren()
		{
			checkStatePanel.ReleasePreview();
			parameterEditor.DisposePreview();
			choiceEditor.DisposePreview();
		}
		/// <summary>
		/// Syncs every child from its model: the panel's toggles and visibility, the parameter
		/// editor through Commit and the choice editor through Refresh.
		/// </summary>
		internal void RefreshChildren()
		{
			checkStatePanel.RefreshCheckStates();
			parameterEditor.Commit();
			choiceEditor.Refresh();
		}
		/// <summary>
		/// Re-reads mode and layout kind from the document before RefreshCheckStates, so that
		/// call's visibility pass uses the new mode.
		/// </summary>
		public void ApplyValues(bool showPrimaryRow)
		{
			checkStatePanel.Mode(document.GetParameters().GetLayout().GetCheckMode());
			checkStatePanel.ValueSource(document.GetParameters().GetLayout().GetLayoutKind());
			// Calls the setter only when the value differs, because the setter itself runs a
			// visibility pass.
			if (checkStatePanel.ShowPrimaryRow() != showPrimaryRow)
				checkStatePanel.ShowPrimaryRow(showPrimaryRow);
			checkStatePanel.RefreshCheckStates();

			parameterEditor.Mode = document.GetParameters().GetLayout().GetCheckMode();
			parameterEditor.Kind = document.GetParameters().GetLayout().GetLayoutKind();
			// The editor gets its new mode and kind before Commit, so Commit works with the
			// current document layout.
			parameterEditor.Commit();
		}
	}
}
