namespace App.Reports
{
    public enum ModeKind
    {
        /// <summary>
        /// Explicit values keep each member's number fixed even if members are reordered.
        /// </summary>
        First = 0,
        Second = 1,
        Third = 2,
        /// <summary>The parameters were accepted: what CutParameterParser's check returns as First.</summary>
        ACCEPTED = First,
        Success = First,
    }
}
