/*
 * Builds a framed row holding an icon and a combo for choosing one of two stair types, keyed 1 and
 * 2 in stairTypes, each with an icon, a combo text and a change description. A pick raises the
 * changed event with that description, passes the key to favorites.A, swaps the icon, saves
 * through the base class and publishes a ShowDefaultsMessage. Apply re-reads favorites.h() to
 * redraw the icon, the selection and the enabled state under the isUpdating guard, so
 * OnTypeChanged ignores those changes.
 */
using L;
using System;
using System.Linq;
using TFlex.Dialogs;
using WELBETOR.RalreRio.Presentation.Controls;
using Contracts = WELBETOR.RalreRio.Presentation.Controls.Contracts;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Media;
using App.Bindings;
using Resources;
using StringTable = StairsFavorites.Resources.StringTable;
using EventBus = A.EventBus;
using static ParameterDialogs.ComboBoxExtensions;

namespace StairsFavorites
{
    internal class StraightStairsFavoritePanel2 : App.Bindings.FavoriteControlBase
    {
        #region Fields

        private readonly WELBETOR.RalreRio.Presentation.Controls.Contracts.CustomComboBoxItemContract[] typeItems;
        /// <summary>
        /// Keyed by the integer carried as each combo item's Value; the tuple holds the icon, the
        /// combo text and the description sent with a change.
        /// </summary>
        private readonly IDictionary<int, (ImageSource, string, string)> stairTypes;

        /// <summary>
        /// Raised during Apply so OnTypeChanged returns while the selection is set from code.
        /// </summary>
        private bool isUpdating;
        private System.EventHandler<A.ChangeEventArgs> changed;

        private readonly BaseControl control;
        private readonly A.EventBus eventBus;
        private readonly L.FavoriteCollection favorites;
        private CustomComboBox typeComboBox;
        private Image typeImage;

        #endregion

        #region Functions

        private FrameControl CreateFrame() 
        {
            FrameControl frame = new FrameControl();

            frame.Orientation = GroupControlOrientation.Horizontal;
            frame.HorizontalAlignment = HorizontalAlignment.Left;
            frame.HeaderText = Labels.bD();
            frame.AutoAddLabelColon = true;

            GridControl gridControl = CreateGrid();

            frame.Children.Add(gridControl);

            return frame;
        }

        /// <summary>
        /// One row and two columns: the icon takes 15% of the width and the combo takes 85%.
        /// </summary>
        private GridControl CreateGrid()
        {
            GridControl result = new GridControl();

            result.SetDimensions(1, 2);

            result.WidthRatios[0] = 0.15;
            result.WidthRatios[1] = 0.85;

            NativeControl image = CreateImage();
            result.SetControl(0, 0, image);

            NativeControl combo = CreateComboBox();

            result.SetControl(0, 1, combo);

            return result;
        }

        /// <summary>
        /// Looks up the icon by favorites.h(); a value other than 1 or 2 throws
        /// KeyNotFoundException. Width stays between 16 and 32, with a 12-unit right margin.
        /// </summary>
        private NativeControl CreateImage()
        {
            typeImage = new Image()
            {
                Source = stairTypes[favorites.h()].Item1,
                Margin = new System.Windows.Thickness(0, 0, 12, 0),
                MaxWidth = 32,
                MinWidth = 16,
            };

            var resultControl = new NativeControl()
            {
                Window = new WPFWindow(typeImage),
                HorizontalAlignment = TFlex.Dialogs.HorizontalAlignment.Right,
            };

            return resultControl;
        }

        private NativeControl CreateComboBox()
        {
            typeComboBox = new CustomComboBox();

            // FirstOrDefault yields null when no item's key equals favorites.h(), and that null is
            // passed on as the selected item.
            var selectedItem = FindSelectedItem();

            var width = new System.Windows.GridLength(45);

            typeComboBox.A().A(
                Labels.bd(),
                typeItems,
                selectedItem,
                width);

            typeComboBox.A().A(OnTypeChanged);

            // This only disables the combo; Apply is where it can be enabled again.
            if (favorites.M().B())
            {
                typeComboBox.IsEnabled = false;
            }

            var result = new NativeControl()
            {
                Window = new WPFWindow(typeComboBox),
            };

            return result;
        }

        /// <summary>
        /// Ignored during Apply, or when the chained A() calls yield no Value. Handlers on changed
        /// run before favorites.A gets the new key. Picking key 2 sends the second type's
        /// description, passes 2 to favorites.A and shows that type's icon.
        /// </summary>
        private void OnTypeChanged(object sender, EventArgs e)
        {
            if (isUpdating)
                return;

            if (typeComboBox?.A()?.A()?.Value == null)
                return;

            var index = (int)typeComboBox.A().A().Value;
            A.ChangeInfo stepTypeChangingEventArgs = new A.ChangeInfo(stairTypes[index].Item3, Array.Empty<A.ChangeItem>());
            changed?.Invoke(this, new A.ChangeEventArgs(stepTypeChangingEventArgs));
            favorites.A(index);
            typeImage.Source = stairTypes[index].Item1;

            base.SaveToFavorite(favorites);
            eventBus.A(this, new k.ShowDefaultsMessage());
        }

        private Contracts.CustomComboBoxItemContract FindSelectedItem()
        {
            return typeItems.FirstOrDefault(IsCurrentType);
        }

        /// <summary>
        /// Falls back to 0 when no item matches, so an unknown value selects the first item rather
        /// than -1.
        /// </summary>
        private int FindSelectedIndex()
        {
            var list = typeItems.ToList();
            int result = list.FindIndex(IsCurrentType);
            if (result < 0)
                result = 0;

            return result;
        }

        private bool IsCurrentType(Contracts.CustomComboBoxItemContract item)
        {
            return (int)item.Value == favorites.h();
        }

        #endregion

        #region Constructors

        /// <summary>
        /// stairTypes, typeItems and favorites must be set before CreateFrame, because building the
        /// image and the combo reads them. The frame is built once and returned by every
        /// CreateControl call.
        /// </summary>
        public StraightStairsFavoritePanel2(
            L.FavoriteCollection lssc,
            A.EventBus uic,
            d.FavoriteEditorContext<WELBETOR.RalreRio.Stairs.Favorites.StraightStairsFavoriteItemPayload> stairsSettingsFavoriteRepository)
            : base(stairsSettingsFavoriteRepository)
        {
            stairTypes = new Dictionary<int, (ImageSource, string, string)>()
            {
                { 1, (global::c.IconProvider.A(Labels.bB()), Labels.bb(), StringTable.Text265())},
                { 2, (global::c.IconProvider.A(Labels.bC()), Labels.bc(), StringTable.Text266())},
            };
            // Each item shows the tuple's text and carries the integer key as its Value, which
            // IsCurrentType and OnTypeChanged cast back to int.
            typeItems = stairTypes.Select(type => new Contracts.CustomComboBoxItemContract(type.Value.Item2, type.Key)).ToArray();

            favorites = lssc;
           
            eventBus = uic;

            control = CreateFrame();
        }

        #endregion

        #region IParametricPresenter implementation

        public override TFlex.Dialogs.BaseControl CreateControl()
        {
            return control;
        }

        public override void AddChangedHandler(EventHandler<A.ChangeEventArgs> handler)
        {
            changed = (EventHandler<A.ChangeEventArgs>)Delegate.Combine(changed, handler);
        }

        public override void RemoveChangedHandler(EventHandler<A.ChangeEventArgs> handler)
        {
            changed = (EventHandler<A.ChangeEventArgs>)Delegate.Remove(changed, handler);
        }

        /// <summary>
        /// The guard keeps the SelectedIndex change from running OnTypeChanged's save and publish.
        /// Unlike CreateComboBox, enabled state is set both ways here.
        /// </summary>
        public override void Apply()
        {
            isUpdating = true;
            typeImage.Source = stairTypes[favorites.h()].Item1;
            typeComboBox.A().SelectedIndex = FindSelectedIndex();

            if(favorites.M().B())
            {
                typeComboBox.IsEnabled = false;
            }
            else
            {
                typeComboBox.IsEnabled = true;
            }
            isUpdating = false;
        }

        #endregion
    }
}
