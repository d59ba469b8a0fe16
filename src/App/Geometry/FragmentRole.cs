namespace App.Geometry
{
    /// <summary>
    /// A primary fragment keeps a linked secondary copy; the copy has the secondary role.
    /// </summary>
    public enum FragmentRole
    {
        Single = 0,
        Primary = 1,
        Secondary = 2
    }
}
