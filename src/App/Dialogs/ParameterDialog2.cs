/*
 * Builds a parameter window for a plane feature and keeps its numeric inputs, mode selector and
 * fragment selection in step with typed properties. Callers construct it with a prefix that
 * Qualify joins onto every control id, then fill it through the property setters. SourceMode
 * decides which inputs are enabled. Once the user commits an edit, through ChangesApplied or by
 * leaving a field, the matching handler sets a *Changed flag and writes the value back through its
 * property. Callers read the values and flags afterwards and call ApplyTreeChanges to close the
 * selection panel's document.
 */
namespace App.Dialogs
{
    using App.Controls;
    using App.Fragments;
    using App.Geometry.Contracts;
    using App.Model.Processing;
    using Dimensioning;
    using global::Fragments;
    using Localization;
    using Localization2;
    using ResourceStrings = Localization2.ResourceStrings;
    using System;
    using TFlex.Dialogs;
    using TFlex.Model;

    public class ParameterDialog2
    {
        private IPlaneFeature feature;
        private ControlsWindowForm window;
        private GridPanel gridPanel;
        private NumericInputControl primaryInput;
        private NumericInputControl secondaryInput;
        private NumericInputControl limitInput;
        private CompoundStringControl nameInput;
        private SelectionPanel selectionPanel;
        private SelectControl modeSelect;
        /// <summary>
        /// Holds the value last given to SourceMode. Its setter also switches the controls between
        /// enabled and disabled.
        /// </summary>
        private EdgeKind sourceMode;
        /// <summary>
        /// Mirrors modeSelect's index. OnModeChanged updates it, and so does the SelectedMode
        /// setter.
        /// </summary>
        private SurfaceRole selectedMode;
        private string prefix;

        /// <summary>
        /// The getter reads the control's parameter and casts it. In the setter, null is ignored. A
        /// binding with a ModelObject switches the input to many-values mode, shows the binding's
        /// text and, when it has a Parameter, shows that number. A binding without a ModelObject
        /// returns the control to single-value mode and binds the parameter itself.
        /// </summary>
        public ParameterBinding SecondaryValue
        {
            get
            {
                return (ParameterBinding) TFlexExtensions.ReadParameter(this.secondaryInput);
            }
            set
            {
                if (value != null)
                {
                    // The whole update is wrapped in SuppressEvents(true) and
                    // SuppressEvents(false). If these writes raised ChangesApplied,
                    // OnSecondaryApplied would run again and write this property once more.
                    this.secondaryInput.SuppressEvents(true);
                    if (value.ModelObject != null)
                    {
                        this.secondaryInput.IsManyValues = true;
                        this.secondaryInput.ManyValuesText = value.ToString();
                        if (value.Parameter != null)
                        {
                            this.secondaryInput.Value = a.ParameterUtil.ToDouble(value.Parameter);
                        }
                    }
                    else
                    {
                        this.secondaryInput.IsManyValues = false;
                        this.secondaryInput.ManyValuesText = ResourceStrings.CachedText004();
                        TFlexExtensions.BindParameter(this.secondaryInput, (Parameter) value);
                    }
                    this.secondaryInput.SuppressEvents(false);
                }
            }
        }

        /// <summary>
        /// Works the same way as SecondaryValue, applied to the primary input. A null value leaves
        /// the control untouched.
        /// </summary>
        public ParameterBinding PrimaryValue
        {
            get
            {
                return (ParameterBinding) TFlexExtensions.ReadParameter(this.primaryInput);
            }
            set
            {
                if (value != null)
                {
                    this.primaryInput.SuppressEvents(true);
                    if (value.ModelObject != null)
                    {
                        this.primaryInput.IsManyValues = true;
                        this.primaryInput.ManyValuesText = value.ToString();
                        if (value.Parameter != null)
                        {
                            this.primaryInput.Value = a.ParameterUtil.ToDouble(value.Parameter);
                        }
                    }
                    else
                    {
                        this.primaryInput.IsManyValues = false;
                        this.primaryInput.ManyValuesText = ResourceStrings.CachedText004();
                        TFlexExtensions.BindParameter(this.primaryInput, (Parameter) value);
                    }
                    this.primaryInput.SuppressEvents(false);
                }
            }
        }

        /// <summary>
        /// Straight disables both inputs and the mode selector and removes every mode item. Curved
        /// enables only the primary input and selects mode index 2. Mixed enables both inputs and
        /// selects index 1. Any other value is stored and changes no control.
        /// </summary>
        public EdgeKind SourceMode
        {
            get
            {
                return this.sourceMode;
            }
            set
            {
                this.sourceMode = value;
                switch (value)
                {
                    case EdgeKind.Straight:
                        this.secondaryInput.IsEnabled = false;
                        this.primaryInput.IsEnabled = false;
                        this.modeSelect.IsEnabled = false;
                        this.modeSelect.Items.Clear();
                        break;

                    case EdgeKind.Curved:
                        this.secondaryInput.IsEnabled = false;
                        this.primaryInput.IsEnabled = true;
                        this.modeSelect.IsEnabled = true;
                        // If this index change raises SelectedItemChanged, OnModeChanged maps it
                        // back to selectedMode. For example, index 2 becomes
                        // SurfaceRole.Auxiliary.
                        this.modeSelect.SelectedIndex = 2;
                        break;

                    case EdgeKind.Mixed:
                        this.secondaryInput.IsEnabled = true;
                        this.primaryInput.IsEnabled = true;
                        this.modeSelect.IsEnabled = true;
                        this.modeSelect.SelectedIndex = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// A null value still toggles SuppressEvents but leaves the current binding in place.
        /// Unlike the two bindings above, this one has no many-values mode.
        /// </summary>
        public Parameter LimitParameter
        {
            get
            {
                return TFlexExtensions.ReadParameter(this.limitInput);
            }
            set
            {
                this.limitInput.SuppressEvents(true);
                if (value != null)
                {
                    TFlexExtensions.BindParameter(this.limitInput, value);
                }
                this.limitInput.SuppressEvents(false);
            }
        }

        /// <summary>
        /// Passes straight through to the selection panel and keeps no copy of its own.
        /// </summary>
        public FragmentBase TreeSelection
        {
            get
            {
                return this.selectionPanel.Selected;
            }
            set
            {
                this.selectionPanel.Selected = value;
            }
        }

        public string Name
        {
            get
            {
                return this.nameInput.Text;
            }
            set
            {
                this.nameInput.Text = value;
            }
        }

        /// <summary>
        /// The three *Changed flags start false in the constructor. Only the ChangesApplied
        /// handlers set them, and only ever to true, so once set a flag stays true for the life of
        /// the dialog.
        /// </summary>
        public bool PrimaryChanged { get; private set; }

        public bool SecondaryChanged { get; private set; }

        public bool LimitChanged { get; private set; }

        /// <summary>
        /// The enum is cast straight to an index. This matches OnModeChanged only if Primary,
        /// Secondary and Auxiliary have the values 0, 1 and 2, in the order the three items are
        /// added in the constructor.
        /// </summary>
        public SurfaceRole SelectedMode
        {
            get
            {
                return this.selectedMode;
            }
            set
            {
                this.selectedMode = value;
                this.modeSelect.SelectedIndex = (int) this.selectedMode;
            }
        }

        /// <summary>
        /// Rows are added in this order: name, primary value, mode, secondary value, limit. They
        /// are followed by a separator and a frame holding the selection panel. The primary and
        /// secondary inputs start disabled until SourceMode enables them.
        /// </summary>
        public ParameterDialog2(string prefix, IPlaneFeature feature)
        {
            this.prefix = ResourceStrings.CachedText004();
            this.prefix = prefix;
            this.feature = feature;
            this.window = new ControlsWindowForm(this.Qualify(ResourceStrings.aDb()));
            this.window.Caption = ResourceStrings2.Message089();
            this.primaryInput = new NumericInputControl(this.Qualify(ResourceStrings.aDC()));
            this.secondaryInput = new NumericInputControl(this.Qualify(ResourceStrings.aDc()));
            this.limitInput = new NumericInputControl(this.Qualify(ResourceStrings.aDD()));
            this.nameInput = new CompoundStringControl(this.Qualify(ResourceStrings.aDd()));
            this.modeSelect = new SelectControl(this.Qualify(ResourceStrings.aDE()));
            this.modeSelect.Items.Add(new SelectControlItem(this.Qualify(ResourceStrings.aDe()), ResourceStrings2.ResourceText215()));
            this.modeSelect.Items.Add(new SelectControlItem(this.Qualify(ResourceStrings.aDF()), ResourceStrings2.ResourceText164()));
            this.modeSelect.Items.Add(new SelectControlItem(this.Qualify(ResourceStrings.aDf()), ResourceStrings2.ResourceText1123()));
            // Only combo-box display is allowed and the mode switch link is hidden, so the user
            // can change only the selected item.
            this.modeSelect.AllowComboBoxMode = true;
            this.modeSelect.AllowListBoxMode = false;
            this.modeSelect.AllowRadioButtonMode = false;
            this.modeSelect.AllowToolBarMode = false;
            this.modeSelect.ShowModeSwitchLink = false;
            this.modeSelect.SelectedIndex = 0;
            // The false argument is passed to the SelectionPanel constructor unchanged. Every
            // control id, except the grid and the separator, goes through Qualify so it is unique
            // to this dialog's prefix.
            this.selectionPanel = new SelectionPanel(this.Qualify(ResourceStrings.aAV()), false);
            this.gridPanel = new GridPanel(ResourceStrings.aDG());
            this.primaryInput.IsEnabled = false;
            this.secondaryInput.IsEnabled = false;
            this.gridPanel.AddLabeledRow(ResourceStrings2.ResourceText0563() + ResourceStrings.aDg(), this.nameInput);
            this.gridPanel.AddLabeledRow(ResourceStrings2.LocalizedString003(), this.primaryInput);
            this.gridPanel.AddLabeledRow(ResourceStrings2.ResourceText1013(), this.modeSelect);
            this.gridPanel.AddLabeledRow(ResourceStrings2.ResourceText0882(), this.secondaryInput);
            this.gridPanel.AddLabeledRow(ResourceStrings2.ResourceText1793(), this.limitInput);
            this.gridPanel.SetSeparatorVisible(this.nameInput, true, 0);
            this.window.Controls.Add(this.gridPanel);
            SeparatorControl child = new SeparatorControl(ResourceStrings.aDH());
            this.window.Controls.Add(child);
            FrameControl frameControl = new FrameControl(this.Qualify(ResourceStrings.aDh()));
            frameControl.Children.Add(this.selectionPanel);
            frameControl.HeaderText = ResourceStrings2.LocalizedString032();
            this.modeSelect.SelectedItemChanged += new System.EventHandler<TFlex.Dialogs.SelectControlItemChangedEventArgs>(this.OnModeChanged);
            this.primaryInput.ChangesApplied += new System.EventHandler<TFlex.Dialogs.BaseEventArgs>(this.OnPrimaryApplied);
            this.secondaryInput.ChangesApplied += new System.EventHandler<TFlex.Dialogs.BaseEventArgs>(this.OnSecondaryApplied);
            this.limitInput.ChangesApplied += new System.EventHandler<TFlex.Dialogs.BaseEventArgs>(this.OnLimitApplied);
            this.primaryInput.LostFocus += new System.EventHandler<TFlex.Dialogs.BaseEventArgs>(this.OnPrimaryLostFocus);
            this.secondaryInput.LostFocus += new System.EventHandler<TFlex.Dialogs.BaseEventArgs>(this.OnSecondaryLostFocus);
            this.limitInput.LostFocus += new System.EventHandler<TFlex.Dialogs.BaseEventArgs>(this.OnLimitLostFocus);
            // Timed auto-apply is turned off on all three inputs. Edits are committed only when
            // ChangesApplied fires, including the ApplyChanges calls made by the LostFocus
            // handlers below.
            this.primaryInput.AutoApplyByTimeout = false;
            this.secondaryInput.AutoApplyByTimeout = false;
            this.limitInput.AutoApplyByTimeout = false;
            this.window.Controls.Add(frameControl);
            this.SecondaryChanged = false;
            this.PrimaryChanged = false;
            this.LimitChanged = false;
        }

        /// <summary>
        /// Commits a pending edit when the field loses focus, which in turn triggers
        /// OnLimitApplied.
        /// </summary>
        private void OnLimitLostFocus(object sender, BaseEventArgs e)
        {
            this.limitInput.ApplyChanges();
        }

        private void OnSecondaryLostFocus(object sender, BaseEventArgs e)
        {
            this.secondaryInput.ApplyChanges();
        }

        private void OnPrimaryLostFocus(object sender, BaseEventArgs e)
        {
            this.primaryInput.ApplyChanges();
        }

        /// <summary>
        /// Marks the limit as changed, then reads the parameter from the control and writes it back
        /// through LimitParameter so the binding is refreshed with events held off.
        /// </summary>
        private void OnLimitApplied(object sender, BaseEventArgs e)
        {
            this.LimitChanged = true;
            Parameter parameter = TFlexExtensions.ReadParameter(this.limitInput);
            this.LimitParameter = parameter;
        }

        /// <summary>
        /// Wraps the committed parameter in a new ParameterBinding. That binding has no
        /// ModelObject, so the setter leaves many-values mode and binds the plain parameter.
        /// </summary>
        private void OnSecondaryApplied(object sender, BaseEventArgs e)
        {
            this.SecondaryChanged = true;
            Parameter parameter = TFlexExtensions.ReadParameter(this.secondaryInput);
            this.SecondaryValue = new ParameterBinding(parameter);
        }

        /// <summary>
        /// Handles the primary input the same way OnSecondaryApplied handles the secondary one.
        /// </summary>
        private void OnPrimaryApplied(object sender, BaseEventArgs e)
        {
            this.PrimaryChanged = true;
            Parameter parameter = TFlexExtensions.ReadParameter(this.primaryInput);
            this.PrimaryValue = new ParameterBinding(parameter);
        }

        /// <summary>
        /// Maps item index 0 to Primary, 1 to Secondary and 2 to Auxiliary. Any other index, such
        /// as after SourceMode Straight clears the items, leaves selectedMode unchanged.
        /// </summary>
        private void OnModeChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (this.modeSelect.SelectedIndex == 0)
            {
                this.SelectedMode = SurfaceRole.Primary;
            }
            else if (this.modeSelect.SelectedIndex == 1)
            {
                this.SelectedMode = SurfaceRole.Secondary;
            }
            else if (this.modeSelect.SelectedIndex == 2)
            {
                this.SelectedMode = SurfaceRole.Auxiliary;
            }
        }

        /// <summary>
        /// Returns the prefix, then a fixed resource string, then the name. Two dialogs built with
        /// different prefixes therefore get different control ids.
        /// </summary>
        private string Qualify(string name)
        {
            return this.prefix + ResourceStrings.acX() + name;
        }

        /// <summary>
        /// Allows the dialog to be passed wherever a ControlsWindowForm is expected, handing over
        /// the window built in the constructor.
        /// </summary>
        public static implicit operator ControlsWindowForm(ParameterDialog2 v)
        {
            return v.window;
        }

        /// <summary>
        /// Closes the selection panel's document. The null check only skips the call; the
        /// constructor always creates the panel.
        /// </summary>
        public void ApplyTreeChanges()
        {
            if (this.selectionPanel != null)
            {
                this.selectionPanel.CloseDocument();
            }
        }
    }
}
