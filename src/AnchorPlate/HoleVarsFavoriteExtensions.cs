/*
 * Copies a stored hole-settings favorite onto a live HoleVarsModel: fields with a Set method go
 * through it, and numeric ones are written into the Value of the parameter objects its getters
 * return.
 */
using i;
using WELBETOR.RalreRio.Plugins.AnchorPlates.Controls.Favorites;

namespace AnchorPlate
{
	public static class HoleVarsFavoriteExtensions
	{
		public static void ApplyHoleVarsFavorite(this HoleVarsModel holeVars, HoleVarsFavoriteItemPayload payload)
		{
			// A null payload returns at once, so the model keeps all its current hole settings;
			// HolePatternFavoriteExtensions passes payload.HoleVars here without a null check.
			if (payload == null)
			{
				return;
			}
			holeVars.SetBoreMachining(payload.BoreMachining);
			holeVars.GetChamferDia().Value = payload.ChamferDia.Value;
			holeVars.GetChamferT().Value = payload.ChamferT.Value;
			holeVars.GetChamferW().Value = payload.ChamferW.Value;
			holeVars.GetCounterboreT().Value = payload.CounterboreT.Value;
			holeVars.GetCounterboreW().Value = payload.CounterboreW.Value;
			holeVars.GetAxisDistance().Value = payload.AxisDistance.Value;
			holeVars.GetDiameter().Value = payload.Diameter.Value;
			holeVars.GetLongholeW().Value = payload.LongholeW.Value;
			holeVars.GetOpeningW().Value = payload.OpeningW.Value;
			holeVars.SetBananahole(payload.Bananahole);
			holeVars.SetInsertBoreholes(payload.InsertBoreholes);
			holeVars.SetLonghole(payload.Longhole);
			holeVars.SetMachiningOrientation(payload.MachiningOrientation);
		}
	}
}
