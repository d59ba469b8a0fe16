namespace A
{
    /// <summary>
    /// A message sent through the change notifier (057's change messages
    /// implement it and are told apart by their type; 009's panels switch on the type they receive).
    /// </summary>
    public interface IChangeMessage
    {
    }
}
