/*
 * Mutable slot that SelectPageCommand fills; GetPage returns null until assigned or when no page
 * matched.
 */
using TFlex.Model;

namespace App.Controls
{
	internal class PageHolder
	{
		private void SetPage(Page value)
		{
			this.page = value;
		}

		public void AssignPage(Page b)
		{
			this.SetPage(b);
		}

		public Page GetPage()
		{
			return this.page;
		}

		private Page page;
	}
}
