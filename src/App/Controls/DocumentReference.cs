/*
 * Keeps a document only as a GUID, taken once in the constructor, and searches
 * TFlex.Application.Documents for it on each read of Document; an empty GUID yields null.
 */
using System;

using TFlex.Model;

namespace App.Controls
{
	public abstract class DocumentReference
	{
		// идентификатор документа
		private Guid _documentGuid;

		public Document Document
		{
			get
			{
				if (_documentGuid != Guid.Empty)
				{
					return global::a.DocumentSearch.FindByGuid(TFlex.Application.Documents, _documentGuid);
				}
				return null;
			}
		}

		public DocumentReference(Document document)
		{
			string guid = global::a.UnitScale.GetDocumentGuid(document).ToString();
			if (!string.IsNullOrEmpty(guid))
			{
				_documentGuid = Guid.Parse(guid);
			}
			else
			{
				_documentGuid = Guid.Empty;
			}
		}
	}
}
