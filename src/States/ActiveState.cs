namespace States
{
    /// <summary>
    /// How a bolted connection's mark takes part in the mating-part build: only an active
    /// mark joins the build with priority; an "always" mark has priority in every case.
    /// </summary>
    public enum ActiveState
    {
        None,
        Active,
        Always,
        // The bolted-connection command's names of a bolt's thread: threaded into the part (Active), or through a
        // clearance hole (Always), as 018's mating-part builder compares them.
        Threaded = Active,
        Clearance = Always
    }
}
