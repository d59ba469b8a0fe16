/*
 * Holds a bent-metal favorite's settings as settable properties with defaults, and Update
 * overwrites every one of them from a loader. The angle, radius and rotation parameters get their
 * numbers through a cast to TFlex.Model.Parameter rather than by assigning new wrapper objects.
 */
using System;
using System.Reflection;
using TFlex.Model;

namespace WELBETOR.RalreRio.Plugins.Beams.Bended.Controls.Favorites
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class BendedMetalFavoriteItemPayload
    {
        public G.InsertMethod InsertType { get; set; } = G.InsertMethod.ByPoints;

        public D.FixPointKind FixPoint { get; set; } = D.FixPointKind.Center;

        public G.InsertTypeKind RadiusMode { get; set; } = G.InsertTypeKind.ByRadius;

        public bool UseMinRadius { get; set; } = false;

        /// <summary>
        /// Until Update runs, the open angle is 90, the radius 1000 and the profile rotation 0.
        /// </summary>
        public AppBootstrap.ModelParameter OpenAngle { get; set; } = new AppBootstrap.ModelParameter(90.0);

        public AppBootstrap.ModelParameter Radius { get; set; } = new AppBootstrap.ModelParameter(1000.0);

        public AppBootstrap.ModelParameter ProfileRotation { get; set; } = new AppBootstrap.ModelParameter(0.0);

        /// <summary>
        /// The default Guid is parsed from a resource string each time an instance is created, so a
        /// badly formatted string would make construction throw.
        /// </summary>
        public Guid BeamProfileGuid { get; set; } = new Guid(Resources.StringTable.Resource9());

        public string Material { get; set; } = Resources.StringTable.Resource10();

        public void Update(BendedMetalFavorites.BendFavoriteLoader variables)
        {
            // InsertType is taken from RadiusMode and RadiusMode from InsertType, so the names
            // do not match one-to-one.
            InsertType = variables.RadiusMode;
            // FixPoint, profile and material all come from the same CurrentState.
            FixPoint = variables.CurrentState.v();
            RadiusMode = variables.InsertType;
            UseMinRadius = variables.UseMinRadius;
            ((TFlex.Model.Parameter)OpenAngle).Value = variables.OpenAngle.Value;
            ((TFlex.Model.Parameter)Radius).Value = variables.RadiusLimit.Value;
            ((TFlex.Model.Parameter)ProfileRotation).Value = variables.ProfileRotation.Value;
            BeamProfileGuid = variables.CurrentState.GetProfileGuid();
            Material = variables.CurrentState.GetMaterial();
        }
    }
}
