namespace App.FragmentModel
{
    /// <summary>
    /// Rebinds converted fragments; ExternalOperationImporter is handed one by the container and
    /// keeps it, calling none of its members (written from that caller: a class with no members).
    /// </summary>
    internal class FragmentRebinder
    {
    }
}
