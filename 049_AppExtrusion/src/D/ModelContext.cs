using System.Linq;

namespace D
{
    /// <summary>
    /// The profile catalogue the plug-in's operations take their profiles from (written for the build from its callers:
    /// 049's plug-in gets it from the container and gives it to the bends; their default profile is the catalogue's
    /// first). Over 042's profile repository.
    /// </summary>
    public class ModelContext
    {
        private readonly Profiles.IRecordRepository repository;

        public ModelContext(Profiles.IRecordRepository repository)
        {
            this.repository = repository;
        }

        /// <summary>The catalogue's profiles.</summary>
        public Status.SteelSection[] GetProfiles() => repository?.Find(null)?.ToArray() ?? new Status.SteelSection[0];
    }
}
