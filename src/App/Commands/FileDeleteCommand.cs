/*
 * Command that deletes the file whose path string is its parameter; CanExecute refuses null,
 * non-string and empty values, while Execute checks only that the parameter is a string.
 */
using System;
using System.IO;
using System.Windows.Input;

namespace App.Commands
{
	internal class FileDeleteCommand : ICommand
	{
		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object b)
		{
			string text = b as string;
			return text != null && !string.IsNullOrEmpty(text);
		}

		public void Execute(object b)
		{
			string text = b as string;
			if (text != null)
			{
				File.Delete(text);
			}
		}
	}
}
