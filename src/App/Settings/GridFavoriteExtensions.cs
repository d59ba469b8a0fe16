/*
 * Copies a saved grid favorite into a FavoriteSettings object. The kind is set first. Each boolean
 * flag is stored as a numeric parameter value, and each size is copied from the payload
 * parameter's Value. The material is wrapped in a FormatOption, and the selected edges are copied
 * into a fresh list.
 */
using System.Collections.Generic;
using WELBETOR.RalreRio.Plugins.Grids.Controls.Favorite;
using F;
using k;


namespace App.Settings
{

	internal static class GridFavoriteExtensions
	{

		public static void ApplyFavorite(this FavoriteSettings paramsProviderParam, GridVarsFavoriteItemPayload favoriteItemPayload)
		{
			paramsProviderParam.SetKind(favoriteItemPayload.Type);

			// Flags become numbers: true is written as 1 and false as 0. The same mapping is used
			// for every flag below.
			paramsProviderParam.GetEnableLeadingEdge().Value = favoriteItemPayload.EnableLeadingEdge ? 1 : 0;
			paramsProviderParam.SetMaterial(new FormatOption(favoriteItemPayload.Material));
			// Each size reads the Value of the payload's parameter. If that parameter is null,
			// this throws, and the values assigned above it stay applied.
			paramsProviderParam.GetLeadingEdgeSize().Value = favoriteItemPayload.LeadingEdgeSize.Value;
			paramsProviderParam.GetCustomGridWidth().Value = favoriteItemPayload.CustomGridWidth.Value;
			paramsProviderParam.GetTotalGridWidth().Value = favoriteItemPayload.TotalGridWidth.Value;
			paramsProviderParam.GetCustomGridLength().Value = favoriteItemPayload.CustomGridLength.Value;
			paramsProviderParam.GetTotalGridLength().Value = favoriteItemPayload.TotalGridLength.Value;
			paramsProviderParam.GetGridHeight().Value = favoriteItemPayload.GridHeight.Value;
			paramsProviderParam.GetGridWidth().Value = favoriteItemPayload.GridWidth.Value;
			paramsProviderParam.GetGridLength().Value = favoriteItemPayload.GridLenght.Value;
			paramsProviderParam.GetMeshWidthFiller().Value = favoriteItemPayload.MeshWidthFiller.Value;
			paramsProviderParam.GetMeshWidthMain().Value = favoriteItemPayload.MeshWidthMain.Value;
			paramsProviderParam.GetGapSize().Value = favoriteItemPayload.GapSize.Value;
			paramsProviderParam.GetEdgeThickness().Value = favoriteItemPayload.EdgeThickness.Value;
			paramsProviderParam.GetMainRodThickness().Value = favoriteItemPayload.MainRodThickness.Value;
			paramsProviderParam.GetFillerRodThickness().Value = favoriteItemPayload.FillerRodThickness.Value;
			paramsProviderParam.GetFrameThickness().Value = favoriteItemPayload.FrameThickness.Value;
			paramsProviderParam.GetReplaceFillerAndSupportRods().Value = favoriteItemPayload.ReplaceFillerAndSupportRods ? 1 : 0;
			paramsProviderParam.GetSymmetryRodMain().Value = favoriteItemPayload.SymmetryRodMain ? 1 : 0;
			paramsProviderParam.GetSymmetryRodFiller().Value = favoriteItemPayload.SymmetryRodFiller ? 1 : 0;
			paramsProviderParam.GetEnableMeshSymbol().Value = favoriteItemPayload.EnableMeshSymbol ? 1 : 0;
			paramsProviderParam.GetEnableGridAsTexture().Value = favoriteItemPayload.EnableGridAsTexture ? 1 : 0;
			// A new list is built from the payload's edges, so later changes to that list do not
			// reach the payload's own collection.
			paramsProviderParam.SetSelectedEdges(new List<string>(favoriteItemPayload.SelectedEdges));
		}
	}
}
