/*
 * Declares a source of ValueChanged events that carry VariableSetEventArgs, together with a
 * NotifyChange method.
 */
namespace App.Controls
{
    using global::System;
    using global::App.Commands;

    public interface IChangeNotifier
    {
        event EventHandler<VariableSetEventArgs> ValueChanged;
        void NotifyChange();
    }
}
