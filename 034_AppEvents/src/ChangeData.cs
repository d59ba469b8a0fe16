namespace App.Events
{
    /// <summary>
    /// Payload of a change notification (written for the build: the class is not in the repo; it is passed on as given and
    /// nothing reads members of it).
    /// </summary>
    public class ChangeData
    {
    }
}
