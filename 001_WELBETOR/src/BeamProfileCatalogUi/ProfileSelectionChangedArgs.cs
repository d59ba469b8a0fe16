namespace BeamProfileCatalogUi
{
    using a;

    /// <summary>
    /// Carries the raw BeamProfile rather than the selection model; either value may be null.
    /// </summary>
    public class ProfileSelectionChangedArgs
    {
        private readonly BeamProfile profile;
        private readonly string material;

        public ProfileSelectionChangedArgs(BeamProfile profile, string material)
        {
            this.profile = profile;
            this.material = material;
        }

        public BeamProfile GetProfile()
        {
            return this.profile;
        }

        public string GetMaterial()
        {
            return this.material;
        }
    }
}
