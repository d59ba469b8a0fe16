namespace App.FragmentModel
{
    /// <summary>
    /// Rebinds converted fragments; ExternalOperationImporter is handed one by the container and
    /// keeps it, calling none of its members.
    /// </summary>
    internal class FragmentRebinder
    {
    }
}
