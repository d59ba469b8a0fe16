/*
 * Shows one combo box for choosing the platform kind of a straight staircase and reports the
 * user's choice through platformSelected. SetPlatform and Apply move the selection to match the
 * current platform while isUpdating is set, so those programmatic changes are not reported. A user
 * pick produces PlatformSelectionArgs holding the unchanged platform and the newly chosen kind.
 * The panel never applies the kind itself.
 */
using System;
using System.Linq;

using A;
using App.Bindings;
using c;
using d;

using WELBETOR.RalreRio.Presentation.Controls;
using WELBETOR.RalreRio.Presentation.Controls.Contracts;
using WELBETOR.RalreRio.Stairs.Favorites;

using L;

using TFlex.Dialogs;
using ListEntry = global::Stairs.Favorites.StairPlatformSettings;
using ItemKind = App.Utilities.ProfileShape;
using static ParameterDialogs.ComboBoxExtensions;
using Converter = c.Converter;

namespace StairsFavorites
{
    /// <summary>
    /// Панель выбора типа площадки прямой лестницы.
    /// </summary>
    internal class StraightStairsPanel : FavoriteControlBase
    {
        /// <summary>
        /// Passed to GridLength as a fixed width for the combo box label column.
        /// </summary>
        private const double ComboBoxLabelWidth = 45d;

        private readonly BaseControl control;

        private ListEntry platform;

        private bool isUpdating;

        private CustomComboBox kindComboBox;

        /// <summary>
        /// Fixed order: Straight, Corner, UTurn. Combo indices equal array indices, and FindIndex
        /// relies on that.
        /// </summary>
        private readonly CustomComboBoxItemContract[] kindItems;

        private event EventHandler<ChangeEventArgs> changed;

        private event EventHandler<PlatformSelectionArgs> platformSelected;

        public StraightStairsPanel(FavoriteEditorContext<StraightStairsFavoriteItemPayload> context)
            : base(context)
        {
            kindItems = new[]
            {
                new CustomComboBoxItemContract(Converter.ToDisplayName(ItemKind.Straight), ItemKind.Straight),
                new CustomComboBoxItemContract(Converter.ToDisplayName(ItemKind.Corner), ItemKind.Corner),
                new CustomComboBoxItemContract(Converter.ToDisplayName(ItemKind.UTurn), ItemKind.UTurn)
            };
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

        /// <summary>The same subscription under the name the placement control uses.</summary>
        public void AddChangedHandler(EventHandler<PlatformSelectionArgs> handler) => AddPlatformSelectedHandler(handler);

        public void AddPlatformSelectedHandler(EventHandler<PlatformSelectionArgs> handler)
        {
            platformSelected += handler;
        }

        public void RemovePlatformSelectedHandler(EventHandler<PlatformSelectionArgs> handler)
        {
            platformSelected -= handler;
        }

        private FrameControl CreateFrame()
        {
            var frame = new FrameControl();
            frame.Orientation = GroupControlOrientation.Vertical;
            frame.HorizontalAlignment = HorizontalAlignment.Left;
            frame.HeaderText = Labels.Text99;
            frame.AutoAddLabelColon = true;

            var grid = new GridControl();
            grid.SetDimensions(1, 1);

            kindComboBox = new CustomComboBox();
            var labelWidth = new System.Windows.GridLength(ComboBoxLabelWidth);
            // Starts on the first item, Straight. The selection handler is attached after
            // Initialize, so this initial selection is never reported.
            kindComboBox.Model.Initialize(Labels.Text98, kindItems, kindItems.First(), labelWidth);
            kindComboBox.Model.AddSelectionChangedHandler(OnSelectionChanged);

            var host = new NativeControl { Window = new WPFWindow(kindComboBox) };
            grid.SetControl(0, 0, host);
            frame.Children.Add(grid);
            return frame;
        }

        /// <summary>
        /// A null value selects index 0 (Straight) but leaves platform null. Until a platform is
        /// set, user picks are not reported and Apply does nothing.
        /// </summary>
        public void SetPlatform(ListEntry value)
        {
            platform = value;
            isUpdating = true;
            if (value != null)
            {
                var index = FindIndex(value.Kind);
                kindComboBox.Model.SelectedIndex = index;
            }
            else
            {
                kindComboBox.Model.SelectedIndex = 0;
            }
            isUpdating = false;
        }

        /// <summary>
        /// Resynchronises the combo with platform.Kind; isUpdating stops this from being reported
        /// as a new selection.
        /// </summary>
        public override void Apply()
        {
            if (platform == null)
                return;

            isUpdating = true;
            var index = FindIndex(platform.Kind);
            kindComboBox.Model.SelectedIndex = index;
            isUpdating = false;
        }

        /// <summary>
        /// Ignored during programmatic updates, when nothing with a value is selected, or when
        /// there is no platform. Example: the platform's Kind is Corner and the user picks UTurn.
        /// Subscribers receive that platform, still Corner, with UTurn as the GetDirection value.
        /// </summary>
        private void OnSelectionChanged(object sender, EventArgs e)
        {
            if (isUpdating)
                return;

            if (kindComboBox?.Model?.SelectedItem?.Value == null)
                return;

            if (platform == null)
                return;

            var kind = (ItemKind)kindComboBox.Model.SelectedItem.Value;
            platformSelected?.Invoke(this, new PlatformSelectionArgs(platform, kind));
        }

        /// <summary>
        /// Maps a kind to its combo index. A kind not found in kindItems falls back to index 0,
        /// Straight, instead of returning -1.
        /// </summary>
        private int FindIndex(ItemKind kind)
        {
            var index = kindItems.ToList().FindIndex(item => (ItemKind)item.Value == kind);
            if (index < 0)
                index = 0;
            return index;
        }
    }
}
