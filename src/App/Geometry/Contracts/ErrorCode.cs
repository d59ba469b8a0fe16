namespace App.Geometry.Contracts
{
    /// <summary>
    /// Codes passed to DiagnosticException in place of the caller's line number (by
    /// ProfileSheet): the number is the line of the check that throws.
    /// </summary>
    internal static class ErrorCode
    {
        /// <summary>A profile without geometry (ProfileSheet's point collection).</summary>
        public const int ProfileGeometryMissing = 97;
    }
}
