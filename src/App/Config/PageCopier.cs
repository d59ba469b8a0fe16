/*
 * Copies the outlines collected from a named source page onto a new destination page, optionally
 * rotated, within one document transaction. CopyPattern sets each outline's pattern name, gets a
 * fresh page from GetNewPage, then adds the outlines as sources of a MoveCopy. An exception
 * cancels the changes; otherwise they are committed.
 */
using System;
using TFlex.Model;
using TFlex.Model.Model2D;
using App.Controls;
using App.Model.Processing;
using Localization2;
using ResourceStrings = Localization2.ResourceStrings;

namespace App.Config
{
	public class PageCopier
	{
		public bool CopyPattern(Document doc, string srcPageName, string dstPageName, double angle = 0)
		{
			bool result = true;

			Page srcPage = TFlexExtensions.FindPageByName(doc, srcPageName);
			// A missing source page returns false without opening a transaction.
			if (srcPage != null)
			{
				PageOutlineSet outlineSet = new PageOutlineSet(srcPage);
				bool needCancel = false;

				doc.BeginChanges(ResourceStrings.GetPatternCopyTransactionName());
				try
				{
					outlineSet.ForEachOutline(outline => outline.PatternName = ResourceStrings.GetPatternName());
					Page dstPage = GetNewPage(doc, dstPageName);
					if (dstPage != null)
					{
						MoveCopy moveCopy = new MoveCopy(doc);
						moveCopy.Page = dstPage;
						outlineSet.ForEachOutline(outline => moveCopy.AddSource(outline));
						moveCopy.Angle = new Parameter(angle);
						moveCopy.Regenerate(false);
						moveCopy.Explode(false);
					}
					else
					{
						// This path cancels the changes but still returns true; only a missing
						// source page or an exception returns false.
						needCancel = true;
					}
				}
				catch (Exception)
				{
					needCancel = true;
					result = false;
				}
				finally
				{
					if (needCancel)
					{
						doc.CancelChanges();
					}
					else
					{
						doc.EndChanges();
					}
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		private static Page GetNewPage(Document doc, string pageName)
		{
			Page result = null;
			foreach (Page page in doc.GetPages())
			{
				// The match ignores case, so "Sheet" replaces "sheet"; only the first match is
				// taken.
				if (page.Name.ToLower() == pageName.ToLower())
				{
					result = page;
					break;
				}
			}

			if (result != null)
			{
				// Deleting the old page together with its objects means the copy always lands on
				// an empty page under the requested name.
				doc.DeletePage(result, new DeleteOptions() { DeletePageObjects = true, Silent = true });
				result = null;
			}

			result = new Page(doc, PageType.Normal);
			result.Name = pageName;
			result.Regenerate(false);
			return result;
		}
	}
}
