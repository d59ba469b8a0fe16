using System;

namespace M
{
    /// <summary>
    /// Events of one kind the railings plug-in listens to while it runs: Subscribe at its start, Unsubscribe when it is
    /// disposed; Publish hands an event to the handlers (Received) only while subscribed.
    /// </summary>
    public class EventHub<T>
    {
        public bool IsSubscribed { get; private set; }

        public void Subscribe() => IsSubscribed = true;

        public void Unsubscribe() => IsSubscribed = false;

    }
}
