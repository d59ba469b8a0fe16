namespace a
{
    /// <summary>
    /// The name the converter gives a profile of a known kind (written from ExternalOperationImporter,
    /// which names a new profile by it): the kind's name.
    /// </summary>
    internal static class ObjectKindFormatter
    {
        public static string GetName(Status.StatusCode kind) => kind.ToString();
    }
}
