using Status;
using ProfileType = Status.StatusCode;

namespace ProfileImport
{
    /// <summary>
    /// Resolves a classifier path by the catalogue's own type names: the type whose full name ends in the path's folder, or
    /// Undefined when none does.
    /// </summary>
    internal class RodTypeResolver : IRodTypeResolver
    {
        public ProfileType GetTypeValue(string path) => ProfileType.Undefined.ParseSectionType(path);
    }
}
