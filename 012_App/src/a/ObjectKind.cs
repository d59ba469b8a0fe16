namespace a
{
    /// <summary>
    /// The kinds of profile the converter tells apart, as 022's StatusCode values (the profile's
    /// Description.Type): CodeLookup gives 0 for a code it does not know and maps one code to 0 and
    /// one to 99 (the value that stands alone); a profile of kind Other is named by its own file.
    /// </summary>
    internal static class ObjectKind
    {
        public const Status.StatusCode Other = Status.StatusCode.Code0;

        public const Status.StatusCode Part = Status.StatusCode.Code99;
    }
}
