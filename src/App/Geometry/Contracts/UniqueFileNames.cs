/*
 * Finds a free file name by inserting a numbered suffix just before the extension.
 */
using System.IO;
using Localization2;

namespace App.Geometry.Contracts
{
    public static class UniqueFileNames
    {
        /// <summary>
        /// Tries counters 1 to maxAttempts-1 and stops at the first path that doesn't exist. If
        /// every candidate exists, the last one is still returned. The resource default is returned
        /// only when the loop doesn't run at all.
        /// </summary>
        public static string GetUniquePath(string path, string extension, int maxAttempts = 1000)
        {
            var result = ResourceStrings.CachedText004();
            for (var i = 1; i < maxAttempts; i++)
            {
                result = path.Insert(path.Length - extension.Length, ResourceStrings.SuffixOpen() + i.ToString() + ResourceStrings.SuffixClose());
                if (!File.Exists(result))
                {
                    break;
                }
            }

            return result;
        }
    }
}
