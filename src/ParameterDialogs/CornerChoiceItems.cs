using System.Collections.Generic;
using Gui;

namespace ParameterDialogs
{
    /// <summary>
    /// The choice editor's lists of a corner end's length choices (BendConstants.ParameterChoice: the tag it casts each
    /// selected item to) for the corner's fittings level (EdgeKind.OptionLevel Basic/Extended/Full): aEm/aEO/aEp the start
    /// end's, aEN/aEo/aEQ the end's, aEn/aEP/aEq the common list (start, end and common in the
    /// order the editor fills them). Each level offers the choices the editor knows (None, Length, Offset, Auto: the order
    /// UpdateStartEdge/UpdateEndEdge test them in) up to its own: Basic none or a length, Extended also an offset, Full also
    /// the automatic corner; both ends and the common list offer the same. Items as BendConstants builds its lists (the
    /// value's name, its number).
    /// </summary>
    internal static class CornerChoiceItems
    {
        private static KeyValuePair<string, int>[] Upto(int count)
        {
            BendConstants.ParameterChoice[] order =
            {
                BendConstants.ParameterChoice.None, BendConstants.ParameterChoice.Length,
                BendConstants.ParameterChoice.Offset, BendConstants.ParameterChoice.Auto,
            };
            var items = new KeyValuePair<string, int>[count];
            for (int i = 0; i < count; i++)
                items[i] = new KeyValuePair<string, int>(order[i].ToString(), (int)order[i]);
            return items;
        }

        extension(G.BendConstants)
        {
            public static KeyValuePair<string, int>[] aEm => Upto(2);
            public static KeyValuePair<string, int>[] aEO => Upto(3);
            public static KeyValuePair<string, int>[] aEp => Upto(4);
            public static KeyValuePair<string, int>[] aEN => Upto(2);
            public static KeyValuePair<string, int>[] aEo => Upto(3);
            public static KeyValuePair<string, int>[] aEQ => Upto(4);
            public static KeyValuePair<string, int>[] aEn => Upto(2);
            public static KeyValuePair<string, int>[] aEP => Upto(3);
            public static KeyValuePair<string, int>[] aEq => Upto(4);
        }
    }
}
