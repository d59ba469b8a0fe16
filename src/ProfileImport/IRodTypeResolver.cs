using ProfileType = Status.StatusCode;

namespace ProfileImport
{
    /// <summary>
    /// Gives the profile type of a classifier path of the archive.
    /// </summary>
    public interface IRodTypeResolver
    {
        ProfileType GetTypeValue(string path);
    }
}
