/*
 * Builds a two-row form: a preview next to a combo box and three checkboxes, above a group of five
 * numeric parameter rows. Each user edit writes into the ModelDocument, usually by setting a flag,
 * calling document.A with a BendOptions value and setting cNa. Combo and checkbox edits then call
 * RefreshAll, which reads the document back into every control and sends four data rows to the
 * preview. The isUpdating flag makes every handler ignore events raised while RefreshAll sets
 * control values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Fragments;
using App.Naming;
using App.Text.Railings;
using TFlex.Dialogs;

namespace ParameterDialogs.Railings;

public class ParameterPanel
{
	/// <summary>
	/// Each of these five parameters starts at 0.0 and backs one row created in BuildParameterGrid.
	/// </summary>
	private readonly TFlex.Model.Parameter offsetParameter = new(0.0);

	private readonly TFlex.Model.Parameter firstPairParameter = new(0.0);

	private readonly TFlex.Model.Parameter secondPairParameter = new(0.0);

	private readonly TFlex.Model.Parameter countParameter = new(0.0);

	private readonly TFlex.Model.Parameter extraParameter = new(0.0);

	private GridControl rootGrid;

	/// <summary>
	/// RefreshAll sets this flag while it writes control values, so handlers do not write those
	/// values back to the document or raise Changed.
	/// </summary>
	private bool isUpdating;

	private ModelDocument document;

	/// <summary>
	/// Holds cgQ, cgq, cgR and the value from pageState.a(), which PublishValues sends to the
	/// preview.
	/// </summary>
	private PageState pageState;

	private SelectControl selectionCombo;

	private a.BindableElement offsetElement;

	private a.BindableElement firstPairElement;

	private a.BindableElement secondPairElement;

	private a.BindableElement countElement;

	private a.BindableElement extraElement;

	private ToggleControl firstToggle;

	private ToggleControl secondToggle;

	private ToggleControl bothToggle;

	private A.ValueBinder binder;

	private a.ControlGroup parameterGroup;

	private m.PreviewHost preview;

	public GridControl RootGrid
	{
		get
		{
			return rootGrid;
		}
		set
		{
			rootGrid = value;
		}
	}

	public ModelDocument Document
	{
		get
		{
			return document;
		}
		set
		{
			document = value;
		}
	}

	public event EventHandler? Changed;

	public ParameterPanel(ModelDocument document)
	{
		pageState = new PageState();
		this.document = document;
		// The binder must exist before BuildLayout, because BuildParameterGrid calls binder.A to
		// create the rows and assign the element fields.
		binder = new A.ValueBinder(OnParameterSelected, OnParameterDeselected, OnParameterChanged);
		BuildLayout();
		// The combo and the elements exist only after BuildLayout. Events are subscribed last, so
		// filling the combo items reaches no handler.
		FillSelectionItems();
		SubscribeEvents();
	}

	private void OnParameterSelected(object sender, EventArgs e)
	{
		pageState.B();
		if (sender is a.BindableElement element)
		{
			// This reads the NamedValue given to the row in BuildParameterGrid. The extra and
			// count rows carry empty names, and a missing NamedValue also gives an empty string.
			string text = (element.H() as A.NamedValue)?.A() ?? string.Empty;
			pageState.a(text);
			PublishValues();
		}
	}

	private void OnParameterDeselected(object sender, EventArgs e)
	{
		pageState.B();
		// The preview is republished with the reset state before element.G() is called.
		PublishValues();
		if (sender is a.BindableElement element)
		{
			element.G();
		}
	}

	private void OnParameterChanged(object sender, EventArgs e)
	{
		// Unlike the per-row value handlers, this one refreshes every control and raises Changed
		// with the control returned by element.g().
		if (!isUpdating && sender is a.BindableElement element)
		{
			RefreshAll();
			RaiseChanged(element.g());
		}
	}

	private void FillSelectionItems()
	{
		H.BindingHelper.A(selectionCombo.Items, Gui.BendConstants.aeH);
	}

	private void RaiseChanged(BaseControl control)
	{
		// This second guard blocks Changed even when the method is reached during a refresh.
		if (!isUpdating)
		{
			Changed?.Invoke(control, new EventArgs());
		}
	}

	private void SubscribeEvents()
	{
		selectionCombo.SelectedItemChanged += OnSelectionChanged;
		offsetElement.A(OnOffsetChanged);
		firstPairElement.A(OnFirstPairChanged);
		secondPairElement.A(OnSecondPairChanged);
		countElement.A(OnCountChanged);
		extraElement.A(OnExtraChanged);
		firstToggle.CheckedChanged += OnFirstToggleChanged;
		secondToggle.CheckedChanged += OnSecondToggleChanged;
		bothToggle.CheckedChanged += OnBothToggleChanged;
	}

	private void OnFirstToggleChanged(object sender, CheckedChangedEventArgs e)
	{
		if (isUpdating)
		{
			return;
		}
		// The converted check state is stored in cmX first. Unchecking then sets cgQ to 1 and cmj
		// to 1.0, and checking sets both to 0, so the first published data row follows the box.
		document.cmX.A(H.CheckStateConverter.Convert(firstToggle.CheckState));
		if (firstToggle.CheckState == CheckState.Unchecked)
		{
			pageState.cgQ = 1;
			document.cmj.A(1.0);
		}
		else
		{
			pageState.cgQ = 0;
			document.cmj.A(0.0);
		}
		// The same closing steps follow every document edit: mark the member, call document.A with
		// this handler's BendOptions value, and set cNa.
		document.cmj.clo = true;
		document.A(BendOptions.cGw);
		document.cNa = true;
		// The document may change other members in response, so every control is read back before
		// Changed is raised.
		RefreshAll();
		RaiseChanged(firstToggle);
	}

	private void OnSecondToggleChanged(object sender, CheckedChangedEventArgs e)
	{
		if (isUpdating)
		{
			return;
		}
		// This mirrors the first checkbox, using cmx, cgq and cmK instead.
		document.cmx.A(H.CheckStateConverter.Convert(secondToggle.CheckState));
		if (secondToggle.CheckState == CheckState.Unchecked)
		{
			pageState.cgq = 1;
			document.cmK.A(1.0);
		}
		else
		{
			pageState.cgq = 0;
			document.cmK.A(0.0);
		}
		document.cmK.clo = true;
		document.A(BendOptions.cGX);
		document.cNa = true;
		RefreshAll();
		RaiseChanged(secondToggle);
	}

	private void OnBothToggleChanged(object sender, CheckedChangedEventArgs e)
	{
		if (isUpdating)
		{
			return;
		}
		// This box drives both cgQ/cmj and cgq/cmK together. Unchecking also writes 0.0 through
		// document.a and document.B, and checking copies document.e() and document.F() into them.
		document.cmw.A(H.CheckStateConverter.Convert(bothToggle.CheckState));
		if (bothToggle.CheckState == CheckState.Unchecked)
		{
			pageState.cgQ = 1;
			document.cmj.A(1.0);
			pageState.cgq = 1;
			document.cmK.A(1.0);
			document.a(0.0);
			document.B(0.0);
		}
		else
		{
			pageState.cgQ = 0;
			document.cmj.A(0.0);
			pageState.cgq = 0;
			document.cmK.A(0.0);
			document.a(document.e());
			document.B(document.F());
		}
		document.cmj.clo = true;
		document.cmK.clo = true;
		document.A(BendOptions.cGW);
		document.cNa = true;
		RefreshAll();
		RaiseChanged(bothToggle);
	}

	private void OnExtraChanged(object sender, ValueChangedEventArgs e)
	{
		_ = isUpdating;
	}

	private void OnCountChanged(object sender, ValueChangedEventArgs e)
	{
		// These per-row value handlers only write to the document. They do not refresh controls or
		// raise Changed themselves.
		if (!isUpdating)
		{
			// The cast truncates the row value, so 2.9 is stored as 2.
			document.a((int)binder.a(countElement));
			document.cml = true;
			document.A(BendOptions.cGU);
			document.cNa = true;
		}
	}

	private void OnSecondPairChanged(object sender, ValueChangedEventArgs e)
	{
		if (!isUpdating)
		{
			double num = binder.a(secondPairElement);
			// The same number is written through both C and B.
			document.C(num);
			document.B(num);
			document.cmN = true;
			document.cmO = true;
			document.A(BendOptions.cGv);
			document.cNa = true;
		}
	}

	private void OnFirstPairChanged(object sender, ValueChangedEventArgs e)
	{
		if (!isUpdating)
		{
			double num = binder.a(firstPairElement);
			// The same number is written through both b and a.
			document.b(num);
			document.a(num);
			document.cmm = true;
			document.cmn = true;
			document.A(BendOptions.cGV);
			document.cNa = true;
		}
	}

	private void OnOffsetChanged(object sender, ValueChangedEventArgs e)
	{
		if (!isUpdating)
		{
			document.A(binder.a(offsetElement));
			document.cmM = true;
			document.A(BendOptions.cGu);
			document.cNa = true;
		}
	}

	private void OnSelectionChanged(object sender, SelectControlItemChangedEventArgs e)
	{
		// The edit is ignored while document.cms is true, during a refresh, or when no item is
		// selected (index -1).
		if (!document.cms && !isUpdating && selectionCombo.SelectedIndex != -1)
		{
			document.cmT.A(selectionCombo.SelectedIndex);
			document.cmk = true;
			// The index is stored in cmT and also cast to SelectionState for document.A. This
			// relies on the combo items following the same order as that enum.
			document.A((Gui.BendConstants.SelectionState)selectionCombo.SelectedIndex);
			document.A(BendOptions.cGt);
			document.cNa = true;
			RefreshAll();
			RaiseChanged(selectionCombo);
		}
	}

	private void UpdateOffsetHint()
	{
		// Takes the second item of the offset row. ElementAt throws if the row has fewer than two
		// items, and the null-conditional calls below do nothing if the item is not an ItemLabel.
		a.ItemLabel label = binder.aX[offsetElement].b().A().ElementAt(1) as a.ItemLabel;
		if (document.cmk)
		{
			// When cmk is true, SelectionState 1 or 2 shows dV and any other state shows Ex, the
			// row's initial label. When cmk is false, the label is cleared.
			if (document.A() == (Gui.BendConstants.SelectionState)1 || document.A() == (Gui.BendConstants.SelectionState)2)
			{
				label?.A(Localization.Resources2.dV());
			}
			else
			{
				label?.A(Localization.Resources2.Ex());
			}
		}
		else
		{
			label?.A(string.Empty);
		}
	}

	private void BuildLayout()
	{
		// The preview and controls go in row 0 and the parameter rows in row 1, all wrapped in a
		// 1x1 root grid.
		GridControl gridControl = new GridControl(StringTable.GetString366(), 2, 1);
		gridControl.SetControl(0, 0, BuildPreviewGrid());
		gridControl.SetControl(1, 0, BuildParameterGrid());
		rootGrid = new GridControl(StringTable.GetString407(), 1, 1);
		rootGrid.SetControl(0, 0, gridControl);
	}

	public bool IsRootVisible
	{
		get
		{
			return rootGrid.IsVisible;
		}
		set
		{
			rootGrid.IsVisible = value;
		}
	}

	private GridControl BuildParameterGrid()
	{
		GridControl gridControl = new GridControl(StringTable.GetString327(), 1, 1);
		// The group is created with a count of 5, matching the five rows below.
		parameterGroup = new a.ControlGroup(new a.ControlFactory(), A.ValueBinder.A(), 5, A.ValueBinder.b());
		a.ControlGroup group = parameterGroup;
		// Rows appear in this order: extra, count, offset, first pair, second pair. The three
		// named rows get a NamedValue built from their caption with one table string replaced by
		// another.
		A.IFieldDescriptor[] value = new a.BindingRow[5]
		{
			binder.A(string.Empty, Localization.Resources2.Ew(), extraParameter, new A.NamedValue(string.Empty), out extraElement),
			binder.A(string.Empty, Localization.Resources2.eO(), countParameter, new A.NamedValue(string.Empty), out countElement),
			binder.A(Localization.Resources2.B(), Localization.Resources2.Ex(), offsetParameter, new A.NamedValue(Localization.Resources2.B().Replace(StringTable.GetString373(), StringTable.GetString0())), out offsetElement),
			binder.A(Localization.Resources2.aW(), Localization.Resources2.EX(), firstPairParameter, new A.NamedValue(Localization.Resources2.aW().Replace(StringTable.GetString373(), StringTable.GetString0())), out firstPairElement),
			binder.A(Localization.Resources2.BV(), Localization.Resources2.eL(), secondPairParameter, new A.NamedValue(Localization.Resources2.BV().Replace(StringTable.GetString373(), StringTable.GetString0())), out secondPairElement)
		};
		group.A(value);
		// The count row starts at 1.0, while every other parameter starts at 0.0.
		countElement.A(1.0);
		gridControl.SetControl(0, 0, parameterGroup.A());
		return gridControl;
	}

	private GridControl BuildPreviewGrid()
	{
		// The preview starts with no data rows. OnPreviewReady supplies the first set through
		// PublishValues.
		preview = new m.PreviewHost(BendLineBuilder.ResolveDocumentPath(pageState.cgO), pageState.A(), Array.Empty<A.DataRow>());
		preview.A(OnPreviewReady);
		// The preview and the control column each take half the width.
		GridControl gridControl = new GridControl(StringTable.GetString328(), 1, 2)
		{
			WidthRatios = { [0] = 0.5, [1] = 0.5 }
		};
		GridControl gridControl2 = new GridControl(StringTable.GetString425(), 4, 1);
		selectionCombo = new SelectControl(StringTable.GetString426(), SelectControlMode.Combobox);
		firstToggle = new ToggleControl(StringTable.GetString427(), Localization.Resources2.dT(), ToggleControlType.Checkbox);
		secondToggle = new ToggleControl(StringTable.GetString428(), Localization.Resources2.dt(), ToggleControlType.Checkbox);
		bothToggle = new ToggleControl(StringTable.GetString429(), Localization.Resources2.ds(), ToggleControlType.Checkbox);
		gridControl2.SetControl(0, 0, selectionCombo);
		gridControl2.SetControl(1, 0, firstToggle);
		gridControl2.SetControl(2, 0, secondToggle);
		gridControl2.SetControl(3, 0, bothToggle);
		gridControl2.SetAutoHeight(0);
		gridControl2.SetAutoHeight(1);
		gridControl2.SetAutoHeight(2);
		gridControl2.SetAutoHeight(3);
		gridControl.SetControl(0, 0, preview.A());
		gridControl.SetControl(0, 1, gridControl2);
		return gridControl;
	}

	internal void RefreshAll()
	{
		// The previous value is restored instead of false, so a nested refresh leaves the flag set
		// for the outer one. document.aH() runs before any control reads the document.
		bool wasUpdating = isUpdating;
		isUpdating = true;
		document.aH();
		UpdateOffsetHint();
		UpdateOrientation();
		UpdateSelectionControl();
		UpdateParameterElements();
		UpdateToggles();
		PublishValues();
		isUpdating = wasUpdating;
	}

	private void UpdateOrientation()
	{
		if (document.cmk)
		{
			// Published as the fourth data row: -1 when cmk is true, otherwise 1.
			pageState.cgR = -1;
		}
		else
		{
			pageState.cgR = 1;
		}
	}

	private void UpdateSelectionControl()
	{
		// The combo takes its index from cmT.F(), its enabled state from b() and its visibility
		// from B(). The checkboxes use the same b/B pattern.
		selectionCombo.SelectedIndex = document.cmT.F();
		selectionCombo.IsEnabled = document.cmT.b();
		selectionCombo.IsVisible = document.cmT.B();
	}

	private void UpdateParameterElements()
	{
		// Each of the five elements gets the same three-way choice. If C() is true,
		// BindingHelper.a is called. Otherwise, if c() is true, BindingHelper.A is called without
		// a value. Otherwise BindingHelper.A receives d().
		if (!document.cmt.C())
		{
			if (!document.cmt.c())
			{
				H.BindingHelper.A(countElement, document.cmt.d());
			}
			else
			{
				H.BindingHelper.A(countElement);
			}
		}
		else
		{
			H.BindingHelper.a(countElement);
		}
		if (!document.cmu.C())
		{
			if (!document.cmu.c())
			{
				H.BindingHelper.A(extraElement, document.cmu.d());
			}
			else
			{
				H.BindingHelper.A(extraElement);
			}
		}
		else
		{
			H.BindingHelper.a(extraElement);
		}
		if (!document.cmV.C())
		{
			if (!document.cmV.c())
			{
				H.BindingHelper.A(offsetElement, document.cmV.d());
			}
			else
			{
				H.BindingHelper.A(offsetElement);
			}
		}
		else
		{
			H.BindingHelper.a(offsetElement);
		}
		if (!document.cmv.C())
		{
			if (!document.cmv.c())
			{
				H.BindingHelper.A(firstPairElement, document.cmv.d());
			}
			else
			{
				H.BindingHelper.A(firstPairElement);
			}
		}
		else
		{
			H.BindingHelper.a(firstPairElement);
		}
		if (!document.cmW.C())
		{
			if (!document.cmW.c())
			{
				H.BindingHelper.A(secondPairElement, document.cmW.d());
			}
			else
			{
				H.BindingHelper.A(secondPairElement);
			}
		}
		else
		{
			H.BindingHelper.a(secondPairElement);
		}
		// After that, each member's b() result goes to binder.a and its B() result to binder.A, in
		// the same element order.
		binder.a(countElement, document.cmt.b());
		binder.a(extraElement, document.cmu.b());
		binder.a(offsetElement, document.cmV.b());
		binder.a(firstPairElement, document.cmv.b());
		binder.a(secondPairElement, document.cmW.b());
		binder.A(countElement, document.cmt.B());
		binder.A(extraElement, document.cmu.B());
		binder.A(offsetElement, document.cmV.B());
		binder.A(firstPairElement, document.cmv.B());
		binder.A(secondPairElement, document.cmW.B());
	}

	private void UpdateToggles()
	{
		// Check state comes from E(), enabled state from b() and visibility from B() of cmX, cmx
		// and cmw.
		firstToggle.CheckState = H.CheckStateConverter.Convert(document.cmX.E());
		secondToggle.CheckState = H.CheckStateConverter.Convert(document.cmx.E());
		bothToggle.CheckState = H.CheckStateConverter.Convert(document.cmw.E());
		firstToggle.IsEnabled = document.cmX.b();
		secondToggle.IsEnabled = document.cmx.b();
		bothToggle.IsEnabled = document.cmw.b();
		firstToggle.IsVisible = document.cmX.B();
		secondToggle.IsVisible = document.cmx.B();
		bothToggle.IsVisible = document.cmw.B();
	}

	public void PublishValues()
	{
		// The four rows always go in this order: cgQ, cgq, pageState.a() and cgR. They are sent
		// together with pageState.A().
		List<A.DataRow> list = new List<A.DataRow>
		{
			new A.DataRow(StringTable.GetString430(), pageState.cgQ),
			new A.DataRow(StringTable.GetString431(), pageState.cgq),
			new A.DataRow(StringTable.GetString332(), pageState.a()),
			new A.DataRow(StringTable.GetString333(), pageState.cgR)
		};
		preview.A(new A.DataSource(pageState.A(), list.ToArray()));
	}

	public void ReleaseResources()
	{
		// Only the preview is released here, and a null preview is skipped.
		preview?.Dispose();
	}

	private void OnPreviewReady(object sender, System.Windows.RoutedEventArgs e)
	{
		// The preview was created with no rows, so the current values are sent once it reports
		// ready.
		PublishValues();
	}
}
