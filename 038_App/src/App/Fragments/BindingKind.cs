namespace App.Fragments
{
    /// <summary>Which of a beam's bindings is read (written for the build from its caller, 038's placement editor).</summary>
    public enum BindingKind
    {
        Length,
    }
}
