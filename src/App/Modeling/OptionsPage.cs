/*
 * Defines two more dialog tabs on DialogTabBase. OptionsPage has two toggles, and when either is
 * on it shows a mode selector and one numeric value, all tied to the model's M(), m() and o()
 * members. Its numeric row is created lazily on the first refresh with a model, as on the other
 * pages. MappingOptionsPage only hosts an options panel and a parameter panel, fills them from the
 * model's l() member, and forwards their changes through RaiseChanged.
 */
using System;
using System.Collections.Generic;

using TFlex.Dialogs;

using A;
using E;
using L;
using a;
using App.Options;
using App.Options.Strings;

using ParameterBinding = App.Controls.TableRow;
namespace App.Modeling
{
    using Resources2 = E.Resources2;
    /// <summary>
    /// Tab whose mode selector and value grid appear only while at least one of its two toggles is
    /// on.
    /// </summary>
    internal class OptionsPage : DialogTabBase
    {
        private ToggleControl firstToggle;
        private ToggleControl secondToggle;
        private SelectControl modeSelect;
        private GridControl modeGrid;
        private GridControl valuesGrid;
        private ParameterBinder binder;
        private GroupBuilder valuesGroup;
        private NumericBinding numericValue;

        public OptionsPage() : base(Resources2.EC())
        {
            this.BuildControl();
        }

        /// <summary>
        /// The selector lists ChoiceValue.Second before ChoiceValue.First and offers no Third
        /// entry; SelectCurrentChoice relies on that set of tags.
        /// </summary>
        protected override GridControl CreateContent()
        {
            this.firstToggle = DialogTabBase.CreateToggle(StringResources.TextFour, true, new EventHandler<CheckedChangedEventArgs>(this.OnFirstToggleChanged));
            this.secondToggle = DialogTabBase.CreateToggle(StringResources.TextThree, true, new EventHandler<CheckedChangedEventArgs>(this.OnSecondToggleChanged));
            this.modeSelect = DialogTabBase.CreateModeSelect(new SelectControlItem[2]
            {
                DialogTabBase.CreateEnumItem(ChoiceValue.Second, Resources2.KA()),
                DialogTabBase.CreateEnumItem(ChoiceValue.First, Resources2.KI())
            }, new EventHandler<SelectControlItemChangedEventArgs>(this.OnModeChanged));
            this.modeGrid = DialogTabBase.CreateGrid(1, 1);
            this.modeGrid.SetControl(0, 0, this.modeSelect);
            GridControl gridControl = DialogTabBase.CreateGrid(3, 1);
            gridControl.SetControl(0, 0, this.firstToggle);
            gridControl.SetControl(1, 0, this.secondToggle);
            gridControl.SetControl(2, 0, this.modeGrid);
            // All three rows of the toggle grid are set to auto height.
            gridControl.SetAutoHeight(0);
            gridControl.SetAutoHeight(1);
            gridControl.SetAutoHeight(2);
            FrameControl frameControl = DialogTabBase.CreateFrame(Resources2.ew(), gridControl);
            // valuesGrid stays empty until EnsureValueControls puts the numeric group into its
            // single cell.
            this.valuesGrid = DialogTabBase.CreateGrid(1, 1);
            GridControl gridControl2 = DialogTabBase.CreateGrid(2, 1);
            gridControl2.SetControl(0, 0, frameControl);
            gridControl2.SetControl(1, 0, this.valuesGrid);
            return gridControl2;
        }

        /// <summary>
        /// The numeric write is skipped while numericValue is still null, which happens when
        /// EnsureValueControls had no model to build from.
        /// </summary>
        protected override void RefreshControls()
        {
            this.EnsureValueControls();
            this.firstToggle.CheckState = (this.GetCurrentModel().M() == BoolFlag.Yes) ? CheckState.Checked : CheckState.Unchecked;
            this.secondToggle.CheckState = (this.GetCurrentModel().m() == BoolFlag.Yes) ? CheckState.Checked : CheckState.Unchecked;
            if (this.numericValue != null)
            {
                this.numericValue.A(this.GetCurrentModel().o().A());
            }
            this.SelectCurrentChoice();
            this.UpdateVisibility();
        }

        /// <summary>
        /// Runs its body once: later calls return because valuesGroup is set, and with no model
        /// nothing is built.
        /// </summary>
        private void EnsureValueControls()
        {
            if (this.valuesGroup != null || this.GetCurrentModel() == null)
            {
                return;
            }
            this.binder = new ParameterBinder(null, new EventHandler(this.OnBindingRequested), null);
            ParameterDescriptors descriptors = new ParameterDescriptors(3);
            descriptors.A(new ParameterItem(LeftColumnRatio));
            descriptors.A(new ParameterItem(CenterColumnRatio));
            descriptors.A(new ParameterItem(RightColumnRatio));
            DefaultBuilderBase builder = new DefaultBuilderBase();
            this.valuesGroup = new GroupBuilder(builder, descriptors, 1, ParameterBinder.C());
            // binder.A assigns numericValue through ref, so the hook and subscription lines below
            // depend on this call coming first.
            this.valuesGroup.A(new ParameterBinding[1]
            {
                this.binder.A(Resources2.B(), DialogTabBase.ComposeLabel(Resources2.GB(), DialogTabBase.UnitSymbol()), this.GetCurrentModel().o().A(), StringTable.GetString111(), ref this.numericValue)
            });
            this.HookFocusEvents(this.numericValue.g(), StringTable.GetString101());
            this.numericValue.A(new EventHandler<ValueChangedEventArgs>(this.OnValueChanged));
            this.valuesGrid.SetControl(0, 0, this.valuesGroup.A());
        }

        /// <summary>
        /// Example: a model value of Third, which the selector does not offer, is shown as Second;
        /// the model itself is not changed here.
        /// </summary>
        private void SelectCurrentChoice()
        {
            ChoiceValue value = this.GetCurrentModel().o().h();
            if (value == ChoiceValue.Third)
            {
                DialogTabBase.SelectItemByTag(this.modeSelect, ChoiceValue.Second);
            }
            else
            {
                DialogTabBase.SelectItemByTag(this.modeSelect, value);
            }
        }

        /// <summary>
        /// Example: first toggle off and second on still shows both grids; only both off hides
        /// them.
        /// </summary>
        private void UpdateVisibility()
        {
            bool visible = this.GetCurrentModel().M() == BoolFlag.Yes || this.GetCurrentModel().m() == BoolFlag.Yes;
            this.modeGrid.IsVisible = visible;
            this.valuesGrid.IsVisible = visible;
        }

        /// <summary>
        /// The toggle writes through B() and then refreshes visibility, which reads the result back
        /// through M().
        /// </summary>
        private void OnFirstToggleChanged(object sender, CheckedChangedEventArgs args)
        {
            if (this.IsUpdating())
            {
                return;
            }
            this.GetCurrentModel().B(DialogTabBase.IsChecked(args) ? BoolFlag.Yes : BoolFlag.No);
            this.UpdateVisibility();
            this.RaiseChanged();
        }

        /// <summary>
        /// Same pattern for the second toggle, which writes through b() and is read back through
        /// m().
        /// </summary>
        private void OnSecondToggleChanged(object sender, CheckedChangedEventArgs args)
        {
            if (this.IsUpdating())
            {
                return;
            }
            this.GetCurrentModel().b(DialogTabBase.IsChecked(args) ? BoolFlag.Yes : BoolFlag.No);
            this.UpdateVisibility();
            this.RaiseChanged();
        }

        private void OnValueChanged(object sender, ValueChangedEventArgs args)
        {
            if (this.IsUpdating())
            {
                return;
            }
            ValueHelper.A(this.GetCurrentModel().o().A(), this.numericValue.g());
            this.RaiseChanged();
        }

        /// <summary>
        /// With no selected item, ChoiceValue.None is stored in the model.
        /// </summary>
        private void OnModeChanged(object sender, SelectControlItemChangedEventArgs args)
        {
            if (this.IsUpdating())
            {
                return;
            }
            this.GetCurrentModel().o().A(DialogTabBase.GetSelectedTagOrDefault(this.modeSelect, ChoiceValue.None));
            this.RaiseChanged();
        }

        /// <summary>
        /// Non-NumericBinding senders are ignored.
        /// </summary>
        private void OnBindingRequested(object sender, EventArgs args)
        {
            NumericBinding binding = sender as NumericBinding;
            binding?.G();
        }
    }
}

namespace App.Modeling
{
    using Resources2 = E.Resources2;
    /// <summary>
    /// Tab with no toggle or visibility logic; both panels are always shown and are loaded from the
    /// model's l() member.
    /// </summary>
    internal class MappingOptionsPage : DialogTabBase
    {
        private readonly IDictionary<string, string> nameMap;
        private readonly IDictionary<string, string> valueMap;
        private StairOptionsPanel optionsPanel;
        private ParameterPanelControl parameterPanel;

        public MappingOptionsPage(IDictionary<string, string> nameMap, IDictionary<string, string> valueMap) : base(Resources2.Fv())
        {
            this.nameMap = nameMap;
            this.valueMap = valueMap;
            this.BuildControl();
        }

        protected override GridControl CreateContent()
        {
            // Uses Ascending order, while AttributeMappingPage builds the same panel with
            // Descending.
            this.optionsPanel = new StairOptionsPanel(App.Options.SortOrder.Ascending);
            this.optionsPanel.AddChanged(new EventHandler(this.OnPanelChanged));
            this.parameterPanel = new ParameterPanelControl(this.nameMap, this.valueMap, App.Options.Visibility.Hidden);
            this.parameterPanel.AddChanged(new EventHandler(this.OnPanelChanged));
            GridControl gridControl = DialogTabBase.CreateGrid(4, 1);
            gridControl.SetControl(0, 0, this.optionsPanel.GetTopFrame());
            gridControl.SetControl(1, 0, this.optionsPanel.GetBottomFrame());
            gridControl.SetControl(2, 0, this.parameterPanel.GetFrame());
            gridControl.SetControl(3, 0, this.optionsPanel.GetRootFrame());
            return gridControl;
        }

        /// <summary>
        /// Only the panels are reloaded here; no update guard is used.
        /// </summary>
        protected override void RefreshControls()
        {
            this.optionsPanel.SetSettings(this.GetCurrentModel().l().B());
            this.parameterPanel.LoadModel(this.GetCurrentModel().l().a());
        }

        private void OnPanelChanged(object sender, EventArgs args)
        {
            this.RaiseChanged();
        }
    }
}
