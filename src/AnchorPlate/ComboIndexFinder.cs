using System;
using System.Collections.Generic;
using WELBETOR.RalreRio.Presentation.Controls.Contracts;

namespace AnchorPlate
{
    /// <summary>
    /// The index of the first combo item that matches, or -1 (FindIndex, or A).
    /// </summary>
    internal static class ComboIndexFinder
    {
        public static int FindIndex(IList<CustomComboBoxItemContract> items, Func<CustomComboBoxItemContract, bool> match)
        {
            for (int index = 0; index < items.Count; index++)
            {
                if (match(items[index]))
                    return index;
            }
            return -1;
        }

        public static int A(IList<CustomComboBoxItemContract> items, Func<CustomComboBoxItemContract, bool> match) => FindIndex(items, match);
    }
}
