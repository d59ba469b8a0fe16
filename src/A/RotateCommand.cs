using System;

namespace A
{
    /// <summary>The rotate button's command of 013's angle row: 006's DelegateCommand (027's RelayCommand).</summary>
    internal class RotateCommand : DelegateCommand
    {
        public RotateCommand(Action<object> execute, Func<object, bool> canExecute) : base(execute, canExecute)
        {
        }
    }
}
