using System.IO;
using System.Linq;

namespace a
{
    /// <summary>
    /// The file name of a profile's drawing (ProfileDocumentConverter saves the
    /// drawing under it): its abbreviation and name, without characters a file name cannot hold, as
    /// a drawing file.
    /// </summary>
    internal static class ProfileNameFormatter
    {
        public static string GetFileName(Status.SteelSection info)
        {
            string name = string.Join(" ", new[] { info.Description.Abbreviation, info.Description.Name }.Where(part => !string.IsNullOrWhiteSpace(part)));
            if (string.IsNullOrWhiteSpace(name))
                name = info.Guid.ToString();
            return new string(name.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray()) + ".grb";
        }
    }
}
