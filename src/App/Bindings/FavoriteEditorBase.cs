/*
 * Holds the shared pieces of the favorite editing dialogs: a form-row base for editors bound to a
 * favorite editor context, event-argument types for item state and commands, a selection record,
 * and SelectControl helpers that fill a drop-down from choice items and pick an entry by its text.
 * Editors derive from FavoriteEditorBase, build their cells, and call SaveToFavorite to push an
 * edited collection into the current favorite item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using A;
using L;
using a;
using d;
using k;
using Resources;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Favorites.Domain.Abstractions;
using WELBETOR.RalreRio.Stairs.Favorites;
using TFlex.Dialogs;
using StringTable = StairsFavorites.Resources.StringTable;

namespace App.Bindings
{
    /// <summary>
    /// Carries whether an item is enabled and its position. Both values are fixed at construction.
    /// </summary>
    internal class ItemStateEventArgs
        : EventArgs
    {
        #region Fields

        private readonly bool _enabled;
        private readonly int  _index;

        #endregion

        public bool Enabled() => _enabled;

        public int Index() => _index;

        public ItemStateEventArgs(bool enabled, int index)
        {
            _enabled = enabled;
            _index   = index;
        }
    }

    /// <summary>
    /// Records either a set state with no index or an unset state holding a non-negative index. A
    /// new instance starts set, with Value() at NoIndex.
    /// </summary>
    internal class SelectionState
    {
        public const int NoIndex = -1;

        #region Fields

        private bool _isSet = true;
        private int  _value = NoIndex;

        #endregion

        public bool IsSet() => _isSet;

        public int Value() => _value;

        /// <summary>
        /// Throws for an unset state with a negative index. When isSet is true, the given value is
        /// discarded and NoIndex is stored, so Set(true, 5) leaves Value() at -1, while Set(false,
        /// 3) stores 3.
        /// </summary>
        public void Set(bool isSet, int value)
        {
            if (!isSet && value < 0)
            {
                throw new ArgumentOutOfRangeException(StringTable.Text220());
            }

            _isSet = isSet;

            if (isSet)
            {
                _value = NoIndex;
                return;
            }

            _value = value;
        }
    }

    public abstract class FavoriteEditorBase
        : FormRow, PanelBase, IControlPanel
    {
        #region Fields

        protected readonly FavoriteEditorContext<StraightStairsFavoriteItemPayload> favoriteSource;

        #endregion

        #region Abstract members

        public abstract BaseControl CreateControl();

        public abstract void AddChangedHandler(EventHandler<ChangeEventArgs> handler);

        public abstract void RemoveChangedHandler(EventHandler<ChangeEventArgs> handler);

        public abstract void Apply();

        /// <summary>The row's control, as a dialog control (PanelBase/IControlPanel): the one it creates.</summary>
        public BaseControl GetControl() => CreateControl();

        #endregion

        /// <summary>
        /// Starts the row with an empty item list.
        /// </summary>
        protected FavoriteEditorBase(FavoriteEditorContext<StraightStairsFavoriteItemPayload> source)
            : base(Array.Empty<IControlItem>())
        {
            favoriteSource = source;
        }

        /// <summary>
        /// Does the same save as the panel base: nothing is written unless a straight-stairs
        /// favorite item is found, and the payload is updated before the item goes back to the
        /// context.
        /// </summary>
        protected void SaveToFavorite(FavoriteCollection collection)
        {
            var favoriteItem
            = favoriteSource.b()?.b() as FavoriteItem<StraightStairsFavoriteItemPayload>;

            if(favoriteItem != null)
            {
                favoriteItem.Payload.A(collection);
                favoriteSource?.A((IFavoriteItem)favoriteItem);
            }
        }
    }

    public static class SelectControlExtensions
    {
        /// <summary>
        /// Replaces all items with every choice that has a non-empty name, followed by a trailing
        /// none entry. The count used for selection includes unnamed choices even though they are
        /// skipped. With two or more choices the none entry is selected; otherwise index 0 is
        /// selected, so a single named choice is preselected and an empty list selects the none
        /// entry.
        /// </summary>
        public static void FillItems(this SelectControl sc, IEnumerable<ChoiceItem> availableItems)
        {
            sc.Items.Clear();

            // Materializes the sequence once so the filter and the Length check read the same
            // items.
            var availableMetalls = availableItems as ChoiceItem[] ?? availableItems.ToArray();

            foreach(var availableMetal in availableMetalls.Where(availableMetall => !string.IsNullOrEmpty(availableMetall.Name)))
            {
                sc.Items.Add(Cast(availableMetal));
            }

            var manual = Cast(new ChoiceItem { Name = NoneOptionLabels.B() });
            sc.Items.Add(manual);

            sc.SelectedIndex = availableMetalls.Length > 1 ? sc.Items.IndexOf(manual) : 0;
        }

        /// <summary>
        /// Compares item text with Equals, so the match is exact and case-sensitive, and the first
        /// match wins. With no match, index 0 is selected.
        /// </summary>
        public static void SelectByText(this SelectControl sc, string name)
        {
            var index = 0;
            for (var i = 0; i < sc.Items.Count; i++)
            {
                if (sc.Items[i].Text.Equals(name))
                {
                    index = i;
                    break;
                }
            }
            sc.SelectedIndex = index;
        }

        /// <summary>
        /// Keeps the source choice in Tag so a selected item leads back to it.
        /// </summary>
        private static SelectControlItem Cast(ChoiceItem availableMetal) => new SelectControlItem
        { Text = availableMetal.Name, Tag = availableMetal };
    }

    internal class PayloadEventArgs
        : EventArgs
    {
        #region Fields

        private readonly CommandKind _payload;

        #endregion

        public CommandKind Payload() => _payload;

        public PayloadEventArgs(CommandKind payload)
        {
            _payload = payload;
        }
    }
}
