using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;
using WELBETOR.RalreRio.Presentation.Controls;
using WELBETOR.RalreRio.Presentation.Controls.Contracts;

namespace AnchorPlate
{
    /// <summary>
    /// The controls of the anchor-plate form's hole panel (used by the
    /// ParameterDialogController built on it and the form that reads and writes them). It holds the combos of the hole
    /// layout, the hole counts along three axes, the insert mode, the two hole categories and
    /// the pattern's index; the two "distances alike" check boxes; the inputs of the seven distances along
    /// each axis (CAZ and CAz) and of the hole sizes and pattern placement,
    /// each with the parameter that follows its input (CBL, read by GetFieldParameter); the groups of controls each layout shows
    /// (CAX, CAx, CAY, CAy) and the extra control. CAv is set while the controller writes the controls itself; IsWritable()
    /// tells whether the inputs may be written (SetWritable sets it), which the form forces on around its own writes.
    /// </summary>
    public abstract class ComboBinder
    {
        protected bool CAv;
        protected DialogMode CAW;
        protected SelectionState CAw;
        protected List<BaseControl> CAX;
        protected List<BaseControl> CAx;
        protected List<BaseControl> CAY;
        protected List<BaseControl> CAy;
        protected List<NumericField> CAZ = new List<NumericField>();
        protected List<NumericField> CAz = new List<NumericField>();
        protected readonly Dictionary<NumericField, FieldValue> CBL = new Dictionary<NumericField, FieldValue>();

        private CustomComboBox layoutCombo;
        private CustomComboBox firstCountCombo;
        private CustomComboBox secondCountCombo;
        private CustomComboBox thirdCountCombo;
        private CustomComboBox insertCombo;
        private CustomComboBox categoryCombo;
        private CustomComboBox secondCategoryCombo;
        private CustomComboBox indexCombo;
        private ToggleControl firstAlike;
        private ToggleControl secondAlike;
        private StaticTextControl extra;
        private NumericField axisDistance, openingWidth, diameter, pitchDiameter, startAngle, offsetX, offsetY;
        private GridControl grid;
        private PrimaryModeKind mode = PrimaryModeKind.Rectangular;
        private int index;
        private bool writable;

        public CustomComboBox GetLayoutCombo() => layoutCombo;
        public CustomComboBox GetFirstCountCombo() => firstCountCombo;
        public CustomComboBox GetSecondCountCombo() => secondCountCombo;
        public CustomComboBox GetThirdCountCombo() => thirdCountCombo;
        public CustomComboBox GetInsertCombo() => insertCombo;
        public CustomComboBox GetCategoryCombo() => categoryCombo;
        public CustomComboBox GetSecondCategoryCombo() => secondCategoryCombo;
        public CustomComboBox GetIndexCombo() => indexCombo;
        public ToggleControl GetFirstAlikeToggle() => firstAlike;
        public ToggleControl GetSecondAlikeToggle() => secondAlike;
        public BaseControl GetExtraControl() => extra;
        public NumericField GetFirstAxisDistance1() => CAZ[0];
        public NumericField GetFirstAxisDistance2() => CAZ[1];
        public NumericField GetFirstAxisDistance3() => CAZ[2];
        public NumericField GetFirstAxisDistance4() => CAZ[3];
        public NumericField GetFirstAxisDistance5() => CAZ[4];
        public NumericField GetFirstAxisDistance6() => CAZ[5];
        public NumericField GetFirstAxisDistance7() => CAZ[6];
        public NumericField GetSecondAxisDistance1() => CAz[0];
        public NumericField GetSecondAxisDistance2() => CAz[1];
        public NumericField GetSecondAxisDistance3() => CAz[2];
        public NumericField GetSecondAxisDistance4() => CAz[3];
        public NumericField GetSecondAxisDistance5() => CAz[4];
        public NumericField GetSecondAxisDistance6() => CAz[5];
        public NumericField GetSecondAxisDistance7() => CAz[6];
        public NumericField GetAxisDistanceField() => axisDistance;
        public NumericField GetOpeningWidthField() => openingWidth;
        public NumericField GetDiameterField() => diameter;
        public NumericField GetPitchDiameterField() => pitchDiameter;
        public NumericField GetStartAngleField() => startAngle;
        public NumericField GetOffsetXField() => offsetX;
        public NumericField GetOffsetYField() => offsetY;

        /// <summary>The panel's control, shown on the form's anchor tab.</summary>
        public GridControl GetGrid() => grid;

        /// <summary>The parameter that follows the input's value.</summary>
        public Parameter GetFieldParameter(NumericField field) => CBL[field].GetParameter();

        public bool IsWritable() => writable;

        /// <summary>Lets the inputs be written (enabled) or not.</summary>
        public void SetWritable(bool value)
        {
            writable = value;
            foreach (FieldValue field in CBL.Values)
                field.GetField().InputControl().IsEnabled = value || CAW != DialogMode.ReadOnly;
        }

        public void A(bool value) => SetWritable(value);

        /// <summary>The layout the panel shows.</summary>
        public void SetMode(PrimaryModeKind value) => mode = value;

        /// <summary>Rebuilds the count lists for a layout: the custom layout gives its holes one by one (one count).</summary>
        public void FillCountLists(PrimaryModeKind value)
        {
            FillFirstCountCombo(value == PrimaryModeKind.Custom ? HoleComboItems.FirstAxisCounts().Take(1).ToArray() : HoleComboItems.FirstAxisCounts());
            FillSecondCountCombo(value == PrimaryModeKind.Custom ? HoleComboItems.SecondAxisCounts().Take(1).ToArray() : HoleComboItems.SecondAxisCounts());
            FillThirdCountCombo(value == PrimaryModeKind.Custom ? HoleComboItems.ThirdAxisCounts().Take(1).ToArray() : HoleComboItems.ThirdAxisCounts());
        }

        public void SetIndex(int value) => index = value;

        public int GetIndex() => index;

        public void FillLayoutCombo(CustomComboBoxItemContract[] items) => Fill(layoutCombo, items);
        public void FillFirstCountCombo(CustomComboBoxItemContract[] items) => Fill(firstCountCombo, items);
        public void FillSecondCountCombo(CustomComboBoxItemContract[] items) => Fill(secondCountCombo, items);
        public void FillThirdCountCombo(CustomComboBoxItemContract[] items) => Fill(thirdCountCombo, items);

        /// <summary>
        /// Shows the distance inputs the hole counts need: n holes along an axis have n - 1 distances between them.
        /// </summary>
        public void ShowDistanceInputs()
        {
            int first = SelectedNumber(firstCountCombo);
            int second = SelectedNumber(secondCountCombo);
            for (int position = 0; position < CAZ.Count; position++)
                CAZ[position].InputControl().IsVisible = position < first - 1;
            for (int position = 0; position < CAz.Count; position++)
                CAz[position].InputControl().IsVisible = position < second - 1;
        }

        /// <summary>Creates the controls and lays them out.</summary>
        protected void CreateControls()
        {
            layoutCombo = new CustomComboBox();
            firstCountCombo = new CustomComboBox();
            secondCountCombo = new CustomComboBox();
            thirdCountCombo = new CustomComboBox();
            insertCombo = Combo(Enum.GetValues(typeof(SecondaryModeKind)).Cast<object>());
            categoryCombo = Combo(new object[] { OrientationValue.Standard, OrientationValue.Rotated, OrientationValue.Straight });
            secondCategoryCombo = Combo(new object[] { OrientationValue.Standard, OrientationValue.Mirrored });
            indexCombo = Combo(Enumerable.Range(0, 8).Cast<object>());
            firstAlike = new ToggleControl { Type = ToggleControlType.CheckBox };
            secondAlike = new ToggleControl { Type = ToggleControlType.CheckBox };
            extra = new StaticTextControl(nameof(extra));
            for (int position = 0; position < 7; position++)
            {
                CAZ.Add(Field(position));
                CAz.Add(Field(position));
            }
            axisDistance = Field(-1);
            openingWidth = Field(-1);
            diameter = Field(-1);
            pitchDiameter = Field(-1);
            startAngle = Field(-1);
            offsetX = Field(-1);
            offsetY = Field(-1);

            var controls = new List<BaseControl>
            {
                Native(layoutCombo), Native(firstCountCombo), Native(secondCountCombo), Native(thirdCountCombo), Native(insertCombo),
                Native(categoryCombo), Native(secondCategoryCombo), Native(indexCombo), firstAlike, secondAlike, extra,
            };
            controls.AddRange(CBL.Keys.Select(field => field.GetControl()));
            grid = new GridControl(nameof(ComboBinder), controls.Count, 1);
            for (int row = 0; row < controls.Count; row++)
                grid.SetControl(row, 0, controls[row]);

            // The groups each layout shows (ParameterDialogController.UpdateGroupVisibility): the counts, the
            // rectangular pattern's distances along each axis and the circular pattern's placement.
            CAy.AddRange(new BaseControl[] { Native(firstCountCombo), Native(secondCountCombo) });
            CAX.AddRange(CAZ.Select(field => field.GetControl()).Concat(CAz.Select(field => field.GetControl())));
            CAx.AddRange(new[] { pitchDiameter.GetControl(), startAngle.GetControl(), Native(thirdCountCombo) });
            CAY.AddRange(new[] { offsetX.GetControl(), offsetY.GetControl() });
        }

        /// <summary>Shows the controls of the pattern the panel's model holds.</summary>
        protected void ShowPatternControls()
        {
            ShowDistanceInputs();
        }

        private readonly Dictionary<CustomComboBox, NativeControl> natives = new Dictionary<CustomComboBox, NativeControl>();

        private NativeControl Native(CustomComboBox combo)
        {
            if (!natives.TryGetValue(combo, out NativeControl native))
            {
                native = new NativeControl(Guid.NewGuid().ToString(), new WPFWindow(combo));
                natives[combo] = native;
            }
            return native;
        }

        private NumericField Field(int position)
        {
            var field = new NumericField(new Parameter(0d), TFlex.Application.Units.CommonUnits.Milimeter, string.Empty)
            {
                Binding = new ParameterBinding(string.Empty, position)
            };
            var value = new FieldValue(field);
            CBL[field] = value;
            return field;
        }

        private static CustomComboBox Combo(IEnumerable<object> values)
        {
            var combo = new CustomComboBox();
            Fill(combo, values.Select(value => new CustomComboBoxItemContract(value.ToString(), (int)Convert.ToInt32(value))).ToArray());
            return combo;
        }

        private static void Fill(CustomComboBox combo, CustomComboBoxItemContract[] items)
        {
            CustomComboBoxItemContract selected = combo.Model.SelectedItem;
            CustomComboBoxItemContract keep = selected == null ? null : items.FirstOrDefault(item => Equals(item.Value, selected.Value));
            combo.Model.Initialize(combo.Model.Title, items, keep ?? items.FirstOrDefault());
        }

        private static int SelectedNumber(CustomComboBox combo)
        {
            object value = combo?.Model.SelectedItem?.Value;
            return value == null ? 0 : Convert.ToInt32(value);
        }

        /// <summary>
        /// The parameter an input of the panel stands for: it follows the input's value (a number or a variable).
        /// </summary>
        protected class FieldValue
        {
            private readonly NumericField field;
            private readonly Parameter parameter = new Parameter(0d);

            public FieldValue(NumericField field)
            {
                this.field = field;
                field.InputControl().ValueChanged += (sender, e) => ParameterBinder.Bind(parameter, field.InputControl());
            }

            public NumericField GetField() => field;

            public Parameter GetParameter() => parameter;
        }

        public void AddPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (this is INotifyPropertyChanged notifier)
                notifier.PropertyChanged += handler;
        }
    }
}
