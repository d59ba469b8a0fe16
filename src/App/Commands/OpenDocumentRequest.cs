/*
 * Immutable parameter object for OpenDocumentCommand: a path, a flag that makes DocumentOpener
 * move dimensions onto a hidden layer, and a holder for the opened document.
 */
using App.Controls;

namespace App.Commands
{
	internal class OpenDocumentRequest
	{
		public string GetPath()
		{
			return this.path;
		}

		public bool GetIncludeDimensions()
		{
			return this.includeDimensions;
		}

		public DocumentHolder GetDocumentHolder()
		{
			return this.documentHolder;
		}

		public OpenDocumentRequest(string b, bool c)
		{
			this.path = b;
			this.includeDimensions = c;
			// Each request gets its own holder, so results of separate opens never overwrite each
			// other.
			this.documentHolder = new DocumentHolder();
		}

		private readonly string path;

		private readonly bool includeDimensions;

		private readonly DocumentHolder documentHolder;
	}
}
