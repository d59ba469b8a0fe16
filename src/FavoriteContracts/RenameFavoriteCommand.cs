/*
 * Opens a rename dialog for a favorite item view model, applies the entered name when the dialog
 * is confirmed, and raises Renamed with the changed item.
 */
using System;
using System.Windows.Input;
using WELBETOR.RalreRio.Favorites.Ui;
using WELBETOR.RalreRio.Favorites.Ui.FavoritesManagement;

namespace FavoriteContracts
{
	internal class RenameFavoriteCommand : ICommand
	{
		public Boolean CanExecute( Object parameter )
		{
			return parameter != null && parameter is FavoriteItemViewModel;
		}

		public void Execute( Object parameter )
		{
			FavoriteItemViewModel item = parameter as FavoriteItemViewModel;
			if( item != null )
			{
				RenameFavoriteItemWindow window = new RenameFavoriteItemWindow( item.Name );
				Boolean? flag = window.ShowDialog();
				// ShowDialog gives false or null when the dialog is cancelled, and only true leads
				// to a rename.
				if( flag.GetValueOrDefault() && flag != null )
				{
					item.Rename2( window.A().Name );
					// Copying the handler to a local keeps the check and the call on the same
					// delegate, even if a subscriber detaches in between.
					EventHandler<FavoriteItemViewModelChangedEventArgs> eventHandler = this.Renamed;
					if( eventHandler == null )
					{
						return;
					}
					eventHandler.Invoke( this, new FavoriteItemViewModelChangedEventArgs( item ) );
				}
			}
		}

		public event EventHandler CanExecuteChanged;

		internal event EventHandler<FavoriteItemViewModelChangedEventArgs> Renamed;
	}
}
