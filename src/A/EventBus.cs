namespace A
{
    /// <summary>
    /// 009's name for the stairs model's change notifier (000_Shared's ChangeNotifier, which 057's model sends its
    /// changes through): the one instance 009's module binds, handed to the model and to the panels alike.
    /// </summary>
    public class EventBus : ChangeNotifier
    {
    }
}
