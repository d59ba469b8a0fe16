/*
 * Carries a steel section and a material string as the data of the selector's ProfileChanged
 * events; both are fixed at construction and read back through the two getters.
 */
namespace BeamProfileCatalogUi
{
    using a;

    public class ProfileSelectionChangedArgs
    {
        private readonly Status.SteelSection profile;
        private readonly string material;

        public ProfileSelectionChangedArgs(Status.SteelSection profile, string material)
        {
            this.profile = profile;
            this.material = material;
        }

        public Status.SteelSection GetProfile()
        {
            return this.profile;
        }

        public string GetMaterial()
        {
            return this.material;
        }
    }
}
