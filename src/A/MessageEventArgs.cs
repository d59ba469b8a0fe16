using System;

namespace A
{
    /// <summary>
    /// Carries one change message to the notifier's handlers (009's handlers read the message with A()).
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        private readonly IChangeMessage message;

        public MessageEventArgs(IChangeMessage message)
        {
            this.message = message;
        }

        public IChangeMessage A() => message;

        /// <summary>The same, under the name 009's panels read it by.</summary>
        public IChangeMessage Message() => message;

        public IChangeMessage GetMessage() => message;
    }
}
