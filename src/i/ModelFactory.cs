using System.Linq;

namespace i
{
    /// <summary>The element the fill command starts with: the catalogue's first profile, no material.</summary>
    public static class ModelFactory
    {
        public static D.CommitArgs CreateDefault(Profiles.IRecordRepository catalogue) => new D.CommitArgs(catalogue.Find().FirstOrDefault(), null);
    }
}
