using System;

namespace A
{
    /// <summary>
    /// 006's command object of its WPF buttons: 027's RelayCommand (run the action; can-execute by the
    /// predicate) under the name 006's angle row uses.
    /// </summary>
    public class DelegateCommand : FavoriteContracts.RelayCommand
    {
        public DelegateCommand(Action<object> execute, Func<object, bool> canExecute = null) : base(execute, canExecute)
        {
        }
    }
}
