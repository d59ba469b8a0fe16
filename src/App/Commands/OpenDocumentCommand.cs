/*
 * Command that takes an OpenDocumentRequest, opens the file at its path through a private
 * DocumentOpener and puts the result in the request's DocumentHolder, where the caller reads it
 * after Execute.
 */
using System;
using System.Windows.Input;
using App.Controls;
using TFlex.Model;

namespace App.Commands
{
	internal class OpenDocumentCommand : ICommand
	{
		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object b)
		{
			OpenDocumentRequest request = b as OpenDocumentRequest;
			return request != null && !string.IsNullOrWhiteSpace(request.GetPath());
		}

		public void Execute(object b)
		{
			OpenDocumentRequest request = b as OpenDocumentRequest;
			if (request != null)
			{
				// The opener returns null for a blank path or a failed temp copy, and that null is
				// still assigned to the holder.
				Document doc = this.documentOpener.OpenDocument(request.GetPath(), request.GetIncludeDimensions());
				request.GetDocumentHolder().AssignDocument(doc);
			}
		}

		private readonly DocumentOpener documentOpener = new DocumentOpener();
	}
}
