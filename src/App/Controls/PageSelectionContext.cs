/*
 * Parameter object for SelectPageCommand: the page name to search for, the document to search, and
 * a new PageHolder through which the found page is handed back.
 */
using TFlex.Model;

namespace App.Controls
{
	internal class PageSelectionContext
	{
		public string GetName()
		{
			return this.name;
		}

		public Document GetDocument()
		{
			return this.document;
		}

		public PageHolder GetPageHolder()
		{
			return this.pageHolder;
		}

		public PageSelectionContext(string b, Document c)
		{
			this.name = b;
			this.document = c;
			this.pageHolder = new PageHolder();
		}

		private readonly string name;

		private readonly Document document;

		private readonly PageHolder pageHolder;
	}
}
