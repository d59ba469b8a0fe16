using App.Commands;

namespace M
{
    /// <summary>
    /// Command ids under these names: each name a part's command uses is one of 042's command codes that no other
    /// part sends (038's straight beam: 4, 5 and 6).
    /// </summary>
    public static class SharedCommandIds
    {
        public static readonly int BZO = CommandCodes.Code04;

        public static readonly int BZo = CommandCodes.Code05;

        public static readonly int Bzg = CommandCodes.Code06;

        // 050's rod connections (hidden ids: codes of 042's no other part sends): the parent button, its
        // ten child commands, and the two ids FragmentPlugin accepts with no branch of its own (27-34, 337 and
        // 348-351).
        public static readonly int BZx = CommandCodes.Code348;

        public static readonly int BZY = CommandCodes.Code30;

        public static readonly int BZZ = CommandCodes.Code31;

        public static readonly int BZy = CommandCodes.Code32;

        public static readonly int BZz = CommandCodes.Code33;

        public static readonly int BzA = CommandCodes.Code34;

        public static readonly int BzD = CommandCodes.Code27;

        public static readonly int Bzd = CommandCodes.Code28;

        public static readonly int BzB = CommandCodes.Code29;

        public static readonly int Bza = CommandCodes.Code337;

        public static readonly int Bzc = CommandCodes.Code349;

        public static readonly int Bzb = CommandCodes.Code350;

        public static readonly int BzC = CommandCodes.Code351;
    }
}
