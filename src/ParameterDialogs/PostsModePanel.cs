/*
 * Keeps a two-part dialog section in step with a BendTail model. The top part holds a preview and
 * two select controls for edge kind and surface kind, and the bottom part holds four bound value
 * elements. User edits flow inward: each handler writes a kind or a value into the model and sets
 * that item's flag, and the select handlers also call Refresh, UpdatePreview and RaiseChanged.
 * Refresh works the other way, rebuilding every control from the model while isUpdating is set, so
 * the handlers it triggers return at once instead of writing back or raising Changed. The
 * preview's five rows come from captionSettings, which ApplyEdgeKind, UpdateSecondElement,
 * UpdateLimit and the preview-value handlers fill in.
 */
using A;
using a;
using App.Fragments;
using App.Text.Railings;
using Gui;
using H;
using Localization;
using m;
using System;
using System.Collections.Generic;
using TFlex.Dialogs;
using BindingTarget = a.BindableElement;
using StringTable = App.Text.Railings.StringTable;

namespace ParameterDialogs
{
    using Resources2 = global::Localization.Resources2;
  public class PostsModePanel
  {
    private GridControl rootGrid;
    /// <summary>
    /// Every change handler and RaiseChanged check this flag first, so updates made by the panel
    /// itself neither write to the model nor raise Changed.
    /// </summary>
    private bool isUpdating;
    private BendTail model;
    private PrimaryModel context;
    /// <summary>
    /// State shared with the preview: the caption, the value, and the line, column, row and length
    /// numbers that UpdatePreview turns into rows.
    /// </summary>
    private CaptionSettings captionSettings;

    private SelectControl edgeKindSelect;
    private SelectControl surfaceKindSelect;

    private BindableElement firstElement;
    private BindableElement secondElement;
    private BindableElement thirdElement;
    private BindableElement fourthElement;

    private ValueBinder binder;
    private ControlGroup controlGroup;
    private PreviewHost preview;

    /// <summary>
    /// Backing parameters handed to binder.A in CreateParametersGrid, one per bound element, each
    /// starting at 0.0.
    /// </summary>
    private readonly TFlex.Model.Parameter firstParameter = new TFlex.Model.Parameter(0.0);
    private readonly TFlex.Model.Parameter secondParameter = new TFlex.Model.Parameter(0.0);
    private readonly TFlex.Model.Parameter thirdParameter = new TFlex.Model.Parameter(0.0);
    private readonly TFlex.Model.Parameter fourthParameter = new TFlex.Model.Parameter(0.0);

    public event EventHandler Changed;

    public PostsModePanel(BendTail model, PrimaryModel context)
    {
      captionSettings = new CaptionSettings();
      this.model = model;
      this.context = context;
      // The binder gets its three handlers before any element exists, because CreateParametersGrid
      // creates the elements through it.
      binder = new ValueBinder(new EventHandler(this.OnPreviewValueSelected), new EventHandler(this.OnPreviewValueCleared), new EventHandler(this.OnElementCommitted));
      // Order matters here: BuildLayout creates the selects and the four elements that
      // FillSelectItems and SubscribeEvents then use, so calling those first would hit null
      // fields.
      this.BuildLayout();
      this.FillSelectItems();
      SubscribeEvents();
    }

    public GridControl GetRootGrid() => rootGrid;

    public void SetRootGrid(GridControl grid) => rootGrid = grid;

    public BendTail GetModel() => model;

    public void SetModel(BendTail value) => model = value;

    public PrimaryModel GetContext() => context;

    public void SetContext(PrimaryModel value)
    {
      context = value;
      // Recomputes the line index from the new context and redraws the preview; the controls are
      // not reloaded until Refresh runs.
      captionSettings.lineIndex = context.A();
      this.UpdatePreview();
    }

    public void AddChanged(EventHandler handler) => Changed += handler;

    public void RemoveChanged(EventHandler handler) => Changed -= handler;

    private void OnPreviewValueSelected(object sender, EventArgs e)
    {
      // The caption value is cleared even when sender is not a BindableElement, and in that case
      // the preview is not redrawn.
      this.captionSettings.ClearValue();
      if (sender is BindableElement element)
      {
        // Falls back to an empty string when the result of element.H() is not a NamedValue.
        string str = (element.H() as NamedValue)?.A() ?? string.Empty;
        this.captionSettings.SetValue(str);
        this.UpdatePreview();
      }
    }

    private void OnPreviewValueCleared(object sender, EventArgs e)
    {
      this.captionSettings.ClearValue();
      this.UpdatePreview();
      BindableElement element = sender as BindableElement;

      element?.G();
    }

    private void OnElementCommitted(object sender, EventArgs e)
    {
      // Ignored during Refresh so that the panel's own updates do not loop back here.
      if (this.isUpdating)
      {
        return;
      }

      if (sender is BindableElement element)
      {
        // The model has already changed by this point, so Refresh reloads every control before
        // listeners hear of it; the control from element.g() is reported as the sender.
        this.Refresh();
        this.RaiseChanged((BaseControl) element.g());
      }
    }

    private void FillSelectItems()
    {
      // The handlers cast SelectedIndex straight to EdgeKind and SurfaceKind, so the item order in
      // these two lists must match the enum values.
      BindingHelper.A(this.edgeKindSelect.Items, BendConstants.aEG);
      BindingHelper.A(this.surfaceKindSelect.Items, BendConstants.aEh);
    }

    private void SubscribeEvents()
    {
      this.edgeKindSelect.SelectedItemChanged += new EventHandler<SelectControlItemChangedEventArgs>(this.OnEdgeKindChanged);
      this.surfaceKindSelect.SelectedItemChanged += new EventHandler<SelectControlItemChangedEventArgs>(this.OnSurfaceKindChanged);
      this.firstElement.A(new EventHandler<ValueChangedEventArgs>(this.OnFirstValueChanged));
      this.secondElement.A(new EventHandler<ValueChangedEventArgs>(this.OnSecondValueChanged));
      this.thirdElement.A(new EventHandler<ValueChangedEventArgs>(this.OnThirdValueChanged));
      this.fourthElement.A(new EventHandler<ValueChangedEventArgs>(this.OnFourthValueChanged));
    }

    private void OnFirstValueChanged(object sender, ValueChangedEventArgs e)
    {
      if (this.isUpdating)
      {
        return;
      }

      // The flag records that the first value was set, and Refresh reads it to choose between
      // loading model.b() into the element and clearing it.
      model.cNM = true;
      model.A(this.binder.a(this.firstElement));
    }

    private void OnSecondValueChanged(object sender, ValueChangedEventArgs e)
    {
      if (this.isUpdating)
      {
        return;
      }

      // Same pattern as the first value, with this element's own flag and model setter.
      model.cNm = true;
      model.a(this.binder.a(this.secondElement));
    }

    private void OnThirdValueChanged(object sender, ValueChangedEventArgs e)
    {
      if (this.isUpdating)
      {
        return;
      }

      model.cNN = true;
      model.B(this.binder.a(this.thirdElement));
    }

    private void OnFourthValueChanged(object sender, ValueChangedEventArgs e)
    {
      if (this.isUpdating)
      {
        return;
      }

      model.cNn = true;
      model.b(this.binder.a(this.fourthElement));
    }

    private void OnSurfaceKindChanged(object sender, SelectControlItemChangedEventArgs e)
    {
      if (this.isUpdating)
      {
        return;
      }

      // With no selection the flag is cleared and the method returns without Refresh or Changed,
      // so the other controls keep their current state.
      if (this.surfaceKindSelect.SelectedItem == null)
      {
        model.cNo = false;
        return;
      }

      // Example: choosing the item at index 1 stores (SurfaceKind)1 and sets cNo, and the Refresh
      // that follows sets the second element to match that surface kind.
      model.A((BendConstants.SurfaceKind)this.surfaceKindSelect.SelectedIndex);
      model.cNo = true;
      this.Refresh();
      this.UpdatePreview();
      this.RaiseChanged(this.surfaceKindSelect);
    }

    private void UpdateSecondElement()
    {
      // With no edge kind, the second element gets binder.A(..., false) and BindingHelper.A, and
      // the method returns before ToggleHalfState and the column index update.
      if (model.E() == BendConstants.EdgeKind.None)
      {
        binder.A(secondElement, false);
        BindingHelper.A(secondElement);
        return;
      }

      // Only Outer and Inner change the second element; any other surface value leaves it as it
      // was but still runs the two lines after the switch.
      switch (model.e())
      {
        case BendConstants.SurfaceKind.Outer:
          binder.A(secondElement, true);
          break;
        case BendConstants.SurfaceKind.Inner:
          binder.A(secondElement, false);
          BindingHelper.A(secondElement);
          break;
      }
      BendLineBuilder.ToggleHalfState(model);
      // The column index is read only after ToggleHalfState has run on the model.
      captionSettings.columnIndex = model.d();
    }

    private void OnEdgeKindChanged(object sender, SelectControlItemChangedEventArgs e)
    {
      if (this.isUpdating)
      {
        return;
      }

      // As in OnSurfaceKindChanged, an empty selection only clears the flag.
      if (this.edgeKindSelect.SelectedItem == null)
      {
        model.cNO = false;
        return;
      }

      model.A((BendConstants.EdgeKind)this.edgeKindSelect.SelectedIndex);
      model.cNO = true;
      this.Refresh();
      this.UpdatePreview();
      this.RaiseChanged(this.edgeKindSelect);
    }

    // 模式变化更新
    private void ApplyEdgeKind()
    {
      // Restores the caller's value rather than resetting it to false, so when Refresh calls this
      // method isUpdating stays set until Refresh itself finishes.
      bool wasUpdating = isUpdating;
      isUpdating = true;
      switch (model.E())
      {
        case BendConstants.EdgeKind.None:
          surfaceKindSelect.IsEnabled = false;
          // Clearing the selection here fires OnSurfaceKindChanged, which returns at once because
          // isUpdating is set, so cNo keeps its value.
          surfaceKindSelect.SelectedIndex = -1;
          binder.A(firstElement, false);
          BindingHelper.A(firstElement);
          binder.A(secondElement, false);
          BindingHelper.A(secondElement);
          binder.A(thirdElement, false);
          BindingHelper.A(thirdElement);
          binder.A(fourthElement, false);
          BindingHelper.A(fourthElement);

          // Each branch passes a fixed pair to model.A and model.a: 1 and 1 for None, 0 and 1 for
          // Single, 0 and 0 for Double.
          model.A(1);
          model.a(1);

          // The row index mirrors the edge kind (0 for None, 1 for Single, 2 for Double) and
          // reaches the preview as its third row.
          captionSettings.rowIndex = 0;
          captionSettings.lineIndex = context.A();
          break;
        case BendConstants.EdgeKind.Single:
          surfaceKindSelect.IsEnabled = true;
          binder.A(firstElement, true);
          // For Single and Double the second element follows the surface kind: it gets false and a
          // reset for Inner, and true otherwise. Only Double passes true for the third and fourth
          // elements.
          if (model.e() == BendConstants.SurfaceKind.Inner)
          {
            binder.A(secondElement, false);
            BindingHelper.A(secondElement);
          }
          else
          {
            binder.A(secondElement, true);
          }

          binder.A(thirdElement, false);
          BindingHelper.A(thirdElement);
          binder.A(fourthElement, false);
          BindingHelper.A(fourthElement);

          model.A(0);
          model.a(1);

          captionSettings.rowIndex = 1;
          captionSettings.lineIndex = context.A();
          break;
        case BendConstants.EdgeKind.Double:
          surfaceKindSelect.IsEnabled = true;
          binder.A(firstElement, true);
          if (model.e() == BendConstants.SurfaceKind.Inner)
          {
            binder.A(secondElement, false);
            BindingHelper.A(secondElement);
          }
          else
          {
            binder.A(secondElement, true);
          }

          binder.A(thirdElement, true);
          binder.A(fourthElement, true);

          model.A(0);
          model.a(0);

          captionSettings.rowIndex = 2;
          captionSettings.lineIndex = context.A();
          break;
      }
      isUpdating = wasUpdating;
    }

    private void RaiseChanged(BaseControl control)
    {
      if (this.isUpdating)
      {
        return;
      }
      // The control that changed is passed on as the sender.
      this.Changed?.Invoke(control, EventArgs.Empty);
    }

    private void BuildLayout()
    {
      // A two-row grid with the selection area above the parameters, wrapped in a labelled frame
      // inside a one-cell root grid.
      GridControl content = new GridControl(StringTable.GetString399(), 2, 1);
      content.SetControl(0, 0, (TFlex.Dialogs.BaseControl) this.CreateSelectionGrid());
      content.SetControl(1, 0, (TFlex.Dialogs.BaseControl) this.CreateParametersGrid());
      FrameControl frame = new FrameControl(StringTable.GetString371());
      ((TFlex.Dialogs.BaseControl) frame).AutoAddLabelColon = true;
      ((TFlex.Dialogs.BaseControl) frame).Children.Add((TFlex.Dialogs.BaseControl) content);
      frame.HeaderText = Resources2.b();
      this.rootGrid = new GridControl(StringTable.GetString326(), 1, 1);
      this.rootGrid.SetControl(0, 0, (TFlex.Dialogs.BaseControl) frame);
    }

    public bool GetIsVisible() => ((TFlex.Dialogs.BaseControl) this.rootGrid).IsVisible;

    public void SetIsVisible(bool visible) => ((TFlex.Dialogs.BaseControl) this.rootGrid).IsVisible = visible;

    private GridControl CreateParametersGrid()
    {
      GridControl gridControl = new GridControl(StringTable.GetString327(), 1, 1);
      controlGroup = new ControlGroup(new ControlFactory(), ValueBinder.A(), 4, ValueBinder.b());
      ControlGroup group = this.controlGroup;

      // Each binder.A call assigns one element field through its out argument, so the four element
      // fields stay null until this array is built. Each NamedValue holds the label text with one
      // StringTable substring replaced by another.
      IFieldDescriptor[] descriptors = new BindingRow[]
      {
        binder.A(Resources2.B(), Resources2.b(), this.firstParameter, new NamedValue(Resources2.B().Replace(StringTable.GetString373(), StringTable.GetString0())), out this.firstElement),
        binder.A(Resources2.aW(), Resources2.Et(), this.secondParameter, new NamedValue(Resources2.aW().Replace(StringTable.GetString373(), StringTable.GetString0())), out this.secondElement),
        binder.A(Resources2.BV(), Resources2.em(), this.thirdParameter, new NamedValue(Resources2.BV().Replace(StringTable.GetString373(), StringTable.GetString0())), out this.thirdElement),
        binder.A(Resources2.CU(), Resources2.eQ(), this.fourthParameter, new NamedValue(Resources2.CU().Replace(StringTable.GetString373(), StringTable.GetString0())), out this.fourthElement)
      };

      group.A(descriptors);
      this.firstElement.B(1E-05);
      this.secondElement.B(1E-05);
      this.thirdElement.B(1E-05);
      this.fourthElement.B(1E-05);
      gridControl.SetControl(0, 0, this.controlGroup.A());
      return gridControl;
    }

    private GridControl CreateSelectionGrid()
    {
      // The preview starts with no data rows, and OnPreviewLoaded fills them once its view has
      // loaded.
      this.preview = new PreviewHost(BendLineBuilder.ResolveDocumentPath(this.captionSettings.nameLabel), this.captionSettings.GetCaption(), System.Array.Empty<DataRow>());
      this.preview.A(new System.Windows.RoutedEventHandler(this.OnPreviewLoaded));
      // One row with two equal columns: the preview on the left and the two selects stacked on the
      // right.
      GridControl gridControl1 = new GridControl(StringTable.GetString328(), 1, 2){
        WidthRatios = {
          [0] = 0.5,
          [1] = 0.5
        }
      };
      GridControl gridControl2 = new GridControl(StringTable.GetString400(), 2, 1);
      this.edgeKindSelect = new SelectControl(StringTable.GetString401(), new SelectControlMode());
      this.surfaceKindSelect = new SelectControl(StringTable.GetString402(), new SelectControlMode());
      gridControl2.SetControl(0, 0, (TFlex.Dialogs.BaseControl) this.edgeKindSelect);
      gridControl2.SetControl(1, 0, (TFlex.Dialogs.BaseControl) this.surfaceKindSelect);
      gridControl2.SetAutoHeight(0);
      gridControl2.SetAutoHeight(1);
      gridControl1.SetControl(0, 0, this.preview.A());
      gridControl1.SetControl(0, 1, (TFlex.Dialogs.BaseControl) gridControl2);

      return gridControl1;
    }

    private void UpdateLimit()
    {
      // Starts at -1 and becomes 1 when the edge kind is unset, or when the edge kind is set and
      // the surface kind is not. Example: cNO true and cNo false gives 1, while both true leaves
      // -1.
      this.captionSettings.maxLength = -1;

      if (model.cNO == false)
      {
        this.captionSettings.maxLength = 1;
        return;
      }

      if (model.cNo == false)
      {
        this.captionSettings.maxLength = 1;
      }
    }

    /// <summary>
    /// 读取模型的对应参数初始化当前控件
    /// </summary>
    internal void Refresh()
    {
      bool wasUpdating = this.isUpdating;

      // Handlers fired by the control updates below see this flag and return, so they neither
      // write values back nor raise Changed.
      this.isUpdating = true;
      // ApplyEdgeKind sets up the elements and the row index, UpdateSecondElement then adjusts the
      // second element for the surface kind, and UpdateLimit sets maxLength; only after that are
      // the selects and values loaded.
      this.ApplyEdgeKind();
      this.UpdateSecondElement();
      this.UpdateLimit();

      if (this.edgeKindSelect.IsEnabled)
      {
        // An unset kind shows as -1 (no selection); otherwise the enum's integer value is used as
        // the index, so a stored value of 2 selects the third item.
        this.edgeKindSelect.SelectedIndex = model.cNO ? (int) model.E() : -1;
      }

      // For EdgeKind None, ApplyEdgeKind has already disabled this select, so its cleared
      // selection stays as it is.
      if (this.surfaceKindSelect.IsEnabled)
      {
        this.surfaceKindSelect.SelectedIndex = model.cNo ? (int) model.e() : -1;
      }

      // An element is loaded only when its a() check passes. It then gets the model's parameter if
      // its flag is set, or is cleared by BindingHelper.a if not; the three elements below follow
      // the same steps.
      if (((BindingTarget) this.firstElement).a())
      {
        if (model.cNM)
        {
          BindingHelper.A(this.firstElement, (TFlex.Model.Parameter) model.b());
        }
        else
        {
          BindingHelper.a(this.firstElement);
        }
      }

      if (((BindingTarget) this.secondElement).a())
      {
        if (model.cNm)
        {
          BindingHelper.A(this.secondElement, (TFlex.Model.Parameter) model.C());
        }
        else
        {
          BindingHelper.a(this.secondElement);
        }
      }

      if (((BindingTarget) this.thirdElement).a())
      {
        if (model.cNN)
        {
          BindingHelper.A(this.thirdElement, (TFlex.Model.Parameter) model.c());
        }
        else
        {
          BindingHelper.a(this.thirdElement);
        }
      }

      if (((BindingTarget) this.fourthElement).a())
      {
        if (model.cNn)
        {
          BindingHelper.A(this.fourthElement, (TFlex.Model.Parameter) model.D());
        }
        else
        {
          BindingHelper.a(this.fourthElement);
        }
      }

      // The preview is redrawn while isUpdating is still set, and the caller's value is restored
      // afterwards.
      this.UpdatePreview();
      this.isUpdating = wasUpdating;
    }

    private void UpdatePreview()
    {
      // The row order and the int-to-double casts are fixed: line, column and row indices first,
      // then the caption value, then maxLength.
      var rows = new List<DataRow>();
      rows.Add(new DataRow(StringTable.GetString403(), (double) this.captionSettings.lineIndex));
      rows.Add(new DataRow(StringTable.GetString404(), (double) this.captionSettings.columnIndex));
      rows.Add(new DataRow(StringTable.GetString405(), (double) this.captionSettings.rowIndex));
      rows.Add(new DataRow(StringTable.GetString332(), this.captionSettings.GetValue()));
      rows.Add(new DataRow(StringTable.GetString333(), (double) this.captionSettings.maxLength));
      this.preview.A(new DataSource(this.captionSettings.GetCaption(), rows.ToArray()));
    }

    /// <summary>
    /// Releases only the preview; the panel's controls and event subscriptions stay in place.
    /// </summary>
    public void DisposeView() => this.preview?.Dispose();

    /// <summary>
    /// Fills the preview once its view has loaded, since it was created with no rows.
    /// </summary>
    private void OnPreviewLoaded(object sender, System.Windows.RoutedEventArgs e) => this.UpdatePreview();
  }
}
