namespace G
{
    /// <summary>A fragment's profile as the source of its section (049's arc bend, which measures its profile through it).</summary>
    public class ProfileAdapter : D.ConstraintSource
    {
        public ProfileAdapter(TFlex.Model.Model3D.Profile profile) : base(profile)
        {
        }
    }
}
