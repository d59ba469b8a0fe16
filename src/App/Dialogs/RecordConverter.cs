/*
 * Builds a StoredItem from an ExportContext. It parses the context id into a Guid, copies named
 * parameter values into the text fields, and parses two of those values as enums. It reads four
 * optional entries as strings and appends each ItemValue's af to the item's values. Any exception
 * reaches the caller, so no partly filled item is returned.
 */
using System;
using A;
using App.Fragments;
using App.Config;
using App.Model.Processing;

namespace App.Dialogs
{
	public sealed class RecordConverter : IConverter<ExportContext, StoredItem>
	{
		public StoredItem Convert(ExportContext context)
		{
			StoredItem item = new StoredItem();
			try
			{
				// The id is parsed first, so a malformed id throws before any field is set.
				item.SetId(new Guid(context.aI));
				item.SetTitle(context.GetParameterValue(Localization2.ResourceStrings.adH()));
				item.SetCode(context.GetParameterValue(Localization2.ResourceStrings.adh()));
				item.SetLabel(context.GetParameterValue(Localization2.ResourceStrings.adI()));
				// Enum.Parse is case-sensitive and throws on unknown names.
				item.SetKind((ConnectorGroup)Enum.Parse(typeof(ConnectorGroup), context.GetParameterValue(Localization2.ResourceStrings.adi())));
				item.SetCategory((ConnectorType)Enum.Parse(typeof(ConnectorType), context.GetParameterValue(Localization2.ResourceStrings.adJ())));
				item.SetDescription(context.GetParameterValue(Localization2.ResourceStrings.adj()));
				item.SetNote(context.GetParameterValue(Localization2.ResourceStrings.adK()));
				// The ?. and as string turn a missing entry or a non-string value into null
				// instead of an exception.
				item.SetPath((context.FindEntry(Localization2.ResourceStrings.adk())?.Value as string));
				item.SetSource((context.FindEntry(Localization2.ResourceStrings.adL())?.Value as string));
				item.SetOwner((context.FindEntry(Localization2.ResourceStrings.adl())?.Value as string));
				item.SetTag((context.FindEntry(Localization2.ResourceStrings.adM())?.Value as string));
				// Values are appended in the order context.aH enumerates them.
				foreach (ItemValue value in context.aH)
				{
					item.GetValues().Add(value.af);
				}
			}
			catch (Exception)
			{
				throw;
			}
			// Reached only when every field was converted.
			return item;
		}
	}
}
