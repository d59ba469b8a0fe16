namespace App.Fragments
{
    /// <summary>Hidden texts of 038's placement editor: each accessor returns its own name.</summary>
    public static class Messages
    {
        public static string ar() => nameof(ar);
    }
}
