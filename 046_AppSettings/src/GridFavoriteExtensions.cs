using System.Collections.Generic;
using WELBETOR.RalreRio.Plugins.Grids.Controls.Favorite;
using F;
using k;


namespace App.Settings
{

	internal static class GridFavoriteExtensions
	{

		/// <summary>
		/// Copies every favourite field into the settings provider; the booleans are stored as 1 or
		/// 0.
		/// </summary>
		public static void ApplyFavorite(this FavoriteSettings paramsProviderParam, GridVarsFavoriteItemPayload favoriteItemPayload)
		{
			// The type is applied first, before the other values are written.
			paramsProviderParam.A(favoriteItemPayload.Type);

			paramsProviderParam.B().Value = favoriteItemPayload.EnableLeadingEdge ? 1 : 0;
			paramsProviderParam.a(new FormatOption(favoriteItemPayload.Material));
			// Each .Value read needs the favourite value to be set; a missing one throws if the
			// fields are nullable.
			paramsProviderParam.b().Value = favoriteItemPayload.LeadingEdgeSize.Value;
			paramsProviderParam.C().Value = favoriteItemPayload.CustomGridWidth.Value;
			paramsProviderParam.c().Value = favoriteItemPayload.TotalGridWidth.Value;
			paramsProviderParam.D().Value = favoriteItemPayload.CustomGridLength.Value;
			paramsProviderParam.d().Value = favoriteItemPayload.TotalGridLength.Value;
			paramsProviderParam.E().Value = favoriteItemPayload.GridHeight.Value;
			paramsProviderParam.e().Value = favoriteItemPayload.GridWidth.Value;
			paramsProviderParam.F().Value = favoriteItemPayload.GridLenght.Value;
			paramsProviderParam.f().Value = favoriteItemPayload.MeshWidthFiller.Value;
			paramsProviderParam.G().Value = favoriteItemPayload.MeshWidthMain.Value;
			paramsProviderParam.g().Value = favoriteItemPayload.GapSize.Value;
			paramsProviderParam.i().Value = favoriteItemPayload.EdgeThickness.Value;
			paramsProviderParam.J().Value = favoriteItemPayload.MainRodThickness.Value;
			paramsProviderParam.j().Value = favoriteItemPayload.FillerRodThickness.Value;
			paramsProviderParam.K().Value = favoriteItemPayload.FrameThickness.Value;
			paramsProviderParam.H().Value = favoriteItemPayload.ReplaceFillerAndSupportRods ? 1 : 0;
			paramsProviderParam.h().Value = favoriteItemPayload.SymmetryRodMain ? 1 : 0;
			paramsProviderParam.I().Value = favoriteItemPayload.SymmetryRodFiller ? 1 : 0;
			paramsProviderParam.k().Value = favoriteItemPayload.EnableMeshSymbol ? 1 : 0;
			paramsProviderParam.m().Value = favoriteItemPayload.EnableGridAsTexture ? 1 : 0;
			// The edge list is copied, so later changes to the favourite do not reach the
			// provider.
			paramsProviderParam.A(new List<string>(favoriteItemPayload.SelectedEdges));
		}
	}
}
