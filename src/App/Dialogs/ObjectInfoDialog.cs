/*
 * Shows the fragment data of one FragmentSettings object as a two-column grid of labels and values
 * inside a ControlsWindowForm, and checks that object against the active document's diagnostics.
 * The constructor runs CreateControls, SubscribeEvents and BuildLayout in that order, because the
 * handlers and the layout both use the controls that the first step creates. ShowObject fills the
 * value texts and sets each row's visibility from the fragments the settings carry, then calls
 * ValidateObject, which clears the document diagnostics and adds at most one error. The button
 * only raises PropertyChanged, while the toggle also shows or hides the details grid.
 */
using System.ComponentModel;

using TFlex.Dialogs;
using TFlex.Model;

using static Localization2.ResourceStrings;
using c;

using App.Config;
using Dimensioning;
using Localization;
using System.Globalization;
using System.Collections.Generic;

namespace App.Dialogs
{
	public class ObjectInfoDialog : INotifyPropertyChanged
	{
		/// <summary>
		/// Set once in the constructor. When it is false, the toggle is hidden and BuildLayout
		/// shows the details grid whatever the toggle's state is.
		/// </summary>
		public bool ShowDetails { get; }

		/// <summary>
		/// The 18-by-2 label and value grid. It is null until the first BuildLayout call, which is
		/// why the toggle handler checks it.
		/// </summary>
		private GridControl DetailsGrid { get; set; }

		/// <summary>
		/// Public, but CreateControls assigns a new instance on every rebuild, so a reference kept
		/// outside this class goes stale after ShowObject(null).
		/// </summary>
		public ToggleControl DetailsToggle { get; set; }

		private ButtonControl ActionButton { get; set; }

		/// <summary>
		/// Declared first but placed in the last grid row, 17, below the separator in row 16.
		/// </summary>
		private StaticTextControl Row17Label { get; set; }

		private StaticTextControl Row1Label { get; set; }

		private StaticTextControl Row2Label { get; set; }

		private StaticTextControl Row3Label { get; set; }

		private StaticTextControl Row4Label { get; set; }

		private StaticTextControl Row5Label { get; set; }

		private StaticTextControl Row6Label { get; set; }

		private StaticTextControl Row7Label { get; set; }

		private StaticTextControl Row8Label { get; set; }

		private StaticTextControl Row9Label { get; set; }

		private StaticTextControl Row10Label { get; set; }

		private StaticTextControl Row11Label { get; set; }

		private StaticTextControl Row12Label { get; set; }

		private StaticTextControl Row13Label { get; set; }

		private StaticTextControl Row14Label { get; set; }

		private StaticTextControl Row15Label { get; set; }

		/// <summary>
		/// Placed in the second column of grid row 17, beside Row17Label.
		/// </summary>
		private StaticTextControl Row17Text { get; set; }

		private StaticTextControl Row1Text { get; set; }

		private StaticTextControl Row2Text { get; set; }

		private StaticTextControl Row3Text { get; set; }

		private StaticTextControl Row4Text { get; set; }

		private StaticTextControl Row5Text { get; set; }

		private StaticTextControl Row6Text { get; set; }

		private StaticTextControl Row7Text { get; set; }

		private StaticTextControl Row8Text { get; set; }

		private StaticTextControl Row9Text { get; set; }

		private StaticTextControl Row10Text { get; set; }

		private StaticTextControl Row11Text { get; set; }

		private StaticTextControl Row12Text { get; set; }

		private StaticTextControl Row13Text { get; set; }

		private StaticTextControl Row14Text { get; set; }

		private StaticTextControl Row15Text { get; set; }

		/// <summary>
		/// Holds the last non-null object passed to ShowObject. It is null after construction and
		/// after ShowObject(null).
		/// </summary>
		public FragmentSettings CurrentObject { get; set; }

		/// <summary>
		/// Created once in the constructor and kept across rebuilds; ShowObject(null) replaces only
		/// its contents.
		/// </summary>
		public ControlsWindowForm Window { get; set; }

		/// <summary>
		/// Outer 2-by-1 grid with the toggle above the details grid. Each BuildLayout call replaces
		/// it, so the window must be given the new instance.
		/// </summary>
		public GridControl RootGrid { get; set; }

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanged with the given name. The null check skips the raise when no
		/// handler is attached.
		/// </summary>
		private void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// showDetails defaults to false, which hides the toggle and leaves the details grid
		/// visible.
		/// </summary>
		public ObjectInfoDialog(bool showDetails = false)
		{
			Window = new ControlsWindowForm(aBt());
			ShowDetails = showDetails;
			CurrentObject = null;
			// CreateControls must run before SubscribeEvents and BuildLayout, since both
			// dereference the control properties it assigns and would otherwise throw
			// NullReferenceException.
			CreateControls();
			SubscribeEvents();
			BuildLayout();
			// RootGrid exists only after BuildLayout has run, so adding it to the window must come
			// last.
			Window.Controls.Add(RootGrid);
		}

		/// <summary>
		/// Creates a new instance of every control and assigns it to its property. Each call drops
		/// the previous instances, so events and layout must be set up again afterwards, as
		/// ShowObject(null) does.
		/// </summary>
		private void CreateControls()
		{
			// default(ToggleControlType) is that enum's zero value.
			DetailsToggle = new ToggleControl(aBU(), ResourceStrings2.QB(), default(ToggleControlType));
			ActionButton = new ButtonControl(aBu(), ResourceStrings2.px());
			// Every caption is a resource string followed by the same ze() text. Several rows
			// share one resource string: rows 4, 5, 7, 8, 12 and 13 all use Qr().
			Row17Label = new StaticTextControl(aBV(), ResourceStrings2.ResourceText175() + ze());
			// This caption is overwritten by each non-null ShowObject call, which picks the
			// caption by the part designation's category.
			Row1Label = new StaticTextControl(aBv(), ResourceStrings2.ResourceString008() + ze());
			Row2Label = new StaticTextControl(aBW(), ResourceStrings2.ResourceText0683() + ze());
			Row3Label = new StaticTextControl(aBw(), ResourceStrings2.ResourceText0683() + ze());
			Row4Label = new StaticTextControl(aBX(), ResourceStrings2.Qr() + ze());
			Row5Label = new StaticTextControl(aBx(), ResourceStrings2.Qr() + ze());
			Row6Label = new StaticTextControl(aBY(), ResourceStrings2.ResourceText130() + ze());
			Row7Label = new StaticTextControl(aBy(), ResourceStrings2.Qr() + ze());
			Row8Label = new StaticTextControl(aBZ(), ResourceStrings2.Qr() + ze());
			Row9Label = new StaticTextControl(aBz(), ResourceStrings2.ResourceText131() + ze());
			Row10Label = new StaticTextControl(abA(), ResourceStrings2.ResourceText131() + ze());
			Row11Label = new StaticTextControl(aba(), ResourceStrings2.ResourceText131() + ze());
			Row12Label = new StaticTextControl(abB(), ResourceStrings2.Qr() + ze());
			Row13Label = new StaticTextControl(abb(), ResourceStrings2.Qr() + ze());
			Row14Label = new StaticTextControl(abC(), ResourceStrings2.ResourceText0683() + ze());
			Row15Label = new StaticTextControl(abc(), ResourceStrings2.ResourceText0683() + ze());
			// Every value text starts with the same abd() text and keeps it until ShowObject
			// writes to it.
			Row17Text = new StaticTextControl(abD(), abd());
			Row1Text = new StaticTextControl(abE(), abd());
			Row2Text = new StaticTextControl(abe(), abd());
			Row3Text = new StaticTextControl(abF(), abd());
			Row4Text = new StaticTextControl(abf(), abd());
			Row5Text = new StaticTextControl(abG(), abd());
			Row6Text = new StaticTextControl(abg(), abd());
			Row7Text = new StaticTextControl(abH(), abd());
			Row8Text = new StaticTextControl(abh(), abd());
			Row9Text = new StaticTextControl(abI(), abd());
			Row10Text = new StaticTextControl(abi(), abd());
			Row11Text = new StaticTextControl(abJ(), abd());
			Row12Text = new StaticTextControl(abj(), abd());
			Row13Text = new StaticTextControl(abK(), abd());
			Row14Text = new StaticTextControl(abk(), abd());
			Row15Text = new StaticTextControl(abL(), abd());
		}

		/// <summary>
		/// Attaches the handlers to the current toggle and button. After a rebuild only the new
		/// instances get handlers; the old ones keep theirs but are no longer placed in the window.
		/// </summary>
		private void SubscribeEvents()
		{
			DetailsToggle.CheckedChanged += OnDetailsToggleCheckedChanged;
			ActionButton.Clicked += OnActionButtonClicked;
		}

		/// <summary>
		/// Raises the property change first. It then shows the details grid only while the toggle's
		/// check state is the enum's zero value.
		/// </summary>
		private void OnDetailsToggleCheckedChanged(object sender, CheckedChangedEventArgs args)
		{
			OnPropertyChanged(abl());
			// The grid is null if the toggle fires before the first BuildLayout, because the
			// constructor calls SubscribeEvents before BuildLayout.
			if (DetailsGrid != null)
			{
				DetailsGrid.IsVisible = DetailsToggle.CheckState == default(CheckState);
			}
		}

		/// <summary>
		/// The button has no effect of its own here; it only notifies PropertyChanged subscribers.
		/// </summary>
		private void OnActionButtonClicked(object sender, BaseEventArgs args)
		{
			OnPropertyChanged(abM());
		}

		/// <summary>
		/// Builds the details grid and an outer grid around it, assigning RootGrid last. The window
		/// is not touched here, so callers must add RootGrid themselves.
		/// </summary>
		private void BuildLayout()
		{
			// 18 rows by 2 columns. Row 0 holds the button, rows 1 to 15 hold label and value
			// pairs, row 16 holds the separator and row 17 holds the last pair.
			DetailsGrid = new GridControl(abm(), 18, 2);
			// One separator instance is placed in both columns of row 16.
			StaticTextControl separator = new StaticTextControl(CachedText004(), CachedText004());
			DetailsGrid.SetControl(0, 0, ActionButton);
			// A span of 2 lets the button cover the value column of row 0, which otherwise stays
			// empty.
			DetailsGrid.SetColumnSpan(0, 0, 2);
			DetailsGrid.SetControl(1, 0, Row1Label);
			DetailsGrid.SetControl(2, 0, Row2Label);
			DetailsGrid.SetControl(3, 0, Row3Label);
			DetailsGrid.SetControl(4, 0, Row4Label);
			DetailsGrid.SetControl(5, 0, Row5Label);
			DetailsGrid.SetControl(6, 0, Row6Label);
			DetailsGrid.SetControl(7, 0, Row7Label);
			DetailsGrid.SetControl(8, 0, Row8Label);
			DetailsGrid.SetControl(9, 0, Row9Label);
			DetailsGrid.SetControl(10, 0, Row10Label);
			DetailsGrid.SetControl(11, 0, Row11Label);
			DetailsGrid.SetControl(12, 0, Row12Label);
			DetailsGrid.SetControl(13, 0, Row13Label);
			DetailsGrid.SetControl(14, 0, Row14Label);
			DetailsGrid.SetControl(15, 0, Row15Label);
			DetailsGrid.SetControl(16, 0, separator);
			DetailsGrid.SetControl(17, 0, Row17Label);
			DetailsGrid.SetControl(1, 1, Row1Text);
			DetailsGrid.SetControl(2, 1, Row2Text);
			DetailsGrid.SetControl(3, 1, Row3Text);
			DetailsGrid.SetControl(4, 1, Row4Text);
			DetailsGrid.SetControl(5, 1, Row5Text);
			DetailsGrid.SetControl(6, 1, Row6Text);
			DetailsGrid.SetControl(7, 1, Row7Text);
			DetailsGrid.SetControl(8, 1, Row8Text);
			DetailsGrid.SetControl(9, 1, Row9Text);
			DetailsGrid.SetControl(10, 1, Row10Text);
			DetailsGrid.SetControl(11, 1, Row11Text);
			DetailsGrid.SetControl(12, 1, Row12Text);
			DetailsGrid.SetControl(13, 1, Row13Text);
			DetailsGrid.SetControl(14, 1, Row14Text);
			DetailsGrid.SetControl(15, 1, Row15Text);
			DetailsGrid.SetControl(16, 1, separator);
			DetailsGrid.SetControl(17, 1, Row17Text);
			// Only the label column is auto-sized; the value column keeps its default ratio.
			DetailsGrid.WidthRatios[0] = GridControl.AutoRatioValue;
			// Every row from 0 to 17 is set to auto height, each on its own line.
			DetailsGrid.HeightRatios[0] = GridControl.AutoRatioValue;
			DetailsGrid.HeightRatios[1] = GridControl.AutoRatioValue;
			DetailsGrid.HeightRatios[2] = GridControl.AutoRatioValue;
			DetailsGrid.HeightRatios[3] = GridControl.AutoRatioValue;
			DetailsGrid.HeightRatios[4] = GridControl.AutoRatioValue;
			DetailsGrid.HeightRatios[5] = GridControl.AutoRatioValue;
			DetailsGrid.HeightRatios[6] = GridControl.AutoRatioValue;
			DetailsGrid.HeightRatios[7] = GridControl.AutoRatioValue;
			DetailsGrid.HeightRatios[8] = GridControl.AutoRatioValue;
			DetailsGrid.HeightRatios[9] = GridControl.AutoRatioValue;
			DetailsGrid.HeightRatios[10] = GridControl.AutoRatioValue;
			DetailsGrid.HeightRatios[11] = GridControl.AutoRatioValue;
			DetailsGrid.HeightRatios[12] = GridControl.AutoRatioValue;
			DetailsGrid.HeightRatios[13] = GridControl.AutoRatioValue;
			DetailsGrid.HeightRatios[14] = GridControl.AutoRatioValue;
			DetailsGrid.HeightRatios[15] = GridControl.AutoRatioValue;
			DetailsGrid.HeightRatios[16] = GridControl.AutoRatioValue;
			DetailsGrid.HeightRatios[17] = GridControl.AutoRatioValue;
			// Two rows by one column: the toggle goes in row 0 and the details grid in row 1.
			GridControl outerGrid = new GridControl(abN(), 2, 1);
			outerGrid.SetControl(0, 0, DetailsToggle);
			outerGrid.SetControl(1, 0, DetailsGrid);
			DetailsToggle.IsVisible = ShowDetails;
			// When ShowDetails is true, the grid follows the toggle and is visible at the zero
			// check state. When it is false, the second operand forces the grid visible.
			DetailsGrid.IsVisible = DetailsToggle.CheckState == default(CheckState) || !ShowDetails;
			RootGrid = outerGrid;
		}

		/// <summary>
		/// A non-null settings fills every row, sets its visibility and then validates. Null clears
		/// the object and rebuilds all controls instead of blanking the old ones.
		/// </summary>
		public void ShowObject(FragmentSettings settings)
		{
			if (settings != null)
			{
				CurrentObject = settings;

				// SP and SO show SheetThickness() under a different label without the abn() prefix. Every other
				// type, including a null BuildingElementPartDesignation(), gets the prefix.
				if (settings.BuildingElementPartDesignation() != null && (settings.BuildingElementPartDesignation().GetCategory() == ConnectorType.SP || settings.BuildingElementPartDesignation().GetCategory() == ConnectorType.SO))
				{
					Row1Label.Text = ResourceStrings2.Message044() + ze();
					// SheetThickness() is formatted with a fixed culture from yD(), not the user's culture, so
					// the number format does not depend on the machine's settings.
					Row1Text.Text = settings.SheetThickness().ToString(new CultureInfo(yD()));
				}
				else
				{
					// The caption is reset here because an earlier call may have switched it to
					// the SP/SO caption.
					Row1Label.Text = ResourceStrings2.ResourceString008() + ze();
					Row1Text.Text = abn() + settings.SheetThickness().ToString(new CultureInfo(yD()));
				}

				// Row 17 always shows MaterialGroup(), with no flag check.
				Row17Text.Text = settings.MaterialGroup();
				// Each fragment branch sets visibility in both directions, so a row shown for an
				// earlier object is hidden again when the new object lacks that fragment or
				// designation.
				if (settings.HasLoadBearingFragment() && settings.LoadBearingDesignation() != null)
				{
					// Without a BuildingElementPartDesignation(), row 2 shows the LoadBearingDesignation() title.
					if (settings.BuildingElementPartDesignation()?.GetCategory() == ConnectorType.SO || settings.BuildingElementPartDesignation()?.GetCategory() == ConnectorType.Sn)
					{
						// Example: with category SO, the text joins ResourceText1902(), abO() and
						// the part designation's title in that order, and the load-bearing title
						// is not used.
						Row2Text.Text = ResourceStrings2.ResourceText1902() + abO() + settings.BuildingElementPartDesignation().GetTitle();
					}
					else
					{
						Row2Text.Text = settings.LoadBearingDesignation().GetTitle();
					}

					Row2Label.IsVisible = true;
					Row2Text.IsVisible = true;
				}
				else
				{
					Row2Label.IsVisible = false;
					Row2Text.IsVisible = false;
				}
				if (settings.HasBuildingStructureFragment() && settings.BuildingStructureDesignation() != null)
				{
					Row3Text.Text = settings.BuildingStructureDesignation().GetTitle();
					Row3Label.IsVisible = true;
					Row3Text.IsVisible = true;
				}
				else
				{
					Row3Label.IsVisible = false;
					Row3Text.IsVisible = false;
				}
				if (settings.HasBuildingElementFragment() && settings.BuildingElementDesignation() != null)
				{
					// This follows the same rule as row 2: SO and Sn build the text from BuildingElementPartDesignation(),
					// other types and a missing BuildingElementPartDesignation() from BuildingElementDesignation().
					if (settings.BuildingElementPartDesignation()?.GetCategory() == ConnectorType.SO || settings.BuildingElementPartDesignation()?.GetCategory() == ConnectorType.Sn)
					{
						Row4Text.Text = ResourceStrings2.ResourceText2003() + abO() + settings.BuildingElementPartDesignation().GetTitle();
					}
					else
					{
						Row4Text.Text = settings.BuildingElementDesignation().GetTitle();
					}
					Row4Label.IsVisible = true;
					Row4Text.IsVisible = true;
				}
				else
				{
					Row4Label.IsVisible = false;
					Row4Text.IsVisible = false;
				}
				if (settings.HasStructuralElementFragment() && settings.StructuralElementDesignation() != null)
				{
					Row5Text.Text = settings.StructuralElementDesignation().GetTitle();
					Row5Label.IsVisible = true;
					Row5Text.IsVisible = true;
				}
				else
				{
					Row5Label.IsVisible = false;
					Row5Text.IsVisible = false;
				}
				// After the title is chosen, row 6 may get a suffix by group: Sq adds
				// PaintThickness() and SS adds ProfileUnit(). Other groups keep the plain title.
				if (settings.HasBuildingElementPartFragment() && settings.BuildingElementPartDesignation() != null)
				{
					Row6Label.IsVisible = true;
					Row6Text.IsVisible = true;
					// IsMaterialGroupDetected() switches both row 6 and row 14 to the prefixed BuildingElementPartDesignation() text, so the two rows
					// stay consistent.
					if (settings.IsMaterialGroupDetected())
					{
						Row6Text.Text = ResourceStrings2.ResourceText1852() + abO() + settings.BuildingElementPartDesignation().GetTitle();
					}
					else
					{
						Row6Text.Text = settings.BuildingElementPartDesignation().GetTitle();
					}
					// GetKind() is tested separately from GetCategory(), so this Sq/SS rule is
					// independent of the SP/SO/Sn rules above.
					if (settings.BuildingElementPartDesignation().GetKind() == ConnectorGroup.Sq)
					{
						// Values of PaintThickness() at or below 1E-05 are treated as zero and not appended.
						// For example, 0.000001 adds nothing, while 0.5 is appended.
						if (settings.PaintThickness() > 1E-05)
						{
							// Appends to the text set just above, so any ResourceText1852() prefix
							// stays in front.
							StaticTextControl row6Text = Row6Text;
							row6Text.Text = row6Text.Text + abo() + settings.PaintThickness().ToString(new CultureInfo(yD()));
						}
					}
					else if (settings.BuildingElementPartDesignation().GetKind() == ConnectorGroup.SS)
					{
						// ProfileUnit() is a string, as ValidateObject's comparison and string
						// list show, so ToString with a culture returns it unchanged.
						StaticTextControl row6Text2 = Row6Text;
						// For group SS, ProfileUnit() is always appended, even when it is empty.
						row6Text2.Text = row6Text2.Text + abP() + ResourceStrings2.LocalizedString059() + abp() + settings.ProfileUnit().ToString(new CultureInfo(yD()));
					}
				}
				else
				{
					Row6Label.IsVisible = false;
					Row6Text.IsVisible = false;
				}
				if (settings.HasStructuralElementPartFragment() && settings.StructuralElementPartDesignation() != null)
				{
					Row7Text.Text = settings.StructuralElementPartDesignation().GetTitle();
					Row7Label.IsVisible = true;
					Row7Text.IsVisible = true;
				}
				else
				{
					Row7Label.IsVisible = false;
					Row7Text.IsVisible = false;
				}
				if (settings.HasComponentFragment() && settings.ComponentDesignation() != null)
				{
					Row8Text.Text = settings.ComponentDesignation().GetTitle();
					Row8Label.IsVisible = true;
					Row8Text.IsVisible = true;
				}
				else
				{
					Row8Label.IsVisible = false;
					Row8Text.IsVisible = false;
				}
				// Rows 9–11 are hidden first so that a count of 0, or anything above 3, leaves all
				// three hidden. For counts 1–3, settings.SpecificationEntries() must hold at least count entries.
				int count = settings.SpecificationEntryCount();
				Row9Label.IsVisible = false;
				Row9Text.IsVisible = false;
				Row10Label.IsVisible = false;
				Row10Text.IsVisible = false;
				Row11Label.IsVisible = false;
				Row11Text.IsVisible = false;
				switch (count)
				{
					// Count 1 shows row 9 without looking at any Kind.
					case 1:
						Row9Text.Text = settings.SpecificationEntries()[0].Label;
						Row9Label.IsVisible = true;
						Row9Text.IsVisible = true;
						break;
					case 2:
						Row9Text.Text = settings.SpecificationEntries()[0].Label;
						Row9Label.IsVisible = true;
						Row9Text.IsVisible = true;
						// The next entry is shown only while the previous entry's Kind is 0. With
						// count 3 and Kind values 0 then 1, rows 9 and 10 show and row 11 stays
						// hidden.
						if ((int)settings.SpecificationEntries()[0].Kind == 0)
						{
							Row10Text.Text = settings.SpecificationEntries()[1].Label;
							Row10Label.IsVisible = true;
							Row10Text.IsVisible = true;
						}
						break;
					case 3:
						Row9Text.Text = settings.SpecificationEntries()[0].Label;
						Row9Label.IsVisible = true;
						Row9Text.IsVisible = true;
						if ((int)settings.SpecificationEntries()[0].Kind == 0)
						{
							Row10Text.Text = settings.SpecificationEntries()[1].Label;
							Row10Label.IsVisible = true;
							Row10Text.IsVisible = true;
							// Row 11 needs both the first and the second entry to have Kind 0. For
							// example, Kinds 0 and 0 with count 3 show all three rows.
							if ((int)settings.SpecificationEntries()[1].Kind == 0)
							{
								Row11Text.Text = settings.SpecificationEntries()[2].Label;
								Row11Label.IsVisible = true;
								Row11Text.IsVisible = true;
							}
						}
						break;
				}
				if (settings.HasAssemblyFragment() && settings.AssemblyDesignation() != null)
				{
					Row12Text.Text = settings.AssemblyDesignation().GetTitle();
					Row12Label.IsVisible = true;
					Row12Text.IsVisible = true;
				}
				else
				{
					Row12Label.IsVisible = false;
					Row12Text.IsVisible = false;
				}
				if (settings.HasSubassemblyFragment() && settings.SubassemblyDesignation() != null)
				{
					Row13Text.Text = settings.SubassemblyDesignation().GetTitle();
					Row13Label.IsVisible = true;
					Row13Text.IsVisible = true;
				}
				else
				{
					Row13Label.IsVisible = false;
					Row13Text.IsVisible = false;
				}
				// When IsMaterialGroupDetected() is true, row 14 shows text built from BuildingElementPartDesignation() even if HasPartFragment() is false or PartDesignation()
				// is null.
				if (settings.IsMaterialGroupDetected() || (settings.HasPartFragment() && settings.PartDesignation() != null))
				{
					// The flag is tested again because the outer condition can also pass through
					// the part fragment. When both hold, the material-group text wins.
					if (settings.IsMaterialGroupDetected())
					{
						Row14Text.Text = ResourceStrings2.ResourceText1912() + abO() + settings.BuildingElementPartDesignation().GetTitle();
					}
					else
					{
						Row14Text.Text = settings.PartDesignation().GetTitle();
					}
					Row14Label.IsVisible = true;
					Row14Text.IsVisible = true;
				}
				else
				{
					Row14Label.IsVisible = false;
					Row14Text.IsVisible = false;
				}
				if (settings.HasWorkshopPartFragment() && settings.WorkshopPartDesignation() != null)
				{
					Row15Text.Text = settings.WorkshopPartDesignation().GetTitle();
					Row15Label.IsVisible = true;
					Row15Text.IsVisible = true;
				}
				else
				{
					Row15Label.IsVisible = false;
					Row15Text.IsVisible = false;
				}
				// Validation runs only for non-null settings, and only after all rows are filled.
				ValidateObject(settings);
			}
			else
			{
				CurrentObject = null;
				// CurrentObject is cleared, and new control instances are created for the label
				// and text properties, subscribed, laid out and shown in the window in place of the
				// old ones.
				CreateControls();
				// The new controls start with their initial captions and texts from
				// CreateControls; nothing from the previous object is carried over.
				SubscribeEvents();
				BuildLayout();
				// Clearing removes the previous RootGrid added by the constructor or an earlier
				// rebuild before the new one is added.
				Window.Controls.Clear();
				Window.Controls.Add(RootGrid);
			}
		}

		/// <summary>
		/// Clears all diagnostics of the active document first, so errors from an earlier check are
		/// gone even when this check passes or returns early.
		/// </summary>
		private void ValidateObject(FragmentSettings settings)
		{
			ClearDiagnostics();
			// Without a BuildingElementPartDesignation() there is nothing to check, and no error is reported.
			if (settings.BuildingElementPartDesignation() == null)
			{
				return;
			}
			// A value not contained in settings.BuildingElementPartDesignation().GetValues() gives exactly one error.
			if (!settings.BuildingElementPartDesignation().GetValues().Contains(settings.SheetThickness()))
			{
				// The parameterless ToString formats the thickness with the current culture,
				// unlike the fixed yD() culture used for the row text.
				List<string> list = new List<string>
				{
					settings.BuildingElementPartDesignation().GetTitle(),
					settings.SheetThickness().ToString()
				};
				// The list order sets the message arguments: title first, then thickness.
				AddError(MessageFormatter.Format(LocalizedStrings.LocalizedText11(), list.ToArray()));
				// Returning here stops the SS profile check from adding a second error for the
				// same object.
				return;
			}
			// This applies only to ConnectorGroup.SS, and only when ProfileUnit() differs from the
			// CachedText004() value. The document lookup uses settings.BuildingElementPartDesignation(), ProfileUnit() and SheetThickness() together.
			if (settings.BuildingElementPartDesignation().GetKind() == ConnectorGroup.SS && settings.ProfileUnit() != CachedText004() && !DocumentValues.DocumentContainsText(settings.BuildingElementPartDesignation(), settings.ProfileUnit(), settings.SheetThickness()))
			{
				// Three message arguments in order: title, thickness, then profile unit.
				List<string> list2 = new List<string>
				{
					settings.BuildingElementPartDesignation().GetTitle(),
					settings.SheetThickness().ToString(),
					settings.ProfileUnit()
				};
				AddError(MessageFormatter.Format(LocalizedStrings.LocalizedText12(), list2.ToArray()));
			}
		}

		/// <summary>
		/// Writes to whichever document is active at the time of the call, not to any document
		/// taken from the settings.
		/// </summary>
		private void AddError(string message)
		{
			TFlex.Application.ActiveDocument.Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Error, message));
		}

		/// <summary>
		/// Calls RemoveAll on the active document's diagnostics, so messages from other sources are
		/// removed along with this dialog's.
		/// </summary>
		private void ClearDiagnostics()
		{
			TFlex.Application.ActiveDocument.Diagnostics.RemoveAll();
		}
	}
}
