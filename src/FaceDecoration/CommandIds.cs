using App.Commands;

namespace FaceDecoration
{
    /// <summary>The ids of 039's three trim commands: 042's command codes 9, 10 and 11, which no other part sends.</summary>
    internal static class CommandIds
    {
        public static readonly int TrimCommandStateId = CommandCodes.Code09;

        public static readonly int TrimAnglePartCommandStateId = CommandCodes.Code10;

        public static readonly int TrimProfileWorkpieceCommandStateId = CommandCodes.Code11;
    }
}
