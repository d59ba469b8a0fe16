/*
 * Defines how callers subscribe, unsubscribe and broadcast change events carrying ChangeData to
 * handlers.
 */
using System;

namespace App.Events
{
    public interface IChangeNotifier
    {
        void AddChangedHandler(EventHandler<ChangeEventArgs> handler);
        void RemoveChangedHandler(EventHandler<ChangeEventArgs> handler);
        void RaiseChanged(object sender, ChangeData data);
    }
}
