using System;

namespace A
{
    /// <summary>
    /// Hands change messages of the stairs model to its subscribers (057's
    /// StraightStairs and StaircaseFavoriteState send with A(sender, message); 009's panels, which name it EventBus,
    /// subscribe with A(handler) or Subscribe and send with Publish). Every handler gets every message, in the order
    /// they subscribed.
    /// </summary>
    public class ChangeNotifier
    {
        private EventHandler<MessageEventArgs> handlers;

        public void A(EventHandler<MessageEventArgs> handler)
        {
            handlers += handler;
        }

        public void A(object sender, IChangeMessage message)
        {
            handlers?.Invoke(sender, new MessageEventArgs(message));
        }

        public void Subscribe(EventHandler<MessageEventArgs> handler) => A(handler);

        public void Publish(object sender, IChangeMessage message) => A(sender, message);
    }
}
