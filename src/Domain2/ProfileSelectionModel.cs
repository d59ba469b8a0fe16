using Status;

namespace Domain2
{
    /// <summary>
    /// The profile chosen for a rod with its material: the selector, its
    /// buttons and the details table show it; the selector's host replaces its profile and material as the user picks
    /// them. Its weight (kg/m) and section area (mm²) are those of D.ObjectReference: from the catalogue entry's
    /// dimensions and the material's density.
    /// </summary>
    public class ProfileSelectionModel
    {
        private SteelSection profile;
        private string material;
        private readonly double? density;

        public ProfileSelectionModel(SteelSection profile, string material, double? density)
        {
            this.profile = profile;
            this.material = material;
            this.density = density;
        }

        public SteelSection Profile => profile;

        /// <summary>The catalogue entry whose description the buttons and table show.</summary>
        public SteelSection Designation => profile;

        private D.ObjectReference Values => new D.ObjectReference(profile, material, density, null);

        public double Weight => Values.Weight;

        public double Area => Values.Area;

        public SteelSection A() => profile;

        public void A(SteelSection value) => profile = value;

        public string a() => material;

        public void a(string value) => material = value;
    }
}
