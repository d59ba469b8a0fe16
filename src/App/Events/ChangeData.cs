namespace App.Events
{
    /// <summary>
    /// Payload of a change notification: it is passed on as given and nothing reads
    /// members of it.
    /// </summary>
    public class ChangeData
    {
    }
}
