using D;

namespace j
{
    /// <summary>
    /// The beam a bend is made of: its profile, material and fix point. The
    /// editor reads and writes them by readable names, the loader and payload by one-letter ones.
    /// </summary>
    public class BendModel
    {
        public Status.SteelSection Profile { get; private set; }

        public string Material { get; private set; }

        public FixPointKind FixPoint { get; private set; }

        /// <summary>Sets the profile.</summary>
        public void A(Status.SteelSection profile) => Profile = profile;

        /// <summary>Sets the material.</summary>
        public void SetMaterial(string material) => Material = material;

        /// <summary>Sets the fix point.</summary>
        public void A(FixPointKind fixPoint) => FixPoint = fixPoint;

        /// <summary>The model's state as it is now.</summary>
        public BendState GetState() => BendState.a(this);

        public Status.SteelSection GetProfile() => Profile;

        public void SetProfile(Status.SteelSection profile) => A(profile);

        public void SetFixPoint(FixPointKind fixPoint) => A(fixPoint);
    }
}
