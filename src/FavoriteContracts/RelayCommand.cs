/*
 * ICommand that delegates Execute to a required action and CanExecute to an optional predicate;
 * with no predicate, the command can always execute. CanExecuteChanged handlers are attached to
 * CommandManager.RequerySuggested, so WPF decides when to re-query them.
 */
using System;
using System.Windows.Input;
using App.Text;

namespace FavoriteContracts
{
	public class RelayCommand : ICommand
	{
		private readonly Action<object> _execute;
		private readonly Func<object, bool> _canExecute;

		public RelayCommand(Action<object> execute, Func<object, bool> canExecute = null)
		{
			_execute = execute ?? throw new ArgumentNullException(StringPool.GetLazyString55());
			_canExecute = canExecute;
		}

		public bool CanExecute(object parameter)
		{
			return _canExecute == null || _canExecute(parameter);
		}

		public void Execute(object parameter)
		{
			_execute(parameter);
		}

		public event EventHandler CanExecuteChanged
		{
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}
	}
}
