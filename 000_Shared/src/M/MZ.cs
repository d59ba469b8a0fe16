using App.Commands;

namespace M
{
    /// <summary>
    /// Command ids under their obfuscated names (written for the build from their callers): each name a part's command
    /// uses is one of 042's command codes that no other part sends (038's straight beam: 4, 5 and 6).
    /// </summary>
    public static class MZ
    {
        public static readonly int BZO = CommandCodes.Code04;

        public static readonly int BZo = CommandCodes.Code05;

        public static readonly int Bzg = CommandCodes.Code06;
    }
}
