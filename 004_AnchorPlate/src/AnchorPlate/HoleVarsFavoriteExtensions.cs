using i;
using WELBETOR.RalreRio.Plugins.AnchorPlates.Controls.Favorites;

namespace AnchorPlate
{
	public static class HoleVarsFavoriteExtensions
	{
		/// <summary>
		/// Applies saved hole machining settings. A null payload leaves the current values in
		/// place.
		/// </summary>
		public static void ApplyHoleVarsFavorite(this HoleVarsModel holeVars, HoleVarsFavoriteItemPayload payload)
		{
			if (payload == null)
			{
				return;
			}
			holeVars.A(payload.BoreMachining);
			holeVars.b().Value = payload.ChamferDia.Value;
			holeVars.C().Value = payload.ChamferT.Value;
			holeVars.c().Value = payload.ChamferW.Value;
			holeVars.D().Value = payload.CounterboreT.Value;
			holeVars.d().Value = payload.CounterboreW.Value;
			holeVars.E().Value = payload.AxisDistance.Value;
			holeVars.e().Value = payload.Diameter.Value;
			holeVars.F().Value = payload.LongholeW.Value;
			holeVars.f().Value = payload.OpeningW.Value;
			holeVars.A(payload.Bananahole);
			holeVars.A(payload.InsertBoreholes);
			holeVars.a(payload.Longhole);
			holeVars.A(payload.MachiningOrientation);
		}
	}
}
