/*
 * Event arguments carrying a FavoriteItemViewModel, which is kept exactly as passed to the
 * constructor, not checked for null, and exposed read-only through GetViewModel.
 */
using WELBETOR.RalreRio.Favorites.Ui;
using System;

namespace FavoriteContracts
{
	public class FavoriteItemViewModelChangedEventArgs : EventArgs
	{
		private readonly FavoriteItemViewModel _relativeItem;

		public FavoriteItemViewModelChangedEventArgs(FavoriteItemViewModel relativeItem)
		{
			_relativeItem = relativeItem;
		}

		public FavoriteItemViewModel GetViewModel => _relativeItem;
	}
}
