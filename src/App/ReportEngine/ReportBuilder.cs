/*
 * Fills report pages copied from a template into a target document. CreateContext parses the page
 * text, with each table replaced by a numbered marker, into tags and turns each tag into an
 * Element task. BuildPagedReport runs every task against a stack of product items and copies a
 * fresh template page while items remain, then processes, validates and numbers all collected
 * pages. StripNonTableText cuts the text around the tables on each copied page after parsing.
 */
using System;

using System.Collections.Generic;

using System.Linq;

using System.Text.RegularExpressions;

using App.Reports.Strings;
using FileNameParts = E.FileNameParts;

using TFlex;

using TFlex.Model;

using TFlex.Model.Model2D;



namespace App.ReportEngine

{

	public class ReportBuilder

	{

		/// <summary>
		/// Null until CreateContext has run.
		/// </summary>
		public ReportContext Context()

		{

			return this.currentContext;

		}



		private void SetContext(ReportContext value)

		{

			this.currentContext = value;

		}



		public ReportBuilder(Document sourceDocument, Document targetDocument)

		{

			this.sourceDocument = sourceDocument;

			this.targetDocument = targetDocument;

		}



		/// <summary>
		/// Skips a page whose ID is already listed, so each page is named and numbered only once.
		/// </summary>
		private void AddPage(Page page, List<Page> pages)

		{

			if (pages.Find(existing => existing.ID == page.ID) != null)

			{

				return;

			}

			pages.Add(page);

		}



		/// <summary>
		/// Copies, parses and strips the template without running any task; a ReportException is
		/// logged to the target's diagnostics and EndEdit still runs.
		/// </summary>
		public void BuildReport(IEnumerable<IProductItem> items, ParameterStore variant)

		{

			_ = TFlex.Application.ActiveMainWindow;

			RichText richText = this.CopyTemplate(this.targetDocument, this.sourceDocument);

			if (richText == null)

			{

				return;

			}

			richText.BeginEdit();

			try

			{

				this.reportContext = this.CreateContext(richText, items.ToArray<IProductItem>());

				this.StripNonTableText(richText);

			}

			catch (ReportException su)

			{

				this.targetDocument.Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Error, su.Message));

			}

			finally

			{

				richText.EndEdit();

			}

			Table? firstTable = richText.GetFirstTable();

			while (firstTable != null)

			{

				firstTable = richText.GetNextTable(firstTable.Value);

			}

		}



		/// <summary>
		/// Returns early when there are no items or no page was copied, and also after logging a
		/// ReportException raised while parsing.
		/// </summary>
		public void BuildPagedReport(IProductItem[] items, ParameterStore variant)

		{

			List<Page> list = new List<Page>();

			if (items.Length == 0)

			{

				return;

			}

			TFlex.MainWindow mainWindow = TFlex.Application.ActiveMainWindow;

			RichText richText = this.CopyTemplate(this.targetDocument, this.sourceDocument);

			if (richText == null)

			{

				return;

			}

			this.AddPage(richText.Page, list);

			richText.BeginEdit();

			try

			{

				this.reportContext = this.CreateContext(richText, items);

				this.StripNonTableText(richText);

			}

			catch (ReportException su)

			{

				this.targetDocument.Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Error, su.Message));

				return;

			}

			finally

			{

				richText.EndEdit();

			}

			// Positions are one-based: the third item gets Index(3).
			for (int i = 0; i < items.Length; i++)

			{

				items[i].Index(i + 1);

			}

			foreach (Element sw in this.reportContext.Tasks())

			{

				SourceStack remaining = new SourceStack(items);

				int num = remaining.Count();

				mainWindow.StatusBar.UnlockProgress();

				mainWindow.StatusBar.StartProgress((uint)items.Length, 1U);

				mainWindow.StartWaitCursor();

				while (remaining.Count() > 0)

				{

					richText.BeginEdit();

					richText.AutoUpdate = false;

					Element task = sw;

					// Each pass gets a new context on the current page with ordinal 0 and the
					// shared stack; the loop relies on the stack's count falling between passes.
					ExecutionContext context = new ExecutionContext();

					context.Bag(variant);

					context.Target(richText);

					context.Ordinal(0);

					context.Parts(remaining);

					task.Run(context);

					sw.ApplyRecursive();

					richText.Deselect();

					richText.SetCursor(PositionProperties.Start);

					richText.EndEdit();

					richText.Regenerate(false);

					if (remaining.Count() > 0)

					{

						// Steps once per item used in this pass: with 10 items before the pass and
						// 6 left after it, it steps 4 times.
						for (int j = num - remaining.Count(); j > 0; j--)

						{

							mainWindow.StatusBar.StepProgress();

						}

						// Remaining items go onto a new template copy, which the next pass
						// targets.
						richText = this.CopyTemplate(this.targetDocument, this.sourceDocument);

						this.AddPage(richText.Page, list);

						richText.BeginEdit();

						richText.Deselect();

						richText.SetCursor(PositionProperties.Default);

						this.StripNonTableText(richText);

						richText.EndEdit();

					}

					// A pass that leaves the count unchanged ends the loop, so the loop cannot
					// repeat forever.
					if (num == remaining.Count())

					{

						break;

					}

					num = remaining.Count();

				}

				mainWindow.StatusBar.EndProgress();

				mainWindow.StatusBar.LockProgress();

				mainWindow.EndWaitCursor();

			}

			// Process runs only after all pages exist; the change set is then closed and reopened
			// before ValidateTree runs.
			foreach (Element sw2 in this.reportContext.Tasks())

			{

				sw2.Process();

			}

			this.targetDocument.EndChanges();

			this.targetDocument.BeginChanges(StringTable.GetText184());

			foreach (Element sw3 in this.reportContext.Tasks())

			{

				sw3.ValidateTree();

			}

			ICollection<Fragment> fragments = this.targetDocument.GetFragments();

			// Names pages by their one-based order. On fragments placed on this page whose path
			// contains FileNameParts.Bv() and that have both variables, it sets the variables to
			// the page number and the page total, e.g. 2 and 3 on the second of three pages.
			for (int k = 0; k < list.Count; k++)

			{

				list[k].Name = DocumentationPlugin.settingsCaption + StringTable.GetText5() + (k + 1).ToString();

				foreach (Fragment fragment in fragments)

				{

					if (fragment.FilePath.Contains(FileNameParts.Bv()) && fragment.Page == list[k])

					{

						FragmentVariableValue variableValue = fragment.GetVariableValue(StringTable.GetText185(), true);

						FragmentVariableValue variableValue2 = fragment.GetVariableValue(StringTable.GetText186(), true);

						if (variableValue != null && variableValue2 != null)

						{

							variableValue.TextValue = (k + 1).ToString();

							variableValue2.TextValue = list.Count.ToString();

						}

					}

				}

			}

		}



		/// <summary>
		/// Leaves a page without tables unchanged. Otherwise it deletes the text before the first
		/// table. For each later table it inserts the separator at the previous table's offset and
		/// deletes from there to just before that table. Finally it deletes from the last table's
		/// offset to the end.
		/// </summary>
		private void StripNonTableText(RichText richText)

		{

			Table? firstTable = richText.GetFirstTable();

			Table? value = firstTable;

			if (firstTable == null)

			{

				return;

			}

			richText.CursorPosition = 0;

			int tablePosition = richText.GetTablePosition(firstTable.Value);

			richText.SetSelection(0, tablePosition - 1);

			richText.Delete();

			richText.Deselect();

			// Offsets are read again after each edit because inserts and deletes shift the tables
			// that follow.
			int num = richText.GetTablePosition(firstTable.Value);

			for (Table? nextTable = richText.GetNextTable(firstTable.Value); nextTable != null; nextTable = richText.GetNextTable(nextTable.Value))

			{

				value = nextTable;

				richText.CursorPosition = num;

				richText.InsertText(StringTable.GetText187());

				int tablePosition2 = richText.GetTablePosition(nextTable.Value);

				richText.SetSelection(num, tablePosition2 - 1);

				richText.Delete();

				richText.Deselect();

				num = richText.GetTablePosition(nextTable.Value);

			}

			if (value == null)

			{

				return;

			}

			int tablePosition3 = richText.GetTablePosition(value.Value);

			// Skips the trailing delete when the last table sits at or past the last character.
			if ((long)(richText.TextLength - 1U) <= tablePosition3)

			{

				return;

			}

			richText.SetCursor(PositionProperties.Start);

			richText.SetSelection(tablePosition3, (int)richText.TextLength - 1);

			richText.Delete();

		}



		private void TrimToTables(RichText richText)

		{

			for (int i = 0; i < this.reportContext.TablePositions().Count; i++)

			{

				Table table = richText.GetTableByIndex((uint)i);

				int tablePosition = richText.GetTablePosition(table);

				if (tablePosition > i)

				{

					richText.Deselect();

					richText.SetCursor(PositionProperties.Default);

					richText.SetSelection(0, tablePosition - 1);

					richText.Delete();

					richText.Deselect();

					richText.SetSelection(0, 0);

					richText.Delete();

				}

			}

			richText.Deselect();

			richText.SetCursor(PositionProperties.Default);

			Table? lastTable = null;

			for (Table? firstTable = richText.GetFirstTable(); firstTable != null; firstTable = richText.GetNextTable(firstTable.Value))

			{

				lastTable = firstTable;

			}

			if (lastTable == null)

			{

				return;

			}

			int tablePosition2 = richText.GetTablePosition(lastTable.Value);

			if ((long)(richText.TextLength - 1U) <= tablePosition2)

			{

				return;

			}

			richText.Deselect();

			richText.SetCursor(PositionProperties.Start);

			richText.SetSelection(tablePosition2, (int)richText.TextLength - 1);

			richText.Delete();

		}



		private RichText CopyTemplate(Document target, Document source)

		{

			return ProductStructureReportSupport.CopyReportTemplateIntoDocument(target, source);

		}



		/// <summary>
		/// Copies the items into a new list and makes the context current before parsing;
		/// ParseTemplate may throw ReportException.
		/// </summary>
		public ReportContext CreateContext(RichText body, IProductItem[] items)

		{

			ReportContext st = new ReportContext();

			st.SetBody(body);

			st.SetObjects(new List<IProductItem>());

			st.Objects().AddRange(items);

			this.SetContext(st);

			this.ParseTemplate(st);

			return st;

		}



		public void ProcessTask(ExecutionContext context)

		{

		}



		private void ParseTemplate(ReportContext context)

		{

			// Offsets are read first because the template text marks each table by its offset.
			context.SetTablePositions(this.GetTablePositions(context.Body()));

			context.SetTemplateText(this.BuildTemplateText(context.Body(), context.TablePositions()));

			List<TagNode> list = new List<TagNode>();

			int num;

			// The text is unescaped and trimmed, three strings are replaced by GetText30, and it
			// is trimmed again.
			string value = Regex.Unescape(context.TemplateText().Trim()).Replace(StringTable.GetText188(), StringTable.GetText30()).Replace(StringTable.GetText189(), StringTable.GetText30()).Replace(StringTable.GetText190(), StringTable.GetText30()).Trim();

			int length = value.Length;

			int num2 = 0;

			TagNode sx;

			// Parse returns one tag and the length it consumed, which is cut off and counted.
			// Parsing stops when no tag is found, the rest is empty or the count reaches the
			// length minus one.
			do

			{

				sx = TagNode.Parse(value, out num);

				if (sx != null)

				{

					list.Add(sx);

					value = value.Substring(num);

					num2 += num;

				}

			}

			while (sx != null && num2 < length - 1 && !string.IsNullOrEmpty(value));

			List<Element> tasks = new List<Element>();

			// A tag with no matching Element throws, with ErrorPrefix and the tag name in the
			// message.
			list.ForEach(tag => tasks.Add(Element.CreateFromTag(tag) ?? throw new ReportException(ErrorPrefix + StringTable.GetText5() + tag.TagName())));

			context.SetTasks(tasks);

		}



		/// <summary>
		/// Replaces each table with a marker holding its zero-based number. With offsets 5 and 20
		/// it joins text 0 to 4, marker 0, text 5 to 19, marker 1, then text from 20 to the end.
		/// Without tables the whole text is returned.
		/// </summary>
		private string BuildTemplateText(RichText richText, List<int> tablePositions)

		{

			string text = string.Empty;

			richText.Deselect();

			richText.SetCursor(PositionProperties.Default);

			int offset = 0;

			if (tablePositions.Count > 0)

			{

				int tableNumber = 0;

				tablePositions.ForEach(position =>

				{

					text += richText.GetText(offset, position - 1);

					text = text + StringTable.GetText271() + tableNumber.ToString() + StringTable.GetText272();

					offset = position;

					tableNumber++;

				});

				if (offset < richText.TextLength)

				{

					text += richText.GetText(offset, (int)richText.TextLength - 1);

				}

			}

			else

			{

				text = richText.TextValue;

			}

			return text;

		}



		/// <summary>
		/// Walking from the first table to each next one gives offsets in document order; an empty
		/// list means there are no tables.
		/// </summary>
		private List<int> GetTablePositions(RichText richText)

		{

			richText.Deselect();

			richText.SetCursor(PositionProperties.Default);

			List<int> list = new List<int>();

			Table? firstTable = richText.GetFirstTable();

			if (firstTable != null)

			{

				list.Add(richText.GetTablePosition(firstTable.Value));

				for (Table? nextTable = richText.GetNextTable(firstTable.Value); nextTable != null; nextTable = richText.GetNextTable(nextTable.Value))

				{

					list.Add(richText.GetTablePosition(nextTable.Value));

				}

			}

			return list;

		}



		private TFlex.Model.Document sourceDocument;



		private TFlex.Model.Document targetDocument;



		/// <summary>
		/// Set by the Build methods from CreateContext's result; its tasks drive BuildPagedReport.
		/// </summary>
		private ReportContext reportContext;



		private ReportContext currentContext;



		/// <summary>
		/// Start of the message thrown for a tag with no matching Element.
		/// </summary>
		private static readonly string ErrorPrefix = E.ErrorMessages.aL();

	}

}
