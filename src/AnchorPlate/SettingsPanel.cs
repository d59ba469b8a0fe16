/*
 * Builds a settings dialog with a mode selector, a limit field, an enable check box and an
 * optional value field, and reports each user change through INotifyPropertyChanged. The
 * constructor creates the window, then the controls, hooks their events, arranges them into three
 * framed groups on a root grid and adds that grid to the window. The mode selector shows or hides
 * the top grid's second row, and the value check box shows or hides the value label and input.
 * Each change handler raises PropertyChanged, with one shared name or a per-control name depending
 * on notifyPerProperty.
 */
using System;
using Strings;
using E;
using System.ComponentModel;
using TFlex.Dialogs;
namespace AnchorPlate
{
public class SettingsPanel : INotifyPropertyChanged
{
          /// <summary>
          /// Chooses the name that every handler raises: while false, as it starts, each raises the
          /// shared LazyText77 name; when true, each raises its own name, which for the value input
          /// and value toggle is the same string as that control's id.
          /// </summary>
          bool notifyPerProperty = false;
          public event PropertyChangedEventHandler PropertyChanged;

          /// <summary>
          /// Created by the constructor; the root grid becomes its only directly added control.
          /// </summary>
          private ControlsWindowForm window;
          private GridControl rootGrid;
          private GridControl topGrid;
          private StaticTextControl modeLabel;
          private GridControl bottomGrid;
          private StaticTextControl valueLabel;
          private NumericInputControl valueInput;
          private SelectControl modeSelect;
          private StaticTextControl limitLabel;
          private NumericInputControl limitInput;
          private ToggleControl enableToggle;
          private ToggleControl valueToggle;
          public ControlsWindowForm GetWindow()
          {
                    return window;
          }
          public void SetWindow(ControlsWindowForm value)
          {
                    window = value;
          }
          public GridControl GetRootGrid()
          {
                    return rootGrid;
          }
          private void SetRootGrid(GridControl value)
          {
                    rootGrid = value;
          }
          public GridControl GetTopGrid()
          {
                    return topGrid;
          }
          private void SetTopGrid(GridControl value)
          {
                    topGrid = value;
          }
          private StaticTextControl GetModeLabel()
          {
                    return modeLabel;
          }
          private void SetModeLabel(StaticTextControl value)
          {
                    modeLabel = value;
          }
          public GridControl GetBottomGrid()
          {
                    return bottomGrid;
          }
          private void SetBottomGrid(GridControl value)
          {
                    bottomGrid = value;
          }
          private StaticTextControl GetValueLabel()
          {
                    return valueLabel;
          }
          private void SetValueLabel(StaticTextControl value)
          {
                    valueLabel = value;
          }
          public NumericInputControl GetValueInput()
          {
                    return valueInput;
          }
          public void SetValueInput(NumericInputControl value)
          {
                    valueInput = value;
          }
          public SelectControl GetModeSelect()
          {
                    return modeSelect;
          }
          public void SetModeSelect(SelectControl value)
          {
                    modeSelect = value;
          }
          private StaticTextControl GetLimitLabel()
          {
                    return limitLabel;
          }
          private void SetLimitLabel(StaticTextControl value)
          {
                    limitLabel = value;
          }
          public NumericInputControl GetLimitInput()
          {
                    return limitInput;
          }
          public void SetLimitInput(NumericInputControl value)
          {
                    limitInput = value;
          }
          public ToggleControl GetEnableToggle()
          {
                    return enableToggle;
          }
          public void SetEnableToggle(ToggleControl value)
          {
                    enableToggle = value;
          }
          public ToggleControl GetValueToggle()
          {
                    return valueToggle;
          }
          public void SetValueToggle(ToggleControl value)
          {
                    valueToggle = value;
          }
          public SettingsPanel()
          {
                    // The order matters: BuildLayout places controls through the getters, so
                    // CreateControls must run first or null controls would be placed, and the root
                    // grid only exists after BuildLayout, so adding it to the window must come
                    // last.
                    SetWindow(new ControlsWindowForm(StringPool.LazyText129()));
                    CreateControls();
                    SubscribeEvents();
                    BuildLayout();
                    GetWindow().Controls.Add(GetRootGrid());
          }
          public GridControl GetLayoutGrid()
          {
                    // Returns the same grid the constructor already added to the window.
                    return GetRootGrid();
          }
          private void CreateControls()
          {
                    SetModeLabel(new StaticTextControl(StringPool.LazyText7(), Strings2.B()));
                    // The mode label starts hidden and nothing in this class shows it again.
                    GetModeLabel().IsVisible = false;
                    SetModeSelect(new SelectControl(StringPool.LazyText130(), SelectControlMode.Horizontal));
                    GetModeSelect().Items.Insert(0, new SelectControlItem(StringPool.LazyText131(), Strings2.gp()));
                    GetModeSelect().Items.Insert(1, new SelectControlItem(StringPool.LazyText67(), Strings2.bF()));
                    // Index 0 is selected before SubscribeEvents runs, so OnModeChanged does not
                    // fire for this initial choice.
                    GetModeSelect().SelectedIndex = 0;
                    SetLimitLabel(new StaticTextControl(StringPool.LazyText132(), Strings2.cb()));
                    // The limit label and input start hidden on their own, even though their grid
                    // row is not hidden at this point.
                    GetLimitLabel().IsVisible = false;
                    SetLimitInput(new NumericInputControl(StringPool.LazyText133()));
                    GetLimitInput().IsVisible = false;
                    SetEnableToggle(new ToggleControl(StringPool.LazyText134(), ToggleControlType.CheckBox));
                    GetEnableToggle().Text = Strings2.it();
                    SetValueLabel(new StaticTextControl(StringPool.LazyText135(), Strings2.z()));
                    SetValueInput(new NumericInputControl(StringPool.LazyText136()));
                    // The value label and input start hidden; only OnValueToggleChanged makes them
                    // visible.
                    GetValueLabel().IsVisible = false;
                    GetValueInput().IsVisible = false;
                    GetValueLabel().HintText = Strings2.am();
                    GetValueInput().HintText = Strings2.am();
                    SetValueToggle(new ToggleControl(StringPool.LazyText116(), ToggleControlType.CheckBox));
                    GetValueToggle().Text = Strings2.GM();
                    GetValueToggle().HintText = Strings2.am();
          }
          private void SubscribeEvents()
          {
                    GetModeSelect().SelectedItemChanged += new EventHandler<SelectControlItemChangedEventArgs>(OnModeChanged);
                    GetLimitInput().ChangesApplied += new EventHandler<BaseEventArgs>(OnLimitApplied);
                    GetLimitInput().LostFocus += new EventHandler<BaseEventArgs>(OnLimitLostFocus);
                    GetEnableToggle().CheckedChanged += new EventHandler<CheckedChangedEventArgs>(OnEnableChanged);
                    GetValueInput().ChangesApplied += new EventHandler<BaseEventArgs>(OnValueApplied);
                    GetValueInput().LostFocus += new EventHandler<BaseEventArgs>(OnValueLostFocus);
                    GetValueToggle().CheckedChanged += new EventHandler<CheckedChangedEventArgs>(OnValueToggleChanged);
                    // With timeout auto-apply off, a typed number is committed only by an explicit
                    // apply or by the LostFocus handlers below that call ApplyChanges.
                    GetLimitInput().AutoApplyByTimeout = false;
                    GetValueInput().AutoApplyByTimeout = false;
          }
          private void OnLimitLostFocus(object sender, BaseEventArgs e)
          {
                    // Commits a pending limit value when the user leaves the field, so a typed
                    // value is not lost if the user moves to another control without applying it.
                    GetLimitInput().ApplyChanges();
          }
          private void OnLimitApplied(object sender, BaseEventArgs e)
          {
                    // With the default flag, the shared name is raised; the LazyText137 name is
                    // used only in per-property mode.
                    if (!notifyPerProperty)
                    {
                              OnPropertyChanged(StringPool.LazyText77());
                              return;
                    }
                    OnPropertyChanged(StringPool.LazyText137());
          }
          private void OnModeChanged(object sender, SelectControlItemChangedEventArgs e)
          {
                    // Each branch passes the top grid, the index 1 and a flag to ControlHelper.SetRowVisible. The
                    // first item passes false and the second passes true.
                    if (e.SelectedItem.Id == StringPool.LazyText131())
                    {
                              // Row 1 of the top grid holds the mode label, limit label and limit
                              // input placed in BuildLayout, so this hides the limit entry for the
                              // first item.
                              H.ControlHelper.SetRowVisible(GetTopGrid(), 1, false);
                    }
                    else if (e.SelectedItem.Id == StringPool.LazyText67())
                    {
                              H.ControlHelper.SetRowVisible(GetTopGrid(), 1, true);
                    }
                    if (!notifyPerProperty)
                    {
                              OnPropertyChanged(StringPool.LazyText77());
                              return;
                    }
                    OnPropertyChanged(StringPool.LazyText138());
          }
          private void OnEnableChanged(object sender, CheckedChangedEventArgs e)
          {
                    if (!notifyPerProperty)
                    {
                              OnPropertyChanged(StringPool.LazyText77());
                              return;
                    }
                    OnPropertyChanged(StringPool.LazyText139());
          }
          private void OnValueApplied(object sender, BaseEventArgs e)
          {
                    if (!notifyPerProperty)
                    {
                              OnPropertyChanged(StringPool.LazyText77());
                              return;
                    }
                    OnPropertyChanged(StringPool.LazyText136());
          }
          private void OnValueLostFocus(object sender, BaseEventArgs e)
          {
                    // Same commit-on-leave as OnLimitLostFocus, for the value input.
                    GetValueInput().ApplyChanges();
          }
          private void OnValueToggleChanged(object sender, CheckedChangedEventArgs e)
          {
                    // Visibility is the inverse of the check box: unchecked, or any state other
                    // than Checked, shows the value entry, and Checked hides it.
                    if (GetValueToggle().CheckState != CheckState.Checked)
                    {
                              GetValueLabel().IsVisible = true;
                              GetValueInput().IsVisible = true;
                    }
                    else
                    {
                              GetValueLabel().IsVisible = false;
                              GetValueInput().IsVisible = false;
                    }
                    if (!notifyPerProperty)
                    {
                              OnPropertyChanged(StringPool.LazyText77());
                              return;
                    }
                    OnPropertyChanged(StringPool.LazyText116());
          }
          private void BuildLayout()
          {
                    // Three rows by one column: row 0 holds the mode and limit frame, row 1 the
                    // enable frame and row 2 the value frame.
                    SetRootGrid(new GridControl(StringPool.LazyText7(), 3, 1));
                    SetTopGrid(new GridControl(StringPool.LazyText7(), 2, 3));
                    GetTopGrid().SetControl(0, 0, GetModeSelect());
                    // The selector spans all three columns of row 0, leaving row 1 for the label,
                    // limit label and limit input.
                    GetTopGrid().SetColumnSpan(0, 0, 3);
                    GetTopGrid().SetControl(1, 0, GetModeLabel());
                    GetTopGrid().SetControl(1, 1, GetLimitLabel());
                    GetTopGrid().SetControl(1, 2, GetLimitInput());
                    GetTopGrid().WidthRatios[0] = GridControl.AutoRatioValue;
                    GetTopGrid().WidthRatios[1] = GridControl.AutoRatioValue;
                    // The first two columns size to their content and the limit input column gets
                    // a fixed ratio of 0.6.
                    GetTopGrid().WidthRatios[2] = 0.6;
                    FrameControl frameControl = new FrameControl(StringPool.LazyText140());
                    frameControl.AutoAddLabelColon = true;
                    frameControl.HeaderText = Strings2.HK();
                    frameControl.Children.Add(GetTopGrid());
                    FrameControl frameControl_1 = new FrameControl(StringPool.LazyText141());
                    frameControl_1.AutoAddLabelColon = true;
                    frameControl_1.HeaderText = StringPool.LazyText7();
                    frameControl_1.Children.Add(GetEnableToggle());
                    FrameControl frameControl_2 = new FrameControl(StringPool.LazyText142());
                    frameControl_2.AutoAddLabelColon = true;
                    frameControl_2.HeaderText = Strings2.Ct();
                    SetBottomGrid(new GridControl(StringPool.LazyText143(), 2, 2));
                    GetBottomGrid().SetControl(0, 0, GetValueToggle());
                    // The value check box spans both columns, so the label and input below it line
                    // up in columns 0 and 1.
                    GetBottomGrid().SetColumnSpan(0, 0, 2);
                    GetBottomGrid().SetControl(1, 0, GetValueLabel());
                    GetBottomGrid().SetControl(1, 1, GetValueInput());
                    GetBottomGrid().SetAutoWidth(0);
                    frameControl_2.Children.Add(GetBottomGrid());
                    this.GetRootGrid().SetControl(0, 0, frameControl);
                    this.GetRootGrid().SetControl(1, 0, frameControl_1);
                    this.GetRootGrid().SetControl(2, 0, frameControl_2);
          }
          public void SetGroupVisible(bool visible)
          {
                    // Index 2 targets the value frame only if the root grid's Children lists the
                    // frames in the row order set in BuildLayout; that frame holds the value check
                    // box, label and input.
                    GetRootGrid().Children[2].IsVisible = visible;
          }
          private void OnPropertyChanged(string propertyName)
          {
                    // The null check covers the case where no handler is attached yet, so handlers
                    // can raise freely before anything subscribes.
                    if (PropertyChanged == null)
                              return;
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
          }
}
}
