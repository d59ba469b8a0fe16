using System.IO;

namespace Dstv
{
    /// <summary>Finds a free file name beside a taken one ("name (1).ext", "name (2).ext" ...).</summary>
    public static class FileNameHelper
    {
        /// <summary>The first free name among the given number of tries; empty when all are taken.</summary>
        public static string GetUniqueFileName(string filePath, string extension, int tries)
        {
            string folder = Path.GetDirectoryName(filePath) ?? string.Empty;
            string name = Path.GetFileNameWithoutExtension(filePath);
            for (int i = 1; i <= tries; i++)
            {
                string candidate = Path.Combine(folder, name + " (" + i + ")" + extension);
                if (!File.Exists(candidate))
                    return candidate;
            }
            return string.Empty;
        }
    }
}
