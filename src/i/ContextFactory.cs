using System.Linq;
using D;

namespace i
{
    /// <summary>The section a new beam starts with: the catalogue's first profile, no material, the centre fixed.</summary>
    public static class ContextFactory
    {
        public static EditContext Create(Profiles.IRecordRepository profiles) => new EditContext(profiles?.Find().FirstOrDefault(), null, null, null);

        public static EditContext a(Profiles.IRecordRepository profiles) => Create(profiles);
    }
}
