using Status;

namespace D
{
    /// <summary>
    /// The section a straight beam is made of, as 038's commands edit it: its catalogue profile, its material and the
    /// point of the section fixed on the beam's axis (used by the placement
    /// command, its editors and panels; the readable and the one-letter names are the same members).
    /// </summary>
    public class EditContext
    {
        private SteelSection profile;
        private string material;
        private FixPointKind fixPoint;

        public EditContext()
        {
        }

        public EditContext(SteelSection profile, string material, object owner, string name)
        {
            this.profile = profile;
            this.material = material;
        }

        public SteelSection GetProfile() => profile;

        public void SetProfile(SteelSection value) => profile = value;

        public void A(SteelSection value) => profile = value;

        public string GetMaterial() => material;

        public string a() => material;

        public void SetMaterial(string value) => material = value;

        public void a(string value) => material = value;

        public FixPointKind GetFixPointKind() => fixPoint;

        public void A(FixPointKind value) => fixPoint = value;

        /// <summary>The beam's settings are its section.</summary>
        public EditContext GetEditContext() => this;

        public EditContext C() => this;

        /// <summary>
        /// The offset of the section from the beam's axis in the section's plane (Y across, Z up): the fixed point of the
        /// section lies on the axis; the centre puts the section's middle on it, the right edge half the width aside.
        /// </summary>
        public TFlex.Drawing.Point GetSectionOffset()
        {
            var dimensions = profile?.Dimensions;
            if (dimensions == null || fixPoint == FixPointKind.Center)
                return new TFlex.Drawing.Point(0d, 0d);
            return new TFlex.Drawing.Point(-dimensions.Width / 2, 0d);
        }

        public EditContext Clone() => (EditContext)MemberwiseClone();
    }
}
