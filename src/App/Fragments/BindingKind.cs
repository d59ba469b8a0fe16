namespace App.Fragments
{
    /// <summary>Which of a beam's bindings 038's placement editor reads.</summary>
    public enum BindingKind
    {
        Length,
    }
}
