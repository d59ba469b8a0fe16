namespace a
{
    /// <summary>
    /// The layout a preset panel's table is built with (its callers pass a new one and read
    /// nothing of it; 024's table lays its rows out itself).
    /// </summary>
    public class DefaultLayout
    {
    }
}
