using System.Collections.Generic;
using I;

namespace ParameterDialogs
{
    /// <summary>
    /// Merges a list of fragment values into the list a path segment's fragment is given (PathFragmentBuilder gathers its
    /// segment values from several builders into one list, clearing each part once merged): a value whose variable is
    /// already in the list takes that entry's place (the later builder's value wins, as it would when the values are
    /// written into the fragment in order), any other is appended.
    /// </summary>
    internal static class FragmentConnectionMerger
    {
        public static void Merge(List<FragmentConnection> target, List<FragmentConnection> values)
        {
            if (target == null || values == null)
                return;
            foreach (FragmentConnection value in values)
            {
                int index = target.FindIndex(item => item.GetName() == value.GetName());
                if (index >= 0)
                    target[index] = value;
                else
                    target.Add(value);
            }
        }
    }
}
