/*
 * Stores a straight-beam favourite's settings, with defaults for a new item; Update copies the
 * editor's current profile, material, fix point and length into it.
 */
using System;
using System.Reflection;
using App.Fragments;
using D;
using x;

namespace WELBETOR.RalreRio.Plugins.Beams.Straight.Controls.Favorites
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	internal class StraightBeamFavoriteItemPayload
	{
		public Guid BeamProfileGuid { get; set; } = new Guid(StringResources.GetText38());

		public string Material { get; set; } = StringResources.GetText39();

		public FixPointKind FixPoint { get; set; } = FixPointKind.Center;

		public Dimension Length { get; set; } = new Dimension(1000.0);


		public void Update(StraightBeamEditor variables)
		{
			BeamProfileGuid = variables.Profile.GetProfile().Guid;
			Material = variables.Profile.GetMaterial();
			FixPoint = variables.Kind;
			// The existing Dimension is mutated, not replaced.
			Length.Value = variables.BeamParameter.Value;
		}
	}
}
