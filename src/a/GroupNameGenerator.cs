using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TFlex.Model.Model3D;

namespace a
{
    /// <summary>
    /// Names a new 3D object group after its siblings (in 012 and 056): the first group of a
    /// title is named by the title, later ones by the title and the next number ("X 2", "X 3").
    /// </summary>
    public static class GroupNameGenerator
    {
        /// <summary>
        /// The next free name among the siblings. Without a title the title is taken from the first sibling's name (its
        /// trailing number dropped); with no siblings and no title the name is empty.
        /// </summary>
        public static string NextName(IEnumerable<Model3DObjectGroup> siblings, string title = null)
        {
            List<string> names = (siblings ?? Enumerable.Empty<Model3DObjectGroup>()).Select(g => g?.Name).Where(n => !string.IsNullOrEmpty(n)).ToList();
            if (title == null)
            {
                if (names.Count == 0)
                    return string.Empty;
                title = Regex.Replace(names[0], @"\s+\d+$", string.Empty);
            }
            int last = 0;
            foreach (string name in names)
            {
                if (name == title)
                    last = System.Math.Max(last, 1);
                else
                {
                    Match match = Regex.Match(name, "^" + Regex.Escape(title) + @"\s+(\d+)$");
                    if (match.Success)
                        last = System.Math.Max(last, int.Parse(match.Groups[1].Value));
                }
            }
            return last == 0 ? title : title + " " + (last + 1);
        }
    }
}
