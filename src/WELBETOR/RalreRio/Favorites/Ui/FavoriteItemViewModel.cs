/*
 * Wraps one favorite item as a WPF DependencyObject so its name and flags can be bound in the UI.
 * The dependency properties are snapshots taken from the item at construction and by CopyFrom.
 * After that they change only through SelectItem, UnselectItem and Rename2, each of which updates
 * the wrapped item first and then the matching property. Getters read the properties, not the
 * item, so changes made to the item elsewhere are not seen until CopyFrom runs.
 */
using App.Text;
using WELBETOR.RalreRio.Favorites.Domain.Abstractions;
using System.Reflection;
using System.Windows;

namespace WELBETOR.RalreRio.Favorites.Ui
{
    public class FavoriteItemViewModel : DependencyObject
    {
        private IFavoriteItem _item;

        /// <summary>
        /// Property names come from the string pool, and WPF bindings refer to these registered
        /// names. No metadata is given, so until SetValues runs the string reads as null and the
        /// bools read as false.
        /// </summary>
        public static readonly DependencyProperty NameProperty = DependencyProperty.Register(StringPool.GetLazyString22(), typeof(string), typeof(FavoriteItemViewModel));
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(StringPool.GetLazyString23(), typeof(bool), typeof(FavoriteItemViewModel));
        public static readonly DependencyProperty IsStandardProperty = DependencyProperty.Register(StringPool.GetLazyString24(), typeof(bool), typeof(FavoriteItemViewModel));
        public static readonly DependencyProperty IsLastValuesProperty = DependencyProperty.Register(StringPool.GetLazyString25(), typeof(bool), typeof(FavoriteItemViewModel));
        public static readonly DependencyProperty CanBeSaveProperty = DependencyProperty.Register(StringPool.GetLazyString26(), typeof(bool), typeof(FavoriteItemViewModel));

        public FavoriteItemViewModel(IFavoriteItem aItem)
        {
            this._item = aItem;
            SetValues(aItem);
        }

        /// <summary>
        /// Returns the same reference as GetWrappedItem.
        /// </summary>
        internal IFavoriteItem GetFavoriteItem()
        {
            return this._item;
        }

        [Obfuscation(Exclude = true)]
        public string Name
        {
            get
            {
                var data = this.GetValue(NameProperty);
                return data as string;
            }
        }

        [Obfuscation(Exclude = true)]
        public bool IsSelected
        {
            get
            {
                var data = this.GetValue(IsSelectedProperty);
                // The type check makes an unset or non-bool value read as false instead of
                // throwing on the cast.
                return data is bool &&
                       (bool)data;
            }
        }

        [Obfuscation(Exclude = true)]
        public bool IsStandard
        {
            get
            {
                var data = this.GetValue(IsStandardProperty);
                return data is bool &&
                       (bool)data;
            }
        }

        [Obfuscation(Exclude = true)]
        public bool IsLastValues
        {
            get
            {
                var data = this.GetValue(IsLastValuesProperty);
                return data is bool &&
                       (bool)data;
            }
        }

        [Obfuscation(Exclude = true)]
        public bool CanBeSave
        {
            get
            {
                var data = this.GetValue(CanBeSaveProperty);
                return data is bool &&
                       (bool)data;
            }
        }

        public void SelectItem()
        {
            this._item.Select();
            this.SetValue(IsSelectedProperty, true);
        }

        public void UnselectItem()
        {
            this._item.Unselect();
            this.SetValue(IsSelectedProperty, false);
        }

        public IFavoriteItem GetWrappedItem()
        {
            return this._item;
        }

        public void Rename2(string newName)
        {
            this._item.Rename(newName);
            this.SetValue(NameProperty, newName);
        }

        public void CopyFrom(FavoriteItemViewModel aItem)
        {
            // Takes over the other view model's item by reference, so both wrappers now act on one
            // shared item.
            this._item = aItem._item;
            this.SetValues(aItem._item);
        }

        private void SetValues(IFavoriteItem item)
        {
            this.SetValue(NameProperty, item.Name);
            this.SetValue(IsSelectedProperty, item.IsSelected);
            this.SetValue(IsStandardProperty, item.IsStandard);
            this.SetValue(IsLastValuesProperty, item.IsLastValues);
            // Only user-made entries can be saved, which excludes both the standard default and
            // the last-values entry. This flag is refreshed only here, not by Rename2 or by
            // selection.
            this.SetValue(CanBeSaveProperty, !item.IsStandard && !item.IsLastValues);
        }
    }
}
