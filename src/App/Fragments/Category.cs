namespace App.Fragments
{
    /// <summary>
    /// The plugin's option set for category, with ten values.
    /// </summary>
    internal enum Category
    {
        Category0,
        Category1,
        Category2,
        Category3,
        Category4,
        Category5,
        Category6,
        Category7,
        Category8,
        Category9,
    }
}
