using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D;

namespace a
{
    /// <summary>
    /// Names a new group among the document's groups of a name: the name with the next free number.
    /// </summary>
    public static class NameHelper
    {
        /// <summary>The next number after the groups' count that no group's name ends with.</summary>
        public static string A(Model3DObjectGroup[] groups) => A(groups, string.Empty);

        /// <summary>The key followed by the first number from the groups' count up that no group is named with.</summary>
        public static string A(Model3DObjectGroup[] groups, string key)
        {
            var names = new HashSet<string>((groups ?? new Model3DObjectGroup[0]).Select(group => group.Name));
            int number = names.Count + 1;
            while (names.Contains(key + number))
                number++;
            return key + number;
        }
    }
}
