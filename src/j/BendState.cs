using System;
using D;

namespace j
{
    /// <summary>
    /// A snapshot of a bend's beam: the profile's GUID, the material and the fix
    /// point, as the favourite keeps them; and the section's size in the bend's plane as the placement command's profile
    /// query measured it (GetHeight() the height, GetWidth() the width), from which the radius of the inner or outer fibre is reckoned.
    /// </summary>
    public class BendState
    {
        private Guid profileGuid;

        private string material;

        private FixPointKind fixPoint;

        private Status.SteelSection profile;

        private double height;

        private double width;

        /// <summary>The state before any beam is chosen: no profile, no material, fixed at the centre.</summary>
        public static BendState CreateEmpty() => new BendState { profileGuid = Guid.Empty, material = string.Empty, fixPoint = FixPointKind.Center };

        /// <summary>The state of the model's beam; a model without a profile gives an empty GUID.</summary>
        public static BendState a(BendModel model) => new BendState { profileGuid = model.Profile?.Guid ?? Guid.Empty, material = model.Material, fixPoint = model.FixPoint, profile = model.Profile };

        /// <summary>The state's fix point.</summary>
        public static FixPointKind c(BendState state) => state.v();

        public static BendState FromModel(BendModel model) => a(model);

        /// <summary>A state with the fix point and no profile yet.</summary>
        public static BendState FromFixPoint(FixPointKind fixPoint) => new BendState { profileGuid = Guid.Empty, material = string.Empty, fixPoint = fixPoint };

        /// <summary>The fix point.</summary>
        public FixPointKind v() => fixPoint;

        public FixPointKind GetFixPoint() => fixPoint;

        /// <summary>The profile's GUID.</summary>
        public Guid GetProfileGuid() => profileGuid;

        /// <summary>The material.</summary>
        public string GetMaterial() => material;

        /// <summary>The profile (null when none is chosen).</summary>
        public Status.SteelSection GetProfile() => profile;

        public void SetProfile(Status.SteelSection value)
        {
            profile = value;
            profileGuid = value?.Guid ?? Guid.Empty;
        }

        /// <summary>Takes the section's size the profile query measured.</summary>
        public void SetSize(BendedMetalFavorites.ProfileSize size)
        {
            height = size?.Height ?? 0d;
            width = size?.Width ?? 0d;
        }

        /// <summary>The section's height.</summary>
        public double GetHeight() => height;

        /// <summary>The section's width.</summary>
        public double GetWidth() => width;
    }
}
