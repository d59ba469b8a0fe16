/*
 * Defines two dialog tabs built on DialogTabBase and a small event-args type. ModelPropertiesPage
 * stacks three parts: a kind selector, a profile frame holding either an object picker or a name
 * editor with two numeric values, and a frame with one extra value. RefreshControls copies the
 * current model into these controls, and each edit handler writes back to the model and then calls
 * RaiseChanged. The numeric controls are built lazily, only once a model exists, because their
 * initial values are read from it. AttributeMappingPage shows a toggle that shows or hides a grid
 * with a dual numeric input and two panels, all fed from the model's n() member.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using TFlex.Dialogs;

using A;
using D;
using E;
using K;
using L;
using a;
using c;
using e;
using j;
using k;
using App.Options;
using App.Options.Strings;

using CommandOptions = Bootstrap.IResolver;
using DataSource = D.ModelContext;
using EditorValue = D.ItemValue;
using ItemEntity = j.ElementHandle;
using ItemDescriptor = a.SectionRecord;
using ItemKind = a.SectionShape;
using ParameterBinding = App.Controls.TableRow;
namespace App.Modeling
{
    using Resources2 = E.Resources2;
    /// <summary>
    /// Tab whose layout is fixed in CreateContent, while its numeric rows are added later by
    /// EnsureValueControls.
    /// </summary>
    internal class ModelPropertiesPage : DialogTabBase
    {
        private readonly CommandOptions options;
        private readonly DataSource dataSource;
        private StairKindSelector kindSelector;
        private FrameControl profileFrame;
        private FrameControl extraFrame;
        private GridControl pickerGrid;
        private GridControl customGrid;
        private GridControl customValuesGrid;
        private GridControl extraValuesGrid;
        private ObjectPicker objectPicker;
        private NameEditor nameEditor;
        private ParameterBinder binder;
        private GroupBuilder customGroup;
        private GroupBuilder extraGroup;
        private NumericBinding firstValue;
        private NumericBinding secondValue;
        private NumericBinding extraValue;
        /// <summary>
        /// Backing delegate for AddChanged/RemoveChanged, invoked only from OnPickerChanged and
        /// separate from the base RaiseChanged.
        /// </summary>
        private EventHandler changed;

        /// <summary>
        /// Both fields are assigned before BuildControl because CreateContent passes this.options
        /// to the picker and the name editor.
        /// </summary>
        public ModelPropertiesPage(CommandOptions options, DataSource dataSource) : base(Resources2.fQ())
        {
            this.options = options;
            this.dataSource = dataSource;
            this.BuildControl();
        }

        /// <summary>
        /// Lock-free subscribe: combine with the last-seen list and publish with CompareExchange;
        /// if another thread swapped the field meanwhile, the returned value differs and the loop
        /// retries with it, so no handler is lost.
        /// </summary>
        public void AddChanged(EventHandler handler)
        {
            EventHandler current = this.changed;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref this.changed, combined, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Mirror of AddChanged using Delegate.Remove: removing a handler that was never added
        /// leaves the list unchanged, and removing the last one leaves the field null.
        /// </summary>
        public void RemoveChanged(EventHandler handler)
        {
            EventHandler current = this.changed;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref this.changed, remaining, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Root grid has three rows: the kind selector, the profile frame and the extra frame; the
        /// profile frame holds pickerGrid above customGrid, and UpdateVisibility shows at most one
        /// of them.
        /// </summary>
        protected override GridControl CreateContent()
        {
            this.kindSelector = new StairKindSelector();
            this.kindSelector.AddKindChanged(new EventHandler<Stage>(this.OnKindChanged));
            // IsRailKind is handed to the picker, so the picker is given the four rail kinds
            // checked there.
            this.objectPicker = new ObjectPicker(null, EditorFactory.M(), null, this.options, ModelPropertiesPage.IsRailKind);
            this.objectPicker.AddItemDroppedHandler(new EventHandler<ItemDropEventArgs>(this.OnItemDropped));
            this.objectPicker.AddChangedHandler(new EventHandler(this.OnPickerChanged));
            this.nameEditor = new NameEditor(EditorFactory.I(), null, this.options);
            this.nameEditor.AddNameChangedHandler(new EventHandler<NameChangedEventArgs>(this.OnNameChanged));
            // customValuesGrid and extraValuesGrid are left empty here; EnsureValueControls fills
            // their single cells once a model is available.
            this.pickerGrid = DialogTabBase.CreateGrid(1, 1);
            this.pickerGrid.SetControl(0, 0, this.objectPicker.GetControl());
            this.customValuesGrid = DialogTabBase.CreateGrid(1, 1);
            this.customGrid = DialogTabBase.CreateGrid(2, 1);
            this.customGrid.SetControl(0, 0, this.nameEditor.GetControl());
            this.customGrid.SetControl(1, 0, this.customValuesGrid);
            GridControl profileGrid = DialogTabBase.CreateGrid(2, 1);
            profileGrid.SetControl(0, 0, this.pickerGrid);
            profileGrid.SetControl(1, 0, this.customGrid);
            this.profileFrame = DialogTabBase.CreateFrame(StringResources.TextTwo, profileGrid);
            this.extraValuesGrid = DialogTabBase.CreateGrid(1, 1);
            this.extraFrame = DialogTabBase.CreateFrame(StringResources.TextEight, this.extraValuesGrid);
            GridControl root = DialogTabBase.CreateGrid(3, 1);
            root.SetControl(0, 0, this.kindSelector.GetGrid());
            root.SetControl(1, 0, this.profileFrame);
            root.SetControl(2, 0, this.extraFrame);
            return root;
        }

        /// <summary>
        /// Runs its body at most once per page: after the first successful run, extraGroup is
        /// non-null and later calls return at once; with no current model it also returns and
        /// builds nothing.
        /// </summary>
        private void EnsureValueControls()
        {
            if (this.extraGroup != null || this.GetCurrentModel() == null)
            {
                return;
            }
            this.binder = new ParameterBinder(null, new EventHandler(this.OnBindingRequested), null);
            DefaultBuilderBase builder = new DefaultBuilderBase();
            this.customGroup = new GroupBuilder(builder, CreateDescriptors(), 2, ParameterBinder.C());
            // binder.A assigns firstValue and secondValue through its ref arguments, so the
            // HookFocusEvents and handler lines below must come after this call or they would
            // dereference null fields.
            this.customGroup.A(new ParameterBinding[2]
            {
                this.binder.A(Resources2.B(), DialogTabBase.ComposeLabel(Resources2.Cz(), DialogTabBase.UnitSymbol()), this.GetCurrentModel().J(), StringTable.GetString103(), ref this.firstValue),
                this.binder.A(Resources2.aW(), DialogTabBase.ComposeLabel(Resources2.KZ(), DialogTabBase.UnitSymbol()), this.GetCurrentModel().j(), StringTable.GetString104(), ref this.secondValue)
            });
            // The second argument is a string-table text passed to HookFocusEvents along with the
            // input control.
            this.HookFocusEvents(this.firstValue.g(), StringTable.GetString101());
            this.HookFocusEvents(this.secondValue.g(), StringTable.GetString44());
            this.firstValue.A(new EventHandler<ValueChangedEventArgs>(this.OnCustomValueChanged));
            this.secondValue.A(new EventHandler<ValueChangedEventArgs>(this.OnCustomValueChanged));
            // customGroup.A() supplies the built group control, which fills the one empty cell of
            // customValuesGrid.
            this.customValuesGrid.SetControl(0, 0, this.customGroup.A());
            DefaultBuilderBase extraBuilder = new DefaultBuilderBase();
            this.extraGroup = new GroupBuilder(extraBuilder, CreateDescriptors(), 1, ParameterBinder.C());
            // Same pattern with one row: the binder call sets extraValue through ref before it is
            // hooked and subscribed.
            this.extraGroup.A(new ParameterBinding[1]
            {
                this.binder.A(Resources2.B(), DialogTabBase.ComposeLabel(Resources2.bv(), DialogTabBase.UnitSymbol()), this.GetCurrentModel().k(), StringTable.GetString105(), ref this.extraValue)
            });
            this.HookFocusEvents(this.extraValue.g(), StringTable.GetString45());
            this.extraValue.A(new EventHandler<ValueChangedEventArgs>(this.OnExtraValueChanged));
            this.extraValuesGrid.SetControl(0, 0, this.extraGroup.A());
        }

        /// <summary>
        /// Builds a fresh three-column descriptor set from the base ratios; each group gets its own
        /// instance.
        /// </summary>
        private static ParameterDescriptors CreateDescriptors()
        {
            ParameterDescriptors descriptors = new ParameterDescriptors(3);
            descriptors.A(new ParameterItem(LeftColumnRatio));
            descriptors.A(new ParameterItem(CenterColumnRatio));
            descriptors.A(new ParameterItem(RightColumnRatio));
            return descriptors;
        }

        /// <summary>
        /// Only NumericBinding senders are handled; any other sender type leaves binding null and
        /// nothing happens.
        /// </summary>
        private void OnBindingRequested(object sender, EventArgs args)
        {
            NumericBinding binding = sender as NumericBinding;
            binding?.G();
        }

        /// <summary>
        /// EnsureValueControls runs first so the value fields exist before they are filled; the
        /// null-group checks skip the value writes when that method returned without building
        /// anything.
        /// </summary>
        protected override void RefreshControls()
        {
            this.EnsureValueControls();
            this.kindSelector.SetKind(this.GetStage(), true);
            this.objectPicker.Show(CreateEditorValue(this.GetCurrentModel().i(), this.GetCurrentModel().I()), this.GetCurrentModel().I());
            // A null name from the model is shown as an empty string.
            this.nameEditor.SetText(this.GetCurrentModel().K() ?? string.Empty);
            if (this.customGroup != null)
            {
                this.firstValue.A(this.GetCurrentModel().J());
                this.secondValue.A(this.GetCurrentModel().j());
            }
            if (this.extraGroup != null)
            {
                this.extraValue.A(this.GetCurrentModel().k());
            }
            // Visibility is applied last, after the kind selector has been set from the same
            // resolved stage.
            this.UpdateVisibility();
        }

        /// <summary>
        /// Example: a stage equal to 0 hides both frames; Active shows the frames with only
        /// pickerGrid visible; Complete shows them with only customGrid visible; any other nonzero
        /// stage shows both frames with both inner grids hidden.
        /// </summary>
        private void UpdateVisibility()
        {
            Stage stage = this.GetStage();
            bool visible = stage != 0;
            this.profileFrame.IsVisible = visible;
            this.extraFrame.IsVisible = visible;
            this.pickerGrid.IsVisible = stage == Stage.Active;
            this.customGrid.IsVisible = stage == Stage.Complete;
        }

        /// <summary>
        /// The stage is not stored on the page; it is recomputed from the model by
        /// StairKindResolver on every call.
        /// </summary>
        private Stage GetStage()
        {
            return StairKindResolver.ResolveKind(this.GetCurrentModel());
        }

        /// <summary>
        /// Maps a stage back onto model flags: Initial sets BoolFlag.No and leaves the ItemFlag as
        /// it was, Active sets Yes with Standard, Complete sets Yes with Custom, and any other
        /// value changes nothing.
        /// </summary>
        private void ApplyStage(Stage stage)
        {
            switch (stage)
            {
                case Stage.Initial:
                    this.GetCurrentModel().A(BoolFlag.No);
                    break;
                case Stage.Active:
                    this.GetCurrentModel().A(BoolFlag.Yes);
                    this.GetCurrentModel().A(ItemFlag.Standard);
                    break;
                case Stage.Complete:
                    this.GetCurrentModel().A(BoolFlag.Yes);
                    this.GetCurrentModel().A(ItemFlag.Custom);
                    break;
            }
        }

        /// <summary>
        /// A null item is ignored. Otherwise the item and two values taken from it are stored on
        /// the model, and the picker is re-shown inside RunWithUpdatingFlag so that handlers
        /// checking IsUpdating skip that refresh; RaiseChanged then fires once.
        /// </summary>
        public void ApplySelectedItem(ItemEntity item)
        {
            if (item == null)
            {
                return;
            }
            this.GetCurrentModel().A(item);
            this.GetCurrentModel().A(item.A());
            this.GetCurrentModel().A(item.K());
            this.RunWithUpdatingFlag(delegate
            {
                this.objectPicker.Show(ModelPropertiesPage.CreateEditorValue(item, item.K()), item.K());
            });
            this.RaiseChanged();
        }

        /// <summary>
        /// Handlers return early while IsUpdating reports true, so values pushed into controls in
        /// that state are not written back to the model.
        /// </summary>
        private void OnKindChanged(object sender, Stage stage)
        {
            if (this.IsUpdating())
            {
                return;
            }
            // The model is updated before UpdateVisibility, because visibility is derived from the
            // model through GetStage and not from the stage argument.
            this.ApplyStage(stage);
            this.UpdateVisibility();
            this.RaiseChanged();
        }

        /// <summary>
        /// Resolves a dropped entry into an item through ItemFactory using the entry Guid as a
        /// string, the data source and the dropped name; null args, a null entry or a null result
        /// leave the model untouched.
        /// </summary>
        private void OnItemDropped(object sender, ItemDropEventArgs args)
        {
            if (this.IsUpdating() || args?.GetEntry() == null)
            {
                return;
            }
            ItemEntity item = ItemFactory.A(args.GetEntry().Guid.ToString(), this.dataSource, args.GetName(), null);
            if (item == null)
            {
                return;
            }
            // Same three model writes as ApplySelectedItem, but the picker display is not re-shown
            // here.
            this.GetCurrentModel().A(item);
            this.GetCurrentModel().A(item.A());
            this.GetCurrentModel().A(item.K());
            this.RaiseChanged();
        }

        /// <summary>
        /// Forwards picker changes to the handlers registered through AddChanged, with this page as
        /// the sender.
        /// </summary>
        private void OnPickerChanged(object sender, EventArgs args)
        {
            this.changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Null args are ignored, and so is any change that arrives while the page is updating.
        /// </summary>
        private void OnNameChanged(object sender, NameChangedEventArgs args)
        {
            if (this.IsUpdating() || args == null)
            {
                return;
            }
            this.GetCurrentModel().a(args.GetText());
            this.RaiseChanged();
        }

        /// <summary>
        /// Both custom bindings share this handler, and the sender's identity picks which model
        /// value receives the input; a sender matching neither still raises Changed.
        /// </summary>
        private void OnCustomValueChanged(object sender, ValueChangedEventArgs args)
        {
            if (this.IsUpdating())
            {
                return;
            }
            if (sender == this.firstValue)
            {
                ValueHelper.A(this.GetCurrentModel().J(), this.firstValue.g());
            }
            else if (sender == this.secondValue)
            {
                ValueHelper.A(this.GetCurrentModel().j(), this.secondValue.g());
            }
            this.RaiseChanged();
        }

        private void OnExtraValueChanged(object sender, ValueChangedEventArgs args)
        {
            if (this.IsUpdating())
            {
                return;
            }
            ValueHelper.A(this.GetCurrentModel().k(), this.extraValue.g());
            this.RaiseChanged();
        }

        /// <summary>
        /// Returns null when the item or its V() is null, so the picker is shown with no value
        /// rather than an EditorValue built on null.
        /// </summary>
        private static EditorValue CreateEditorValue(ItemEntity item, string name)
        {
            if (item?.V() == null)
            {
                return null;
            }
            return new EditorValue(item.V(), name, null, StringTable.GetString106());
        }

        /// <summary>
        /// A null descriptor or a null Description counts as no match; otherwise only the two rail
        /// kinds and the two rail-bracket kinds return true.
        /// </summary>
        private static bool IsRailKind(ItemDescriptor descriptor)
        {
            if (descriptor?.Description == null)
            {
                return false;
            }
            ItemKind kind = descriptor.Description.Type;
            return kind == ItemKind.HorizontalRails
                || kind == ItemKind.VerticalRails
                || kind == ItemKind.HorizontalRailBrackets
                || kind == ItemKind.VerticalRailBrackets;
        }
    }
}

namespace App.Modeling
{
    using Resources2 = E.Resources2;
    /// <summary>
    /// Tab with an on/off toggle over a settings grid; every control maps to the model's N() flag
    /// or to parts of its n() member.
    /// </summary>
    internal class AttributeMappingPage : DialogTabBase
    {
        /// <summary>
        /// Both maps are stored only to be passed on to ParameterPanelControl in CreateContent.
        /// </summary>
        private readonly IDictionary<string, string> nameMap;
        private readonly IDictionary<string, string> valueMap;
        private ToggleControl enabledToggle;
        private GridControl settingsGrid;
        private DualNumericInput dualInput;
        private StairOptionsPanel optionsPanel;
        private ParameterPanelControl parameterPanel;

        public AttributeMappingPage(IDictionary<string, string> nameMap, IDictionary<string, string> valueMap) : base(Resources2.Mj())
        {
            this.nameMap = nameMap;
            this.valueMap = valueMap;
            this.BuildControl();
        }

        /// <summary>
        /// settingsGrid has five rows: the dual input, the options panel's top and bottom frames,
        /// the parameter panel, and the options panel's root frame last; both panels report through
        /// OnPanelChanged.
        /// </summary>
        protected override GridControl CreateContent()
        {
            this.enabledToggle = DialogTabBase.CreateToggle(Resources2.Kj(), true, new EventHandler<CheckedChangedEventArgs>(this.OnToggleChanged));
            this.dualInput = new DualNumericInput(StringTable.GetString107(), StringTable.GetString108(), true, new EventHandler<ValueChangedEventArgs>(this.OnValueChanged));
            this.HookFocusEvents(this.dualInput.GetLeftInput(), StringTable.GetString109());
            this.HookFocusEvents(this.dualInput.GetRightInput(), StringTable.GetString110());
            this.optionsPanel = new StairOptionsPanel(App.Options.SortOrder.Descending);
            this.optionsPanel.AddChanged(new EventHandler(this.OnPanelChanged));
            this.parameterPanel = new ParameterPanelControl(this.nameMap, this.valueMap, App.Options.Visibility.Hidden);
            this.parameterPanel.AddChanged(new EventHandler(this.OnPanelChanged));
            this.settingsGrid = DialogTabBase.CreateGrid(5, 1);
            this.settingsGrid.SetControl(0, 0, this.dualInput.GetRootFrame());
            this.settingsGrid.SetControl(1, 0, this.optionsPanel.GetTopFrame());
            this.settingsGrid.SetControl(2, 0, this.optionsPanel.GetBottomFrame());
            this.settingsGrid.SetControl(3, 0, this.parameterPanel.GetFrame());
            this.settingsGrid.SetControl(4, 0, this.optionsPanel.GetRootFrame());
            GridControl root = DialogTabBase.CreateGrid(2, 1);
            root.SetControl(0, 0, this.enabledToggle);
            root.SetControl(1, 0, this.settingsGrid);
            return root;
        }

        /// <summary>
        /// The order here is the toggle, then the left value, then the right value through
        /// UnitSymbol, then both panels, with visibility last.
        /// </summary>
        protected override void RefreshControls()
        {
            this.enabledToggle.CheckState = (this.GetCurrentModel().N() == BoolFlag.Yes) ? CheckState.Checked : CheckState.Unchecked;
            this.dualInput.ShowLeft(this.GetCurrentModel().n().A());
            this.UnitSymbol();
            this.optionsPanel.SetSettings(this.GetCurrentModel().n().B());
            this.parameterPanel.LoadModel(this.GetCurrentModel().n().b());
            this.UpdateVisibility();
        }

        /// <summary>
        /// Hides the inherited UnitSymbol member; this version only refreshes the right-hand input
        /// under RunWithUpdatingFlag, and it does nothing when there is no model.
        /// </summary>
        public new void UnitSymbol()
        {
            if (this.GetCurrentModel() == null)
            {
                return;
            }
            this.RunWithUpdatingFlag(new Action(this.ShowRightValue));
        }

        /// <summary>
        /// The whole settings grid is visible only while N() equals BoolFlag.Yes.
        /// </summary>
        private void UpdateVisibility()
        {
            bool visible = this.GetCurrentModel().N() == BoolFlag.Yes;
            this.settingsGrid.IsVisible = visible;
        }

        /// <summary>
        /// The toggle writes the flag through C() and then refreshes visibility, which reads it
        /// back through N().
        /// </summary>
        private void OnToggleChanged(object sender, CheckedChangedEventArgs args)
        {
            if (this.IsUpdating())
            {
                return;
            }
            this.GetCurrentModel().C(DialogTabBase.IsChecked(args) ? BoolFlag.Yes : BoolFlag.No);
            this.UpdateVisibility();
            this.RaiseChanged();
        }

        /// <summary>
        /// The left input is read into n().A() before n().F() is called, so F works on the value
        /// just entered.
        /// </summary>
        private void OnValueChanged(object sender, ValueChangedEventArgs args)
        {
            if (this.IsUpdating())
            {
                return;
            }
            this.dualInput.ReadLeft(this.GetCurrentModel().n().A());
            this.GetCurrentModel().n().F();
            this.RaiseChanged();
        }

        /// <summary>
        /// Panel changes need no model write here; they are only forwarded as RaiseChanged.
        /// </summary>
        private void OnPanelChanged(object sender, EventArgs args)
        {
            this.RaiseChanged();
        }

        private void ShowRightValue()
        {
            this.dualInput.ShowRight(this.GetCurrentModel().n().a());
        }
    }
}

namespace App.Options
{
    using Resources2 = E.Resources2;
    /// <summary>
    /// Event-args wrapper around one string fixed at construction; a null text is stored and
    /// returned as it is.
    /// </summary>
    internal class TextEventArgs : EventArgs
    {
        private readonly string text;

        public TextEventArgs(string text)
        {
            this.text = text;
        }

        public string GetText()
        {
            return this.text;
        }
    }
}
