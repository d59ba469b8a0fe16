/*
 * Builds the framed editor for one stair platform: a read-only height row, length, width and depth
 * inputs, a name field and a hosted direction picker. SetPlatform and Apply copy model values into
 * the controls while isUpdating is set, so the change handlers ignore those updates. A user edit
 * goes the other way: it writes the input into the platform parameter, then updates and saves the
 * owning favorite, then raises platformChanged and panelChanged. Which rows are visible depends on
 * the platform kind. The shared ParameterBuilder is refreshed after a platform swap or a committed
 * input.
 */
using System;

using A;
using a;
using App.Bindings;
using c;
using d;

using WELBETOR.RalreRio.Plugins.Stairs.Controls.Tabs.Platforms;
using WELBETOR.RalreRio.Stairs.Favorites;

using L;
using m;

using Resources;

using TFlex.Dialogs;
using TFlex.Model;
using StringTable = StairsFavorites.Resources.StringTable;
using FavoriteEntry = global::Stairs.Favorites.StaircaseFavoriteState;
using ListEntry = global::Stairs.Favorites.StairPlatformSettings;
using Formatter = a.Formatter;
using ItemKind = App.Utilities.ProfileShape;

namespace StairsFavorites
{
    /// <summary>
    /// Панель параметров площадки лестницы.
    /// </summary>
    internal class StairsParametersPanel : FavoriteControlBase
    {
        private const string LengthParameterName = "L";

        private const string WidthParameterName = "W";

        private const string DepthParameterName = "D";

        private event EventHandler<ChangeEventArgs> changed;

        private event EventHandler panelChanged;

        private event EventHandler<DetailChangedEventArgs> detailChanged;

        private event EventHandler<SelectAllEventArgs> platformChanged;

        /// <summary>
        /// Set while the panel writes model values into its own controls. Every input handler
        /// returns early while it is true, so these programmatic updates are neither saved back nor
        /// announced again.
        /// </summary>
        private bool isUpdating;

        /// <summary>
        /// The platform being edited. SetPlatform replaces it, and every value handler reads this
        /// field, so edits always go to the latest platform rather than the one passed to the
        /// constructor.
        /// </summary>
        private ListEntry platform;

        /// <summary>
        /// Supplies the height parameter and, through Owner, the object that is updated and saved
        /// after each user edit.
        /// </summary>
        private readonly FavoriteEntry entry;

        private readonly string header;

        /// <summary>
        /// Shared builder that is told which numeric input is active and is refreshed after a
        /// platform swap or a committed input.
        /// </summary>
        private readonly ParameterBuilder parameterBuilder;

        private readonly FormattedTextControl<ListEntry> nameControl;

        private NumericParameterControl lengthControl;

        private NumericParameterControl widthControl;

        private NumericParameterControl depthControl;

        private NumericParameterControl heightControl;

        private PlatformDirectionControl directionControl;

        /// <summary>
        /// Native host wrapping the WPF direction picker; SetPlatform toggles the host's visibility
        /// by platform kind.
        /// </summary>
        private NativeControl directionHost;

        /// <summary>
        /// Kept so SetPlatform can show or hide the width and depth rows. Both fields are assigned
        /// as side effects of CreateWidthRow and CreateDepthRow.
        /// </summary>
        private IFormRow widthRow;

        private IFormRow depthRow;

        private readonly FrameControl control;

        /// <summary>
        /// platform must be non-null here because CreateFrame reads its Direction and each row
        /// reads its parameters. nameControl is created before CreateFrame because the frame adds
        /// its Control. The builder is refreshed before any numeric control exists.
        /// </summary>
        public StairsParametersPanel(ServiceLocator serviceLocator, ListEntry platform, FavoriteEntry entry,
            string header, ParameterBuilder parameterBuilder,
            FavoriteEditorContext<StraightStairsFavoriteItemPayload> context)
            : base(context)
        {
            this.platform = platform;
            this.entry = entry;
            this.header = header;
            this.parameterBuilder = parameterBuilder;
            nameControl = new FormattedTextControl<ListEntry>(this.platform, serviceLocator, item => item.Name);
            nameControl.AddChanged(OnDetailChanged);
            this.parameterBuilder.Refresh();
            control = CreateFrame();
        }

        public override BaseControl CreateControl()
        {
            return control;
        }

        public override void AddChangedHandler(EventHandler<ChangeEventArgs> handler)
        {
            changed += handler;
        }

        public override void RemoveChangedHandler(EventHandler<ChangeEventArgs> handler)
        {
            changed -= handler;
        }

        /// <summary>
        /// Subscribes to panelChanged. RaiseChanged fires it after each user edit, each platform
        /// swap, Apply, and each input activation or commit.
        /// </summary>
        public void AddChangedHandler(EventHandler handler)
        {
            panelChanged += handler;
        }

        public void RemoveChangedHandler(EventHandler handler)
        {
            panelChanged -= handler;
        }

        // The same subscriptions under the name the placement control uses.
        public void AddChangedHandler(EventHandler<DetailChangedEventArgs> handler) => AddDetailChangedHandler(handler);

        /// <summary>
        /// The overloads differ only by delegate type, so the compiler chooses detail or select-all
        /// subscription from the handler's event-args type.
        /// </summary>
        public void AddChangedHandler(EventHandler<SelectAllEventArgs> handler) => AddSelectAllHandler(handler);

        public void AddDetailChangedHandler(EventHandler<DetailChangedEventArgs> handler)
        {
            detailChanged += handler;
        }

        public void RemoveDetailChangedHandler(EventHandler<DetailChangedEventArgs> handler)
        {
            detailChanged -= handler;
        }

        /// <summary>
        /// platformChanged passes the current platform in SelectAllEventArgs. It is raised after
        /// each user edit of length, width, depth or direction.
        /// </summary>
        public void AddSelectAllHandler(EventHandler<SelectAllEventArgs> handler)
        {
            platformChanged += handler;
        }

        public void RemoveSelectAllHandler(EventHandler<SelectAllEventArgs> handler)
        {
            platformChanged -= handler;
        }

        /// <summary>
        /// Reloads every control from the current entry and platform with handlers suppressed. The
        /// flag is cleared before RaiseChanged, so listeners receive a single panelChanged for the
        /// whole reload.
        /// </summary>
        public override void Apply()
        {
            isUpdating = true;
            heightControl?.SetParameter(entry.HeightParameter);
            lengthControl?.SetParameter(platform.LengthParameter);
            widthControl?.SetParameter(platform.WidthParameter);
            depthControl?.SetParameter(platform.DepthParameter);
            directionControl?.Refresh();
            nameControl?.UpdateText();
            isUpdating = false;
            RaiseChanged();
        }

        public void OnParameterChanged(Parameter parameter)
        {
        }

        /// <summary>
        /// Swaps the edited platform and rebinds every control to it. value must be non-null
        /// because its parameters are read directly. The finally block clears isUpdating even if a
        /// control throws. The builder refresh and panelChanged run only after the flag is cleared.
        /// </summary>
        public void SetPlatform(ListEntry value)
        {
            isUpdating = true;
            try
            {
                platform = value;
                lengthControl.SetParameter(value.LengthParameter);
                widthControl.SetParameter(value.WidthParameter);
                depthControl.SetParameter(value.DepthParameter);
                heightControl.SetParameter(entry.HeightParameter);
                directionControl.SetDirection(value.Direction);
                nameControl.SetValue(value);

                // Straight hides the width row and the direction picker; Corner and UTurn show
                // both. Depth appears only for UTurn. For example, Corner shows length and width
                // with direction, and UTurn adds depth.
                if (value.Kind != ItemKind.Straight)
                {
                    widthRow.Show();
                    directionHost.IsVisible = true;
                }
                else
                {
                    widthRow.Hide();
                    directionHost.IsVisible = false;
                }

                if (value.Kind == ItemKind.UTurn)
                    depthRow.Show();
                else
                    depthRow.Hide();
            }
            finally
            {
                isUpdating = false;
            }

            parameterBuilder.Refresh();
            RaiseChanged();
        }

        public bool IsPanelVisible()
        {
            return control.IsVisible;
        }

        public void SetPanelVisible(bool visible)
        {
            control.IsVisible = visible;
        }

        /// <summary>
        /// The table rows come first, then the name field, then the direction host, and they stack
        /// in that order in the vertical frame. The picker starts from platform.Direction and
        /// reports user changes to OnDirectionChanged.
        /// </summary>
        private FrameControl CreateFrame()
        {
            var frame = new FrameControl();
            frame.Orientation = GroupControlOrientation.Vertical;
            frame.HorizontalAlignment = HorizontalAlignment.Left;
            frame.HeaderText = header;
            frame.AutoAddLabelColon = true;

            var table = CreateTable();
            frame.Children.Add(table.Control);
            frame.Children.Add(nameControl.Control);

            directionControl = new PlatformDirectionControl(platform.Direction);
            directionControl.AddDirectionChangedHandler(OnDirectionChanged);
            directionHost = new NativeControl { Window = new WPFWindow(directionControl) };
            frame.Children.Add(directionHost);
            return frame;
        }

        private ControlGroup CreateTable()
        {
            var table = new FormTable(new DefaultLayout(), LayoutConstants.LabelWidth, 4, LayoutConstants.Spacing);
            // Building these rows assigns all four numeric controls plus widthRow and depthRow, so
            // depthRow can only be hidden after this array exists.
            var rows = new[] { CreateHeightRow(), CreateLengthRow(), CreateWidthRow(), CreateDepthRow() };
            table.AddRows(rows);
            // Depth starts hidden whatever the platform kind. The width row and direction host
            // stay visible until SetPlatform applies the kind rules.
            depthRow.Hide();
            return table;
        }

        /// <summary>
        /// Height comes from the favorite entry, not the platform. The row is read-only and has no
        /// handlers, so its value changes only through Apply or SetPlatform.
        /// </summary>
        private IFormRow CreateHeightRow()
        {
            var nameLabel = new ControlLabel(StringTable.Text255());
            var descriptionLabel = new ControlLabel(Labels.Text165);
            heightControl = new NumericParameterControl(entry.HeightParameter, CommonUnits.Milimeter, string.Empty);
            var row = new FormRow(new IControlItem[] { nameLabel, descriptionLabel, heightControl });
            row.SetReadOnly();
            return row;
        }

        /// <summary>
        /// Each editable row wires the same three events. A value change is saved immediately,
        /// activation marks the input as current in the builder, and deactivation commits it.
        /// </summary>
        private IFormRow CreateLengthRow()
        {
            var nameLabel = new ControlLabel(StringTable.Text256);
            var descriptionLabel = new ControlLabel(Labels.Text73);
            lengthControl = new NumericParameterControl(platform.LengthParameter, CommonUnits.Milimeter, StringTable.Text256);
            lengthControl.AddValueChangedHandler(OnLengthChanged);
            lengthControl.AddActivatedHandler(OnInputActivated);
            lengthControl.AddDeactivatedHandler(OnInputCommitted);
            return new FormRow(new IControlItem[] { nameLabel, descriptionLabel, lengthControl });
        }

        private IFormRow CreateWidthRow()
        {
            var nameLabel = new ControlLabel(StringTable.Text257);
            var descriptionLabel = new ControlLabel(Labels.Text189);
            widthControl = new NumericParameterControl(platform.WidthParameter, CommonUnits.Milimeter, StringTable.Text257);
            widthControl.AddValueChangedHandler(OnWidthChanged);
            widthControl.AddActivatedHandler(OnInputActivated);
            widthControl.AddDeactivatedHandler(OnInputCommitted);
            widthRow = new FormRow(new IControlItem[] { nameLabel, descriptionLabel, widthControl });
            return widthRow;
        }

        private IFormRow CreateDepthRow()
        {
            var nameLabel = new ControlLabel(StringTable.Text258);
            var descriptionLabel = new ControlLabel(Labels.Text90);
            depthControl = new NumericParameterControl(platform.DepthParameter, CommonUnits.Milimeter, StringTable.Text258);
            depthControl.AddValueChangedHandler(OnDepthChanged);
            depthControl.AddActivatedHandler(OnInputActivated);
            depthControl.AddDeactivatedHandler(OnInputCommitted);
            depthRow = new FormRow(new IControlItem[] { nameLabel, descriptionLabel, depthControl });
            return depthRow;
        }

        /// <summary>
        /// Passes the length input to Formatter.ApplyValue for the platform's length parameter,
        /// skipping that step when the parameter is null. It then updates and saves the owner, and
        /// only after that raises both events. The width and depth handlers follow the same
        /// sequence.
        /// </summary>
        private void OnLengthChanged(object sender, ValueChangedEventArgs e)
        {
            if (isUpdating)
                return;

            var parameter = platform.LengthParameter;
            if (parameter != null)
                Formatter.ApplyValue(parameter, ((IParameterInput)lengthControl).Input() as NumericInputControl);

            entry.Owner.Update();
            SaveToFavorite(entry.Owner);
            platformChanged?.Invoke(this, new SelectAllEventArgs(platform));
            RaiseChanged();
        }

        /// <summary>
        /// Same sequence as OnLengthChanged, applied to the width parameter and input.
        /// </summary>
        private void OnWidthChanged(object sender, ValueChangedEventArgs e)
        {
            if (isUpdating)
                return;

            var parameter = platform.WidthParameter;
            if (parameter != null)
                Formatter.ApplyValue(parameter, ((IParameterInput)widthControl).Input() as NumericInputControl);

            entry.Owner.Update();
            SaveToFavorite(entry.Owner);
            platformChanged?.Invoke(this, new SelectAllEventArgs(platform));
            RaiseChanged();
        }

        private void OnDepthChanged(object sender, ValueChangedEventArgs e)
        {
            if (isUpdating)
                return;

            var parameter = platform.DepthParameter;
            if (parameter != null)
                Formatter.ApplyValue(parameter, ((IParameterInput)depthControl).Input() as NumericInputControl);

            entry.Owner.Update();
            SaveToFavorite(entry.Owner);
            platformChanged?.Invoke(this, new SelectAllEventArgs(platform));
            RaiseChanged();
        }

        /// <summary>
        /// The direction is stored through platform.SetDirection rather than a parameter input. The
        /// owner is then saved and both events are raised, as for the numeric fields.
        /// </summary>
        private void OnDirectionChanged(object sender, ItemName direction)
        {
            if (isUpdating)
                return;

            platform.SetDirection(direction);
            SaveToFavorite(entry.Owner);
            platformChanged?.Invoke(this, new SelectAllEventArgs(platform));
            RaiseChanged();
        }

        /// <summary>
        /// Runs when a numeric input is deactivated. The builder is refreshed and listeners are
        /// notified first, and then ApplyChanges is called on the input's numeric control. A sender
        /// that is not a NumericParameterControl, or that has no numeric control, stops after the
        /// notification.
        /// </summary>
        private void OnInputCommitted(object sender, EventArgs e)
        {
            if (isUpdating)
                return;

            parameterBuilder.Refresh();
            RaiseChanged();

            var input = (sender as NumericParameterControl)?.GetNumericControl();
            if (input == null)
                return;

            input.ApplyChanges();
        }

        /// <summary>
        /// Records the focused input in the builder; a sender that is not a NumericParameterControl
        /// is passed as null.
        /// </summary>
        private void OnInputActivated(object sender, EventArgs e)
        {
            if (isUpdating)
                return;

            parameterBuilder.SetCurrentControl(sender as NumericParameterControl);
            RaiseChanged();
        }

        /// <summary>
        /// Raises only panelChanged, with no payload, so listeners must read any state they need
        /// from the panel.
        /// </summary>
        private void RaiseChanged()
        {
            panelChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Re-raises the name control's detail change with this panel as sender and the original
        /// args unchanged.
        /// </summary>
        private void OnDetailChanged(object sender, DetailChangedEventArgs e)
        {
            detailChanged?.Invoke(this, e);
        }
    }
}
