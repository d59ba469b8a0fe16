/*
 * Command that closes the Document passed as its parameter. It first cancels any change
 * transaction still open on that document. Any other parameter is refused by CanExecute and
 * ignored by Execute.
 */
using System;
using System.Windows.Input;
using TFlex.Model;

namespace App.Commands
{
	internal class DocumentCloseCommand : ICommand
	{
		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object b)
		{
			return b is Document;
		}

		public void Execute(object b)
		{
			Document document = b as Document;
			if ((object)document != null)
			{
				if (document.IsChanging())
				{
					document.CancelChanges();
				}
				document.Close();
			}
		}
	}
}
