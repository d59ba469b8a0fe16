namespace App.Naming
{
    /// <summary>The railings plug-in's name service, bound at its start (no caller asks it anything).</summary>
    internal class NameService : INameService
    {
    }
}
