/*
 * Command that looks up a page by name in the context's document and stores the first match, or
 * null, in the context's PageHolder. CanExecute requires a non-blank name and a non-null document,
 * and Execute again skips a null document.
 */
using System;
using System.Windows.Input;
using System.Linq;
using TFlex.Model;

namespace App.Controls
{
	internal class SelectPageCommand : ICommand
	{
		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object b)
		{
			PageSelectionContext context = b as PageSelectionContext;
			return context != null && !string.IsNullOrWhiteSpace(context.GetName()) && (object)context.GetDocument() != null;
		}

		public void Execute(object b)
		{
			SelectPageCommand.PageNameMatcher matcher = new SelectPageCommand.PageNameMatcher();
			matcher.selection = (b as PageSelectionContext);
			if (matcher.selection != null)
			{
				Document document = matcher.selection.GetDocument();
				if ((object)document == null)
				{
					return;
				}
				// Both names are lowered before comparing, so "Sheet 1" matches "SHEET 1"; with no
				// match, null is assigned and any earlier page is replaced.
				Page page = document.GetPages().FirstOrDefault(new Func<Page, bool>(matcher.MatchesPageName));
				matcher.selection.GetPageHolder().AssignPage(page);
			}
		}

		private sealed class PageNameMatcher
		{
			internal bool MatchesPageName(Page b)
			{
				return b.Name.ToLower() == this.selection.GetName().ToLower();
			}

			public PageSelectionContext selection;
		}
	}
}
