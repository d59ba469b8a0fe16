/*
 * Holds the editing state for a bent profile and fills it from a saved favourite. LoadFavorite
 * looks up the profile in the record repository by its Guid and applies profile, material and fix
 * point to CurrentModel. It then rebuilds CurrentState from that model before copying the
 * remaining options. ProfileInfo has no field of its own and reads and writes through
 * CurrentModel.
 */
using BendedMetalFavorites;

namespace BendedMetalFavorites
{
	using a;
	using D;
	using G;
	using j;
	using N;
	using System;
	using TFlex.Model;

	public class BendFavoriteLoader
	{
		/// <summary>
		/// Source of steel sections, which LoadFavorite searches for the payload's profile Guid.
		/// </summary>
		private readonly Profiles.IRecordRepository modelData;

		private PlacementStep settings;

		private BendModel currentModel;

		private BendState currentState;

		private InsertTypeKind insertType = (InsertTypeKind)1;

		private Parameter openAngle = new Parameter(90.0);

		public BendFavoriteLoader(Profiles.IRecordRepository modelData)
		{
			this.modelData = modelData;
			// Starts from the state returned by BendState.CreateEmpty, so CurrentState is set before any
			// favourite is loaded.
			CurrentState = BendState.CreateEmpty();
		}

		/// <summary>
		/// CurrentModel must already be assigned, since the constructor leaves it null and every
		/// model call here goes through it.
		/// </summary>
		public void LoadFavorite(WELBETOR.RalreRio.Plugins.Beams.Bended.Controls.Favorites.BendedMetalFavoriteItemPayload payload)
		{
			// The payload keeps the two crosswise, as Update writes them.
			InsertType = payload.RadiusMode;
			RadiusMode = payload.InsertType;
			Status.SteelSection profile = modelData.FindFirst((Status.SteelSection candidate) => candidate.Guid.Equals(payload.BeamProfileGuid));
			CurrentModel.A(profile);
			CurrentModel.SetMaterial(payload.Material);
			CurrentModel.A(payload.FixPoint);
			// Rebuilt only after profile, material and fix point are applied, so the new state
			// reflects the loaded model.
			CurrentState = BendState.a(CurrentModel);
			ProfileInfo = payload.FixPoint;
			UseMinRadius = payload.UseMinRadius;
			// Copies values into the existing Parameter objects instead of replacing them, so
			// anything holding these references sees the loaded values; RadiusLimit is not touched
			// and keeps its current value.
			OpenAngle.Value = ((Parameter)payload.OpenAngle).Value;
			ProfileRotation.Value = ((Parameter)payload.ProfileRotation).Value;
		}

		public PlacementStep Settings
		{
			get
			{
				return settings;
			}
			set
			{
				settings = value;
			}
		}

		public BendModel CurrentModel
		{
			get
			{
				return currentModel;
			}
			set
			{
				currentModel = value;
			}
		}

		public BendState CurrentState
		{
			get
			{
				return currentState;
			}
			set
			{
				currentState = value;
			}
		}

		public InsertMethod RadiusMode
		{
			get
			{
				return radiusMode;
			}
			set
			{
				radiusMode = value;
			}
		}

		private InsertMethod radiusMode = (InsertMethod)2;

		public FixPointKind ProfileInfo
		{
			get
			{
				// Derived from the model's state on each read rather than stored, so it follows
				// changes made directly on CurrentModel.
				return BendState.c(CurrentModel.GetState());
			}
			set
			{
				CurrentModel.A(value);
			}
		}

		public InsertTypeKind InsertType
		{
			get
			{
				return insertType;
			}
			set
			{
				insertType = value;
			}
		}

		private bool useMinRadius;

		public bool UseMinRadius
		{
			get
			{
				return useMinRadius;
			}
			set
			{
				useMinRadius = value;
			}
		}

		public Parameter OpenAngle
		{
			get
			{
				return openAngle;
			}
			set
			{
				openAngle = value;
			}
		}

		private Parameter radiusLimit = new Parameter(1000.0);

		public Parameter RadiusLimit
		{
			get
			{
				return radiusLimit;
			}
			set
			{
				radiusLimit = value;
			}
		}

		private Parameter profileRotation = new Parameter(0.0);

		public Parameter ProfileRotation
		{
			get
			{
				return profileRotation;
			}
			set
			{
				profileRotation = value;
			}
		}
	}
}
