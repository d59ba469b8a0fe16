/*
 * Finds the first document whose GUID text attribute, the one written by
 * DocumentExtensions.SetDocumentGuid, equals the given GUID's default string form as text; gives
 * null when none matches.
 */
using System;
using System.Linq;
using TFlex;
using TFlex.Model;
using Resources2;

namespace App.Controls
{
	public static class DocumentsExtensions
	{
		public static Document FindDocumentByGuid(this TFlex.Model.Documents b, Guid c)
		{
			DocumentsExtensions.GuidFilter filter = new DocumentsExtensions.GuidFilter();
			filter.guid = c;
			return b.FirstOrDefault(new Func<Document, bool>(filter.MatchesGuid));
		}

		private sealed class GuidFilter
		{
			internal bool MatchesGuid(Document b)
			{
				return b.GetAttributes().GetTextAttribute(Labels.U()) == this.guid.ToString();
			}

			public Guid guid;
		}
	}
}
