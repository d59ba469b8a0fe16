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
    }
}
