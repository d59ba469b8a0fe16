using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using FavoriteContracts;

namespace WELBETOR.RalreRio.Favorites.Ui.FavoritesManagement
{
    /// <summary>
    /// The presets shown in the management dialog (the control's own list, observed) and the rename
    /// and delete commands; a rename is announced by Updated, a delete request by Deleted.
    /// </summary>
    internal class FavoritesManagementViewModel
    {
        private readonly RenameFavoriteCommand renameCommand = new RenameFavoriteCommand();

        public FavoritesManagementViewModel()
        {
            this.renameCommand.Renamed += (sender, e) => this.Updated?.Invoke(this, e);
            this.DeleteCommand = new RelayCommand(parameter => this.Deleted?.Invoke(this, new FavoriteItemViewModelSelectedEventArgs(parameter as FavoriteItemViewModel)), parameter => parameter is FavoriteItemViewModel item && item.CanBeSave);
        }

        public ObservableCollection<FavoriteItemViewModel> Items { get; private set; }

        public ICommand RenameCommand => this.renameCommand;

        public ICommand DeleteCommand { get; }

        public event EventHandler<FavoriteItemViewModelChangedEventArgs> Updated;

        public event EventHandler<FavoriteItemViewModelSelectedEventArgs> Deleted;

        public void AddObserver(ObservableCollection<FavoriteItemViewModel> items)
        {
            this.Items = items;
        }
    }
}
