/*
 * Keeps a combined list of change handlers that threads can add to or remove from without locks,
 * and calls every registered handler when a change is raised.
 */
using System;
using System.Threading;

namespace App.Events
{
    class ChangeNotifier : IChangeNotifier
    {
        private EventHandler<ChangeEventArgs> changed;

        public void AddChangedHandler(EventHandler<ChangeEventArgs> value)
        {
            var orig = changed;
            EventHandler<ChangeEventArgs> prev;
            // Retries until no other thread replaced the delegate between the read and the
            // exchange, so concurrent adds or removes are not lost.
            do
            {
                prev = orig;
                var handler = (EventHandler<ChangeEventArgs>)Delegate.Combine(prev, value);
                orig = Interlocked.CompareExchange(ref changed, handler, prev);
            } while (orig != prev);
        }

        public void RemoveChangedHandler(EventHandler<ChangeEventArgs> value)
        {
            var orig = changed;
            EventHandler<ChangeEventArgs> prev;
            do
            {
                prev = orig;
                var handler = (EventHandler<ChangeEventArgs>)Delegate.Remove(prev, value);
                orig = Interlocked.CompareExchange(ref changed, handler, prev);
            } while (orig != prev);
        }

        public void RaiseChanged(object sender, ChangeData data)
        {
            // The field is read once here, so raising with no handlers does nothing.
            changed?.Invoke(sender, new ChangeEventArgs(data));
        }
    }
}
