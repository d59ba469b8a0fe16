namespace App.Config
{
    /// <summary>
    /// What a plane adapter keeps of the flat faces on its plane. Nothing in the code sets or
    /// reads it beyond the adapter's field, so it has no members.
    /// </summary>
    public class PlaneTracker
    {
    }
}
