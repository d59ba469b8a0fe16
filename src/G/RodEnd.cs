namespace G
{
    /// <summary>
    /// Which end of a rod a cut is for: its start, its end, or the end nearest a joint point (c, G).
    /// </summary>
    public enum RodEnd
    {
        A,
        B,
        c,
        G,
        // 039's names: the end nearest the joint point (as c), and the end a plane is met nearest to (either end).
        Both = 4,
        PerpendicularMode = c,
        // 006's name (the path builder cuts two rails meeting at a corner each at its end nearest the joint).
        Trim = c
    }
}
