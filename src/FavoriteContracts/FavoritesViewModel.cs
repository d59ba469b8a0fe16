/*
 * Keeps an observable list of favorites in step with a repository. It tracks the selected item,
 * whether that profile has been edited, and whether a new favorite is being named. Selection goes
 * through the SelectedItem dependency property, whose callback unselects and moves down the old
 * item, selects and moves down the new one, and raises FavoriteChanged; when IsProfileChanged is
 * set, it first reloads the old item from the repository. Clear enters saving mode, Show then adds
 * a favorite under TemporaryFavoriteItemName, and Flush drops the name. Refresh keeps one
 * last-values entry near the top, and Dispose selects it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using AppBootstrap;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Favorites.Domain.Abstractions;
using WELBETOR.RalreRio.Favorites.Ui;
using System.Reflection;

namespace FavoriteContracts
{
    /// <summary>
    /// Represent view model for control that contains favorites list for current model with data binding and operations over items
    /// </summary>
    /// <typeparam name="TModelPayload"></typeparam>
    public class FavoritesViewModel<TModelPayload> : DependencyObject, IFavoriteSession, IDisposable where TModelPayload : class, new()
    {
        /// <summary>
        /// Additions are made on both the repository and the list at the same position, and items
        /// are matched between the two by Id rather than by instance.
        /// </summary>
        private readonly IFavoriteCollection<TModelPayload> _repository;
        /// <summary>
        /// Same instance for the view model's lifetime and exposed through Items; ReloadItems
        /// clears and refills it rather than replacing it, so bound controls keep observing it.
        /// </summary>
        private readonly ObservableCollection<FavoriteItemViewModel> _itemsObservableCollection;
        /// <summary>
        /// Guards FindItemByName against nested calls; it is set only inside that method's try
        /// block and reset in its finally block.
        /// </summary>
        private bool _isFinding;
        /// <summary>
        /// Mirror of TemporaryFavoriteItemName kept by its change callback; Show reads it when it
        /// creates a new favorite.
        /// </summary>
        private string _temporaryName;
        /// <summary>
        /// IsSavingMode and IsProfileChanged are registered without metadata, so both start false,
        /// the default for bool, and only this class changes them through private setters.
        /// </summary>
        public static readonly DependencyProperty IsSavingModeProperty = DependencyProperty.Register("IsSavingMode", typeof(bool), typeof(FavoritesViewModel<TModelPayload>));
        public static readonly DependencyProperty IsProfileChangedProperty = DependencyProperty.Register("IsProfileChanged", typeof(bool), typeof(FavoritesViewModel<TModelPayload>));
        /// <summary>
        /// WPF calls SelectedItemPropertyChanged only when the new value differs from the old one,
        /// so assigning the view model that is already selected runs none of its logic.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(FavoriteItemViewModel), typeof(FavoritesViewModel<TModelPayload>), new FrameworkPropertyMetadata(SelectedItemPropertyChanged));
        public static readonly DependencyProperty TemporaryFavoriteItemNameProperty = DependencyProperty.Register("TemporaryFavoriteItemName", typeof(string), typeof(FavoritesViewModel<TModelPayload>), new FrameworkPropertyMetadata(TemporaryFavoriteItemNamePropertyChanged));


        /// <summary>
        /// Instantiate new instance of favorites view model
        /// </summary>
        /// <param name="repository">Favorites repository for fetch corresponded favorites list</param>
        public FavoritesViewModel(IFavoriteCollection<TModelPayload> repository)
        {
            _repository = repository;
            _itemsObservableCollection = new ObservableCollection<FavoriteItemViewModel>();

            // This first selection runs the change callback inside the constructor, so the
            // FavoriteChanged it raises reaches no subscriber.
            ReloadItems();
        }

        [Obfuscation(Exclude = true)]
        public bool IsSavingMode
        {
            get
            {
                return (bool)GetValue(IsSavingModeProperty);
            }
            private set
            {
                SetValue(IsSavingModeProperty, value);
            }
        }

        [Obfuscation(Exclude = true)]
        public bool IsProfileChanged
        {
            get
            {
                return (bool)GetValue(IsProfileChangedProperty);
            }
            private set
            {
                SetValue(IsProfileChangedProperty, value);
            }
        }

        [Obfuscation(Exclude = true)]
        public FavoriteItemViewModel SelectedItem
        {
            get
            {
                return GetValue(SelectedItemProperty) as FavoriteItemViewModel;
            }
            private set
            {
                SetValue(SelectedItemProperty, value);
            }
        }

        /// <summary>
        /// Example: with IsProfileChanged set and selection moving from A to B, A is reloaded from
        /// the repository and the flag is cleared; then A is unselected and moved down, and B is
        /// selected, moved down and reported through FavoriteChanged.
        /// </summary>
        private static void SelectedItemPropertyChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            //if old value and favorite profile is changed
            FavoritesViewModel<TModelPayload> viewModel = d as FavoritesViewModel<TModelPayload>;
            if (viewModel != null)
            {
                FavoriteItemViewModel oldValue = e.OldValue as FavoriteItemViewModel;
                if (oldValue != null)
                {
                    if (viewModel.IsProfileChanged)
                    {
                        var favorite = oldValue.GetFavoriteItem() as FavoriteItem<TModelPayload>;
                        if (favorite != null)
                        {
                            // If the reload finds no match, or a lookup is already running, the
                            // callback stops here. The property already holds the new value, but
                            // the old item stays selected, the flag stays set and no event is
                            // raised.
                            if (viewModel.FindItemByName(favorite) == null)
                            {
                                return;
                            }

                            viewModel.IsProfileChanged = false;
                        }
                    }

                    //unselect old favorite
                    oldValue.UnselectItem();
                    viewModel._repository.MoveDown(oldValue.GetFavoriteItem() as FavoriteItem<TModelPayload>);
                }

                //select new favorite
                FavoriteItemViewModel newValue = e.NewValue as FavoriteItemViewModel;
                if (newValue != null)
                {
                    newValue?.SelectItem();

                    viewModel._repository.MoveDown(newValue?.GetFavoriteItem() as FavoriteItem<TModelPayload>);
                    var favoriteItemPayload = newValue?.GetFavoriteItem() as FavoriteItem<TModelPayload>;
                    if (favoriteItemPayload != null)
                    {
                        // Raised only when the new view model wraps a FavoriteItem of this payload
                        // type; clearing the selection to null raises nothing.
                        viewModel.FavoriteChanged?.Invoke(viewModel, new FavoriteItemEventArgs<TModelPayload>(favoriteItemPayload));
                    }                    
                }
            }
        }

        [Obfuscation(Exclude = true)]
        public string TemporaryFavoriteItemName
        {
            get
            {
                return GetValue(TemporaryFavoriteItemNameProperty) as string;
            }
            set
            {
                SetValue(TemporaryFavoriteItemNameProperty, value);
            }
        }

        /// <summary>
        /// Reload current favorite item from repository
        /// </summary>
        public void Commit()
        {
            // FindItemByName updates the matching view model in place and returns that same
            // instance. Assigning it back to SelectedItem then runs no callback, so the flag is
            // cleared and FavoriteChanged is raised here directly. If no match is found, the
            // selection becomes null and the event carries a null item.
            FavoriteItem<TModelPayload> favoriteItem = SelectedItem?.GetFavoriteItem() as FavoriteItem<TModelPayload>;
            if (favoriteItem != null)
            {
                var item = FindItemByName(favoriteItem);
                SelectedItem = item;
                IsProfileChanged = false;
                FavoriteChanged?.Invoke(this, new FavoriteItemEventArgs<TModelPayload>(item?.GetFavoriteItem() as FavoriteItem<TModelPayload>));
            }
        }

        public void SetName(string name)
        {
            // Writes through the dependency property so that its callback also updates
            // _temporaryName.
            TemporaryFavoriteItemName = name;
        }

        /// <summary>
        /// Update interface based on item update
        /// </summary>
        /// <param name="sender">IFavoriteItem sender object</param>
        public void Add(IFavoriteItem sender)
        {
            // Only marks the current profile as edited; sender is not read. Show clears the flag,
            // and the next selection change reloads the edited item from the repository.
            IsProfileChanged = true;
        }

        /// <summary>
        /// Add item to collection
        /// </summary>
        /// <param name="item"></param>
        private void AddItem(FavoriteItem<TModelPayload> item)
        {
            // Used by ReloadItems as the ForEach action, one new view model per repository item.
            _itemsObservableCollection.Add(new FavoriteItemViewModel(item));
        }

        /// <summary>
        /// Instantiate filling item cell view
        /// </summary>
        public void Clear()
        {
            // While IsSavingMode is true, Show creates a new favorite instead of moving the given
            // one down.
            TemporaryFavoriteItemName = string.Empty;
            IsSavingMode = true;
        }

        /// <summary>
        /// Reset temporary name and leave saving mode
        /// </summary>
        public void Flush()
        {
            IsSavingMode = false;
            TemporaryFavoriteItemName = string.Empty;
        }

        /// <summary>
        ///  Save item if saving mode is <b>True</b> lambda update current item otherwise
        /// </summary>
        /// <param name="favoriteItemViewModel">Suggests that we need update item view model after save</param>
        public void Show(FavoriteItemViewModel favoriteItemViewModel)
        {
            // A null argument means the current selection; this is what the favorites control's
            // save button passes.
            if (favoriteItemViewModel == null)
            {
                favoriteItemViewModel = SelectedItem;
            }
            var favoriteItem = favoriteItemViewModel.GetFavoriteItem() as FavoriteItem<TModelPayload>;
            if (IsSavingMode)
            {
                // The new favorite takes the typed name and the payload object of the given item.
                // The repository's Add returns the stored item, and that is what gets wrapped and
                // appended.
                var item = new FavoriteItem<TModelPayload>(_temporaryName, favoriteItem?.Payload);
                var favoriteItemViewModelItem = new FavoriteItemViewModel(_repository.Add(item));
                _itemsObservableCollection.Add(favoriteItemViewModelItem);

                // IsProfileChanged is still set here, so the selection callback reloads the
                // previously selected item from the repository before switching; clearing the flag
                // earlier would skip that reload.
                SelectedItem = favoriteItemViewModelItem;
                IsSavingMode = false;                
            }
            else
            {
                _repository.MoveDown(favoriteItem);
            }
            // Cleared on both branches, so after saving or updating, the selection counts as
            // unedited.
            IsProfileChanged = false;
        }

        /// <summary>
        /// Remove favorite item from selected and save than set is default
        /// </summary>
        /// <param name="favoriteItemViewModel">View model that contains favorite item view model to remove</param>
        public void Remove(FavoriteItemViewModel favoriteItemViewModel)
        {
            // Items are compared by Id, so any view model wrapping the same favorite matches. When
            // it is the selected one, selection first moves to the first IsStandard item; First
            // throws InvalidOperationException if the list has none.
            if (SelectedItem?.GetFavoriteItem()?.Id == favoriteItemViewModel?.GetFavoriteItem()?.Id)
            {
                SelectedItem = _itemsObservableCollection.First(i => i.IsStandard);
            }

            var itemToRemove = _itemsObservableCollection.FirstOrDefault((fivm) => fivm.GetFavoriteItem().Id == favoriteItemViewModel?.GetFavoriteItem()?.Id);
            if (itemToRemove != null)
            {
                // The repository gets MoveUp before the view model leaves the list; neither side
                // changes if no list item has that Id.
                _repository.MoveUp(itemToRemove.GetFavoriteItem() as FavoriteItem<TModelPayload>);
                _itemsObservableCollection.Remove(itemToRemove);
            }
        }

        /// <summary>
        /// Items that contains in inner repository,  and represent current model
        /// </summary>
        [Obfuscation(Exclude = true)]
        public ObservableCollection<FavoriteItemViewModel> Items
        {
            get
            {
                return _itemsObservableCollection;
            }
        }

        /// <summary>
        /// Raised with the newly selected favorite on selection changes and by Commit; the sender
        /// is this view model.
        /// </summary>
        public event EventHandler<FavoriteItemEventArgs<TModelPayload>> FavoriteChanged;

        /// <summary>
        /// Select last values favorite item if it exists
        /// </summary>
        public void Dispose()
        {
            // Releases nothing: it switches the selection to the last-values item, if one exists,
            // which runs the selection callback and can raise FavoriteChanged.
            var standardItem = _itemsObservableCollection.FirstOrDefault(i => i.IsLastValues);
            if (standardItem != null)
            {
                SelectedItem = standardItem;
            }
        }

        /// <summary>
        /// Reload item from repository and update corresponding view model if exists
        /// </summary>
        /// <param name="oldItem">Item that presents old value</param>
        /// <returns>Reloaded favorite view model</returns>
        private FavoriteItemViewModel FindItemByName(FavoriteItem<TModelPayload> oldItem)
        {
            // A nested call made while a lookup is running returns null at once.
            if (_isFinding)
            {
                return default(FavoriteItemViewModel);
            }

            try
            {
                _isFinding = true;

                // Duplicate yields the repository's current version of the item. The matching view
                // model is found by Id and updated with CopyFrom, so the instance already in the
                // list, and any reference to it such as SelectedItem, stays the same and is
                // returned.
                var newItem = _repository.Duplicate(oldItem);
                var item = _itemsObservableCollection.FirstOrDefault(i => i.GetFavoriteItem().Id == newItem.Id);
                if (item != null)
                {
                    var index = _itemsObservableCollection.IndexOf(item);
                    var newItemViewModel = new FavoriteItemViewModel(newItem);
                    _itemsObservableCollection[index].CopyFrom(newItemViewModel);
                    return _itemsObservableCollection[index];
                }

                return null;
            }
            finally
            {
                // Reset in finally so that an exception from the repository does not leave later
                // lookups returning null.
                _isFinding = false;
            }
        }

        private static void TemporaryFavoriteItemNamePropertyChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            FavoritesViewModel<TModelPayload> viewModel = d as FavoritesViewModel<TModelPayload>;
            if (viewModel != null)
            {
                // Any value that is not a string, including null, is stored as null.
                viewModel._temporaryName = e.NewValue as string;
            }
        }

        /// <summary>
        /// Save current item payload as last values item and select it
        /// </summary>
        public void Refresh()
        {
            // Example: with the list [X, A, B] and A selected, the first call creates a
            // last-values item holding A's payload under a localized name and inserts it at index
            // 1, giving [X, LastValues, A, B]. Later calls update that item's payload and move it
            // down instead.
            var favoriteItem = SelectedItem?.GetFavoriteItem() as FavoriteItem<TModelPayload>;
            if (favoriteItem != null)
            {
                // SingleOrDefault throws if more than one item is flagged IsLastValues.
                var standardItem = _itemsObservableCollection.SingleOrDefault(i => i.IsLastValues)?.GetFavoriteItem() as FavoriteItem<TModelPayload>;
                if (standardItem == null)
                {
                    standardItem = new FavoriteItem<TModelPayload>(LocalizedStrings.LocalizedStringJ, favoriteItem.Payload) { 
                        IsLastValues = true
                    };
                    FavoriteItem<TModelPayload> item = null;
                    int lastValuesIndex = 1;
                    // With zero or one item, the new entry is appended, which for one item also
                    // lands at index 1. Otherwise it is inserted at index 1 in both the repository
                    // and the list, so their positions stay aligned.
                    if (_itemsObservableCollection.Count <= lastValuesIndex)
                    {
                        item = _repository.Add(standardItem);
                        _itemsObservableCollection.Add(new FavoriteItemViewModel(item));
                    }
                    else
                    {
                        item = _repository.Insert(lastValuesIndex, standardItem);
                        _itemsObservableCollection.Insert(lastValuesIndex, new FavoriteItemViewModel(item));
                    }
                }
                else
                {
                    standardItem.Update(favoriteItem.Payload);
                    _repository.MoveDown(standardItem);
                }

                // Looked up by Id because in the new-item case the list holds a fresh view model.
                // SelectItem is called directly because the assignment below runs no callback when
                // this view model is already selected.
                FavoriteItemViewModel standartViewModel = _itemsObservableCollection.First(i => i.GetFavoriteItem().Id.Equals(standardItem.Id));
                standartViewModel.SelectItem();
                SelectedItem = standartViewModel;
            }
        }

        /// <summary>
        /// Fill collection items from repository
        /// </summary>
        private void ReloadItems()
        {
            // Called only from the constructor; First below throws InvalidOperationException if no
            // loaded item is IsSelected.
            _itemsObservableCollection.Clear();
            _repository.GetAll().ToList().ForEach(AddItem);
            
            SelectedItem = _itemsObservableCollection.First(i => i.IsSelected);
        }
    }
}
