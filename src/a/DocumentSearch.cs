using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;

namespace a
{
	/// <summary>Finds an open document again.</summary>
	public static class DocumentSearch
	{
		/// <summary>The document of the given Guid among the given ones; null when it is not open.</summary>
		public static Document FindByGuid(IEnumerable<Document> documents, Guid guid)
		{
			return documents?.FirstOrDefault(document => document != null && document.Guid == guid);
		}
	}
}
