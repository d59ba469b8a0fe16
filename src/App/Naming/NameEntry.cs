namespace App.Naming
{
    /// <summary>A name the railings plug-in keeps in its store of names (bound at its start; no caller reads one).</summary>
    public class NameEntry
    {
        public string Name { get; set; }
    }
}
