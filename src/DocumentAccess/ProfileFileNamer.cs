/*
 * Builds a file name for a custom profile that no file in the AppPaths.b directory already uses.
 * The abbreviation, name and standard are first formatted into a base name. If a file with that
 * plain name is free, it is returned. Otherwise the existing numbered files are searched and the
 * next counter is formatted into the name.
 */
using CustomProfile = Status.SteelSection;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentAccess.Resources;

namespace DocumentAccess
{
    /// <summary>
    /// Вспомогательный класс для определения имени файла пользовательского профиля
    /// </summary>
    public static class ProfileFileNamer
    {
        /// <summary>
        /// Метод определяет уникальное имя файла пользовательского профиля
        /// </summary>
        /// <returns></returns>
        public static string BuildUniqueFileName(this CustomProfile customProfile)
        {
            // Underscores at either end are trimmed first, then whitespace, so empty description
            // parts do not leave separators at the ends of the name.
            string partialFileName = string.Format(ResourceStrings.GetString69(), customProfile.Description.Abbreviation, customProfile.Description.Name, customProfile.Description.Standard).Trim('_').Trim();
            string fullFileName = string.Format(ResourceStrings.GetString70(), partialFileName);
            if (!File.Exists(Path.Combine(global::A.AppPaths.b, fullFileName)))
            {
                return fullFileName;
            }

            string regexPattern = ResourceStrings.GetString71();
            Regex regex = new Regex(regexPattern);
            int fileNameCounter = 1;
            // Paths are sorted as strings in descending order, and the first one is taken as the
            // last numbered file; if none match the regex, the counter stays at 1.
            string lastPickedFileName = Directory.GetFiles(global::A.AppPaths.b, string.Format(ResourceStrings.GetString72(), partialFileName)).Where(path => regex.IsMatch(path)).OrderByDescending(pickedFileName => pickedFileName).ToArray().FirstOrDefault();
            if (!string.IsNullOrWhiteSpace(lastPickedFileName))
            {
                // Group 2 of the first regex match holds the counter text; int.Parse throws if it
                // is not an integer, and the value is then incremented, so an existing counter of
                // 3 gives 4.
                fileNameCounter = int.Parse(regex.Matches(lastPickedFileName).Cast<Match>().Select(match => match).First().Groups[2].Value); 
                fileNameCounter++;
            }

            fullFileName = string.Format(ResourceStrings.GetString73(), partialFileName, fileNameCounter);
            return fullFileName;
        }
    }
}
