/*
 * Shows and edits a notched part's name, parameter, suppression state, direction owner and
 * fragment selection in one window. The constructor lays out the controls and then calls LoadFrom,
 * which stores each starting value in an initial* field before filling the controls through the
 * property setters. The *Changed properties compare the current control state with those stored
 * values, so callers can tell what the user altered. The suppression toggle and the suppression
 * numeric input are kept in step by event handlers. Each handler wraps its writes to the other
 * control in SuppressEvents calls.
 */
namespace App.Dialogs
{
    using App.Fragments;
    using App.Geometry.Contracts;
    using App.Model.Processing;
    using Dimensioning;
    using Localization;
    using Localization2;
    using System;
    using TFlex.Dialogs;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;

    public class SuppressionDialog
    {
        private string prefix;
        private ControlsWindowForm window;
        private SelectionPanel selectionPanel;
        private NumericInputControl suppressionInput;
        private ToggleControl suppressionToggle;
        private CompoundStringControl textInput;
        /// <summary>
        /// The baseline fragment, stored by the Tree setter. TreeChanged compares the panel's
        /// current selection against it, so Tree must be set before TreeChanged is read; until then
        /// this field is null.
        /// </summary>
        private FragmentBase tree;
        private ObjectSelectControl ownerSelect;
        private ToggleControl flagToggle;
        private NumericInputControl variableInput;
        /// <summary>
        /// Holds the suppression value last written by the Suppression setter. Nothing in this
        /// class reads it.
        /// </summary>
        private Parameter suppressionParameter;
        /// <summary>
        /// The initial* fields are filled by LoadFrom before the controls are set. The *Changed
        /// properties compare against them.
        /// </summary>
        private bool initialFlag;
        private string initialText;
        private Parameter initialVariable;
        private ModelObject initialOwner;
        private Suppression initialSuppression;

        public bool TreeChanged
        {
            get
            {
                return !this.tree.IsEquivalentTo(this.selectionPanel.Selected);
            }
        }

        /// <summary>
        /// Reports a change if either the numeric value or the linked variable differs from the
        /// parameter captured by LoadFrom.
        /// </summary>
        public bool ParameterChanged
        {
            get
            {
                Parameter parameter = this.Variable;
                return (this.initialVariable.Value != parameter.Value) || ((this.initialVariable.Variable != parameter.Variable));
            }
        }

        public bool FlagChanged
        {
            get
            {
                return this.initialFlag != this.Flag;
            }
        }

        /// <summary>
        /// First, when the current suppression has a variable, it counts as changed if the initial
        /// one had no variable or had a variable with a different name. Otherwise the code compares
        /// the real values (0.0 when there is no variable) and the Suppress flags. Example: the
        /// initial state has no variable and Suppress false, and the user enters 1. The variable
        /// branch is skipped, both values are 0.0, but true is not equal to false, so the result is
        /// true.
        /// </summary>
        public bool SuppressionChanged
        {
            get
            {
                bool flag = false;
                Suppression suppression = this.Suppression;
                bool suppress = suppression.Suppress;
                double num = suppression.Variable != null ? suppression.Variable.RealValue : 0.0;
                bool initialSuppress = this.initialSuppression.Suppress;
                double num2 = (this.initialSuppression.Variable != null) ? this.initialSuppression.Variable.RealValue : 0.0;
                if (suppression.Variable != null)
                {
                    flag = (this.initialSuppression.Variable == null) || (suppression.Variable.Name != this.initialSuppression.Variable.Name);
                }
                if (!flag)
                {
                    flag = (num != num2) || (suppress != initialSuppress);
                }
                return flag;
            }
        }

        /// <summary>
        /// Compares references. A part without an owner leaves initialOwner null, and any failure
        /// in the Owner getter also gives null, so in that case both sides can be null and the
        /// result is false.
        /// </summary>
        public bool OwnerChanged
        {
            get
            {
                return this.initialOwner != this.Owner;
            }
        }

        /// <summary>
        /// A linked variable takes priority over the number. Without one, any value above zero
        /// means Suppress true: 0.5 gives true, while 0 or -1 gives false.
        /// </summary>
        public Suppression Suppression
        {
            get
            {
                double num = this.suppressionInput.Value;
                TFlex.Model.Variable variable = this.suppressionInput.Variable;
                return (variable != null) ? new Suppression(variable) : ((num > 0.0) ? new Suppression(true) : new Suppression(false));
            }
            // A variable value is linked to the input, and the toggle is checked only when the
            // resulting number is positive. A plain value sets the toggle from Suppress and writes
            // 1 or 0 to the input. Null clears both controls. Both controls have their events held
            // off the whole time, so neither toggle handler rewrites the input.
            set
            {
                this.suppressionInput.SuppressEvents(true);
                this.suppressionToggle.SuppressEvents(true);
                if (value != null)
                {
                    if (value.Variable != null)
                    {
                        this.suppressionInput.Variable = value.Variable;
                        if (this.suppressionInput.Value > 0.0)
                        {
                            this.suppressionToggle.CheckState = TFlex.Dialogs.CheckState.Checked;
                        }
                        this.suppressionParameter = value.Variable;
                    }
                    else
                    {
                        int num = value.Suppress ? 1 : 0;
                        this.suppressionToggle.CheckState = value.Suppress ? TFlex.Dialogs.CheckState.Checked : TFlex.Dialogs.CheckState.Unchecked;
                        this.suppressionInput.Value = num;
                        this.suppressionParameter = num;
                    }
                }
                else
                {
                    this.suppressionToggle.CheckState = TFlex.Dialogs.CheckState.Unchecked;
                    this.suppressionInput.Value = 0.0;
                }
                this.suppressionInput.SuppressEvents(false);
                this.suppressionToggle.SuppressEvents(false);
            }
        }

        /// <summary>
        /// The getter returns the panel's live selection. The setter also records the value as the
        /// baseline for TreeChanged.
        /// </summary>
        public FragmentBase Tree
        {
            get
            {
                return this.selectionPanel.Selected;
            }
            set
            {
                this.tree = value;
                this.selectionPanel.Selected = value;
            }
        }

        public string Text
        {
            get
            {
                return this.textInput.Text;
            }
            set
            {
                this.textInput.SuppressEvents(true);
                this.textInput.Text = value;
                this.textInput.SuppressEvents(false);
            }
        }

        /// <summary>
        /// A null value is ignored. A parameter with a variable is linked to the input by that
        /// variable; otherwise only its numeric value is shown.
        /// </summary>
        public Parameter Variable
        {
            get
            {
                return TFlexExtensions.ReadParameter(this.variableInput);
            }
            set
            {
                if (value != null)
                {
                    this.variableInput.SuppressEvents(true);
                    if (value.Variable != null)
                    {
                        this.variableInput.Variable = value.Variable;
                    }
                    else
                    {
                        this.variableInput.Value = a.ParameterUtil.ToDouble(value);
                    }
                    this.variableInput.SuppressEvents(false);
                }
            }
        }

        public bool Flag
        {
            get
            {
                return this.flagToggle.CheckState == TFlex.Dialogs.CheckState.Checked;
            }
            set
            {
                this.flagToggle.SuppressEvents(true);
                this.flagToggle.CheckState = value ? TFlex.Dialogs.CheckState.Checked : TFlex.Dialogs.CheckState.Unchecked;
                this.flagToggle.SuppressEvents(false);
            }
        }

        /// <summary>
        /// Any exception raised while reading the single selected object or its model object is
        /// caught and turned into null.
        /// </summary>
        public ModelObject Owner
        {
            get
            {
                try
                {
                    ObjectSelectControlPlainObject singleObject = this.ownerSelect.SingleObject;
                    return singleObject.ModelObject;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            set
            {
                this.ownerSelect.SuppressEvents(true);
                // This always wraps the value, even null, in a new ObjectSelectControlPlainObject.
                // The owner therefore cannot be cleared by assigning null.
                this.ownerSelect.SingleObject = new ObjectSelectControlPlainObject(value);
                this.ownerSelect.SuppressEvents(false);
            }
        }

        /// <summary>
        /// The layout, from top to bottom, is: a labelled separator; a 2x3 grid with the name
        /// across the first two columns and, on the next row, a label, the suppression toggle and
        /// the suppression input; a second labelled separator; a 3x2 grid with the variable, the
        /// owner selector and the flag toggle; and a frame holding the selection panel. LoadFrom
        /// runs last because it writes into all of these controls.
        /// </summary>
        public SuppressionDialog(string prefix, INotchedPart part)
        {
            this.prefix = ResourceStrings.aDI();
            this.initialText = ResourceStrings.CachedText004();
            this.prefix = prefix;
            this.window = new ControlsWindowForm(this.Qualify(ResourceStrings.aDb()));
            this.window.Caption = ResourceStrings2.Message089();
            this.selectionPanel = new SelectionPanel(this.Qualify(ResourceStrings.aAV()), false);
            this.suppressionToggle = new ToggleControl(this.Qualify(ResourceStrings.aDi()));
            this.suppressionInput = new NumericInputControl(this.Qualify(ResourceStrings.aDJ()));
            this.ownerSelect = new ObjectSelectControl(this.Qualify(ResourceStrings.aDj()));
            this.flagToggle = new ToggleControl(this.Qualify(ResourceStrings.aDK()));
            this.variableInput = new NumericInputControl(this.Qualify(ResourceStrings.aDk()));
            this.suppressionToggle.Checked += new System.EventHandler<TFlex.Dialogs.BaseEventArgs>(this.OnSuppressionChecked);
            this.suppressionToggle.Unchecked += new System.EventHandler<TFlex.Dialogs.BaseEventArgs>(this.OnSuppressionUnchecked);
            // These defaults apply only until LoadFrom runs, which sets Flag and the toggle states
            // again from the part.
            this.flagToggle.CheckState = TFlex.Dialogs.CheckState.Checked;
            this.flagToggle.Text = ResourceStrings2.ResourceText007();
            this.variableInput.AllowVariable = true;
            this.variableInput.HintText = ResourceStrings2.LocalizedString041();
            this.suppressionToggle.CheckState = TFlex.Dialogs.CheckState.Unchecked;
            this.suppressionInput.LostFocus += new System.EventHandler<TFlex.Dialogs.BaseEventArgs>(this.OnSuppressionLostFocus);
            this.suppressionInput.ChangesApplied += new System.EventHandler<TFlex.Dialogs.BaseEventArgs>(this.OnSuppressionApplied);
            // Timed auto-apply is off, so the toggle is updated only when the input commits its
            // value, either through ApplyChanges on focus loss or through ChangesApplied.
            this.suppressionInput.AutoApplyByTimeout = false;
            this.suppressionInput.AllowVariable = true;
            this.textInput = new CompoundStringControl(this.Qualify(ResourceStrings.aDL()));
            GridControl gridControl = new GridControl(this.Qualify(ResourceStrings.aDl()), 2, 3);
            StaticTextControl control = new StaticTextControl(this.Qualify(ResourceStrings.aDM()), ResourceStrings2.ResourceString004() + ResourceStrings.aDg());
            StaticTextControl control2 = new StaticTextControl(this.Qualify(ResourceStrings.aDm()), ResourceStrings2.ResourceText0912() + ResourceStrings.aDg());
            StaticTextControl control3 = new StaticTextControl(this.Qualify(ResourceStrings.aDN()), ResourceStrings2.LocalizedString043() + ResourceStrings.aDg());
            SeparatorControl child = new SeparatorControl(this.Qualify(ResourceStrings.aDn()));
            child.Label = ResourceStrings2.ResourceText0902();
            child.LabelPosition = TFlex.Dialogs.LabelPosition.Center;
            child.MinHeight = 25.0;
            this.window.Controls.Add(child);
            gridControl.SetControl(0, 0, control2);
            gridControl.SetControl(0, 2, this.textInput);
            gridControl.SetColumnSpan(0, 0, 2);
            gridControl.SetControl(1, 0, control);
            gridControl.SetControl(1, 1, this.suppressionToggle);
            gridControl.SetControl(1, 2, this.suppressionInput);
            // The first two columns are sized automatically and the text and input column takes
            // ratio 1.0.
            gridControl.WidthRatios[0] = GridControl.AutoRatioValue;
            gridControl.WidthRatios[1] = GridControl.AutoRatioValue;
            gridControl.WidthRatios[2] = 1.0;
            this.window.Controls.Add(gridControl);
            SeparatorControl control5 = new SeparatorControl(this.Qualify(ResourceStrings.aDO()));
            control5.Label = ResourceStrings2.ResourceText1173();
            control5.LabelPosition = TFlex.Dialogs.LabelPosition.Center;
            control5.MinHeight = 25.0;
            this.window.Controls.Add(control5);
            StaticTextControl control6 = new StaticTextControl(this.Qualify(ResourceStrings.aDo()), ResourceStrings2.ResourceText0982() + ResourceStrings.aDg());
            GridControl control7 = new GridControl(this.Qualify(ResourceStrings.aDP()), 3, 2);
            control7.SetControl(0, 0, control3);
            control7.SetControl(0, 1, this.variableInput);
            control7.SetControl(1, 0, control6);
            control7.SetControl(1, 1, this.ownerSelect);
            control7.SetControl(2, 1, this.flagToggle);
            control7.WidthRatios[0] = GridControl.AutoRatioValue;
            control7.WidthRatios[1] = 1.0;
            this.window.Controls.Add(control7);
            FrameControl control8 = new FrameControl(this.Qualify(ResourceStrings.aDh()));
            control8.Children.Add(this.selectionPanel);
            control8.HeaderText = ResourceStrings2.LocalizedString032();
            this.window.Controls.Add(control8);
            this.LoadFrom(part);
        }

        private void OnSuppressionLostFocus(object sender, BaseEventArgs e)
        {
            this.suppressionInput.ApplyChanges();
        }

        /// <summary>
        /// Clearing the toggle removes any linked variable and sets the input to 0. With input
        /// events held off, OnSuppressionApplied does not run and set the toggle back.
        /// </summary>
        private void OnSuppressionUnchecked(object sender, BaseEventArgs e)
        {
            this.suppressionInput.SuppressEvents(true);
            this.suppressionInput.Variable = null;
            this.suppressionInput.Value = 0.0;
            this.suppressionInput.SuppressEvents(false);
        }

        /// <summary>
        /// Checking the toggle removes any linked variable and forces the input to 1.
        /// </summary>
        private void OnSuppressionChecked(object sender, BaseEventArgs e)
        {
            this.suppressionInput.SuppressEvents(true);
            this.suppressionInput.Variable = null;
            this.suppressionInput.Value = 1.0;
            this.suppressionInput.SuppressEvents(false);
        }

        /// <summary>
        /// When there is no direction, the initial* values are left at their defaults: initialFlag
        /// false and initialOwner null. Each initial* field is read from the part before the
        /// matching setter runs, so the *Changed properties measure only what the user changes
        /// afterwards.
        /// </summary>
        private void LoadFrom(INotchedPart part)
        {
            this.initialText = part.GetName();
            BaseDirection direction = part.GetDirection();
            // With a direction that has an owner, the initial flag is true. With a direction that
            // has no owner, it is false.
            if (direction != null)
            {
                if (direction.Owner != null)
                {
                    this.initialOwner = direction.Owner;
                    this.initialFlag = true;
                }
                else
                {
                    this.initialFlag = false;
                }
            }
            this.initialVariable = part.GetParameter();
            this.initialSuppression = part.GetSuppression();
            this.Text = part.GetName();
            this.Variable = part.GetParameter();
            this.Suppression = part.GetSuppression();
            // This branch decides how the owner row looks. An owner is shown and the flag is
            // enabled and checked. A free direction shows text built from its X, Y and Z rounded
            // to two places, such as 1.2345 becoming 1.23, keeps the selector enabled, and
            // disables and clears the flag. With no direction, the selector and flag are both
            // disabled.
            if (direction != null)
            {
                if (direction.Owner != null)
                {
                    this.Owner = direction.Owner;
                    this.ownerSelect.IsEnabled = true;
                    this.Flag = true;
                    this.flagToggle.IsEnabled = true;
                }
                else
                {
                    this.ownerSelect.SingleObject = new ObjectSelectControlPlainObject(ResourceStrings.aDp() + Math.Round(direction.X, 2) + ResourceStrings.abO() + Math.Round(direction.Y, 2) + ResourceStrings.abO() + Math.Round(direction.Z, 2));
                    this.ownerSelect.IsEnabled = true;
                    this.Flag = false;
                    this.flagToggle.IsEnabled = false;
                }
            }
            else
            {
                this.ownerSelect.SingleObject = new ObjectSelectControlPlainObject(ResourceStrings.CachedText004());
                this.ownerSelect.IsEnabled = false;
                this.Flag = false;
                this.flagToggle.IsEnabled = false;
            }
        }

        /// <summary>
        /// Any nonzero committed value, including a negative one, checks the toggle, and zero
        /// clears it. The toggle's events are held off so this does not trigger
        /// OnSuppressionChecked, which would overwrite the input with 1.
        /// </summary>
        private void OnSuppressionApplied(object sender, BaseEventArgs e)
        {
            double num = this.suppressionInput.Value;
            this.suppressionToggle.SuppressEvents(true);
            this.suppressionToggle.CheckState = (num != 0.0) ? TFlex.Dialogs.CheckState.Checked : TFlex.Dialogs.CheckState.Unchecked;
            this.suppressionToggle.SuppressEvents(false);
        }

        /// <summary>
        /// Allows the dialog to be used wherever a ControlsWindowForm is expected by handing over
        /// its window.
        /// </summary>
        public static implicit operator ControlsWindowForm(SuppressionDialog v)
        {
            return v.window;
        }

        /// <summary>
        /// Closes the selection panel's document. The panel is always created in the constructor,
        /// so no null check is made.
        /// </summary>
        public void ApplyTreeChanges()
        {
            this.selectionPanel.CloseDocument();
        }

        /// <summary>
        /// Builds control ids as the prefix, a fixed resource string and the name, so controls from
        /// dialogs with different prefixes do not clash.
        /// </summary>
        private string Qualify(string name)
        {
            return this.prefix + ResourceStrings.acX() + name;
        }
    }
}
