using System;
using D;

namespace j
{
    /// <summary>
    /// A snapshot of a bend's beam (written for the build from its callers): the profile's GUID, the material and the fix
    /// point, as the favourite keeps them.
    /// </summary>
    public class BendState
    {
        private Guid profileGuid;

        private string material;

        private FixPointKind fixPoint;

        /// <summary>The state before any beam is chosen: no profile, no material, fixed at the centre.</summary>
        public static BendState U() => new BendState { profileGuid = Guid.Empty, material = string.Empty, fixPoint = FixPointKind.Center };

        /// <summary>The state of the model's beam; a model without a profile gives an empty GUID.</summary>
        public static BendState a(BendModel model) => new BendState { profileGuid = model.Profile?.Guid ?? Guid.Empty, material = model.Material, fixPoint = model.FixPoint };

        /// <summary>The state's fix point.</summary>
        public static FixPointKind c(BendState state) => state.v();

        /// <summary>The fix point.</summary>
        public FixPointKind v() => fixPoint;

        /// <summary>The profile's GUID.</summary>
        public Guid A() => profileGuid;

        /// <summary>The material.</summary>
        public string K() => material;
    }
}
