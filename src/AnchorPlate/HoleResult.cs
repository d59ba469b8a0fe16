namespace AnchorPlate
{
    /// <summary>
    /// What a picked operation is as a hole an anchor plate can be set on: a hole, an anchor's bolt (the anchor the
    /// command inserts) or the bolts of a plate's layout; or none.
    /// </summary>
    public enum HoleResult
    {
        None,
        Hole,
        Hole_ANCHOR_BOLT,
        Hole_N_BOLT
    }
}
