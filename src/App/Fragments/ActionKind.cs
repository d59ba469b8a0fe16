namespace App.Fragments
{
    /// <summary>Whether a child plate command makes a new plate or edits the one it is given.</summary>
    public enum ActionKind
    {
        Create,
        Edit,
    }
}
