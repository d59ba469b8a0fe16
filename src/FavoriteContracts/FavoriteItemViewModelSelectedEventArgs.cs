/*
 * Event arguments for a selected FavoriteItemViewModel. The constructor stores it without a null
 * check, and GetViewModel returns it.
 */
using WELBETOR.RalreRio.Favorites.Ui;
using System;

namespace FavoriteContracts
{
	public class FavoriteItemViewModelSelectedEventArgs : EventArgs
	{
		private readonly FavoriteItemViewModel _viewModel;

		public FavoriteItemViewModel GetViewModel => _viewModel;

		public FavoriteItemViewModelSelectedEventArgs(FavoriteItemViewModel viewModel)
		{
			_viewModel = viewModel;
		}
	}
}
