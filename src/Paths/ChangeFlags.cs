namespace Paths
{
    /// <summary>
    /// What differs between two profile settings (FragmentMath.CompareFragmentFlags): the shape, the placement, or
    /// both. Powers of two, so they combine. Not the App.Ranges flags of the same name.
    /// </summary>
    [System.Flags]
    public enum ChangeFlags : int
    {
        None = 0,
        Shape = 1,
        Placement = 2,
    }
}
