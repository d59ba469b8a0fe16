using Status;
using ProfileType = Status.StatusCode;

namespace ProfileImport
{
    /// <summary>
    /// Resolves a classifier path by the catalogue's own type names: the type whose full name ends in the path's folder, or
    /// Undefined when none does (the profile is then named after its file).
    /// </summary>
    internal class RodTypeResolver : IRodTypeResolver
    {
        public ProfileType GetTypeValue(string path)
        {
            ProfileType type = ProfileType.Undefined.ParseSectionType(path);
            return type == ProfileType.Code0 ? ProfileType.Undefined : type;
        }
    }
}
