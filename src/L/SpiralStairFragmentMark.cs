using System;

namespace L
{
    /// <summary>The mark of a spiral stair's assembly fragment: the Guid 057's builder writes on it (SpiralStairsKeys.FragmentGuid).</summary>
    internal static class SpiralStairFragmentMark
    {
        public static readonly Guid Bqu = App.Utilities.SpiralStairsKeys.FragmentGuid;
    }
}
