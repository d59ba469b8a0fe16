namespace App.Geometry
{
    /// <summary>
    /// How a builder takes a fragment: an existing one is updated, not created.
    /// </summary>
    public enum FragmentOpenMode
    {
        Existing = 0
    }
}
