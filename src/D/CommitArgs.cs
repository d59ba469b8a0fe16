namespace D
{
    /// <summary>
    /// The rods' element as the model editor shows it: the profile and
    /// the material. a() is the profile; SetProfile(profile) puts another profile in (the footprint a model change carries).
    /// </summary>
    public class CommitArgs
    {
        public CommitArgs(Status.SteelSection profile, string material)
        {
            Profile = profile;
            Material = material;
        }

        public Status.SteelSection Profile { get; private set; }

        public string Material { get; set; }

        public Status.SteelSection a() => Profile;

        public void SetProfile(Status.SteelSection profile) => Profile = profile;
    }
}
