namespace States
{
    /// <summary>
    /// How a bolted connection's mark takes part in the mating-part build (written from 018's callers): only an active
    /// mark joins the build with priority; an "always" mark has priority in every case.
    /// </summary>
    public enum ActiveState
    {
        None,
        Active,
        Always
    }
}
