/*
 * Builds the next group name from the last group's name by raising a trailing number by one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TFlex.Model.Model3D;

namespace App.Controls
{
    public static class ModelGroupNaming
    {
        private const int FirstNumber = 1;
        public static string NextGroupName(this IEnumerable<Model3DObjectGroup> object3DGroup)
        {
            Model3DObjectGroup[] groups = object3DGroup as Model3DObjectGroup[] ?? object3DGroup.ToArray();

            // An empty sequence gives an empty string, and a blank last name throws.
            if (!groups.Any())
                return string.Empty;

            var lastGroupName = groups.Select(group => group.Name).Last();

            if (string.IsNullOrWhiteSpace(lastGroupName))
                throw new Exception(Resources2.Labels.GroupingErrorRenameGroup());

            return groups.NextGroupNameFrom(lastGroupName);
        }
        public static string NextGroupNameFrom(this IEnumerable<Model3DObjectGroup> object3DGroup, string name)
        {
            var regex = new Regex(Resources2.Labels.Pattern());

            // A name that does not match the pattern is numbered 1: the trimmed name, then
            // Resources2.Labels.BlackPartTab(), then 1.
            if (!regex.IsMatch(name))
                return GetName(name, FirstNumber);

            Match matches = regex.Match(name);
            var onlyName = matches.Groups[1].Value;

            int number;
            // Group 1 of the match is the base name and group 2 the number. If the number is 3 the
            // result ends in 4; a number that cannot be parsed counts as 1, so the result ends in
            // 2.
            var nextNumber = int.TryParse(matches.Groups[2].Value.Trim(), out number)
                ? number
                : FirstNumber;

            nextNumber++;
            return GetName(onlyName, nextNumber);
        }
        private static string GetName(string name, int number)
        {
            return name.Trim() + Resources2.Labels.BlackPartTab() + number.ToString();
        }
    }
}
