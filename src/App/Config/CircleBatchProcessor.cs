/*
 * Opens each queued document, surrounds a copied pattern page with a circle outline, adds rotated
 * copies of that page, then marks the queued export contexts as processed. ProcessDocuments loops
 * over documentEntries, whose keys are the file paths it opens, and calls the static DrawOutlines
 * for each one. DrawOutlines uses separate change blocks in a fixed order: copy the source page,
 * add the circle, then copy the pattern once per rotation angle. results is cleared at the start
 * of every ProcessDocuments run, and GetResults returns an array copy of it.
 */
namespace App.Config
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using TFlex.Model;
	using TFlex.Model.Model2D;
	
	
	public class CircleBatchProcessor
	{
		
		private Dictionary<string, List<A.ExportContext>> documentEntries = new Dictionary<string, List<A.ExportContext>>();
		
		private List<A.ExportContext> results = new List<A.ExportContext>();
		
		/// <summary>
		/// Holds the multiples of 15 from 0 to 345, which is 24 angles; 360 is excluded because it
		/// would repeat 0.
		/// </summary>
		private static readonly int[] rotationAngles = Enumerable.Range(0, 345 + 1).Where(angle => angle % 15 == 0).ToArray<int>();
		
		private bool isEnabled = true;
		
		private static readonly string patternPageName = Localization2.ResourceStrings.PatternPageName();
		
		public A.ExportContext[] GetResults()
		{
			return this.results.ToArray();
		}
		
		public bool HasDocuments()
		{
			return this.documentEntries.Count > 0;
		}
		
		public bool IsEnabled()
		{
			return this.isEnabled;
		}
		
		public void SetEnabled(bool value)
		{
			this.isEnabled = value;
		}
		
		public static void DrawOutlines(Document document)
		{
			document.BeginChanges(Localization2.ResourceStrings.DrawUndoName());
			// Deletes copy outlines that are missing their page, source or copy operation before
			// any new copies are made.
			CircleBatchProcessor.DeleteDanglingCopies(document);
			try
			{
				PageCopier pageCopier = new PageCopier();
				pageCopier.CopyPattern(document, Localization2.ResourceStrings.SourcePageName(), CircleBatchProcessor.patternPageName, 0d);
				// The copy is applied and its change block closed before the pattern page is
				// looked up by name below.
				document.ApplyChanges();
				document.EndChanges();
				TFlex.Model.Page page = App.Model.Processing.TFlexExtensions.FindPageByName(document, CircleBatchProcessor.patternPageName);
				App.Controls.PageOutlineSet outlineSet = new App.Controls.PageOutlineSet(page);
				TFlex.Drawing.Rectangle rectangle = outlineSet.GetBoundRect();
				// The radius is half the bounding rectangle's diagonal. A rectangle 80 wide and 60
				// high gives sqrt(30² + 40²) = 50, which is enough to contain the rectangle at any
				// rotation about its centre.
				double num = rectangle.Height / 2.0;
				double num2 = rectangle.Width / 2.0;
				double num3 = Math.Sqrt(num * num + num2 * num2);
				Layer layer = null;
				// Takes the first layer with the outline layer name; if no layer matches, the
				// circle keeps its default layer.
				foreach (Layer layer2 in document.GetLayers())
				{
					if (layer2.Name == Localization2.ResourceStrings.OutlineLayerName())
					{
						layer = layer2;
						break;
					}
				}
				document.BeginChanges(Localization2.ResourceStrings.CircleUndoName());
				CircleOutline circleOutline = new CircleOutline(document, new FreeNode(document, new Parameter(0), new Parameter(0)), num3);
				circleOutline.Page = page;
				circleOutline.Color = new Parameter(0);
				circleOutline.Level = new Parameter(-1);
				if (layer != null)
				{
					circleOutline.Layer = layer;
				}
				document.ApplyChanges(false);
				document.EndChanges();
				document.BeginChanges(Localization2.ResourceStrings.RotateUndoName());
				int[] array = CircleBatchProcessor.rotationAngles;
				for (int i = 0; i < array.Length; i++)
				{
					int degree = array[i];
					PageCopier pageCopier2 = new PageCopier();
					// Each copy is named from the pattern name and the angle and is rotated by the
					// negated angle, so 24 pages are added in this one change block.
					pageCopier2.CopyPattern(document, CircleBatchProcessor.patternPageName, string.Format(Localization2.ResourceStrings.RotatedPageNameFormat(), CircleBatchProcessor.patternPageName, degree), -degree);
				}
				document.EndChanges();
			}
			catch (Exception ex)
			{
				// On any failure the open change block is cancelled and the exception is rethrown
				// to the caller.
				document.CancelChanges();
				throw;
			}
		}
		
		private static void DeleteDanglingCopies(Document document)
		{
			ModelObject[] array = document.GetObjects().Where(obj => {
				CopyOutline copyOutline = obj as CopyOutline;
				return copyOutline != null && (copyOutline.Page == null || copyOutline.Source == null || copyOutline.SourceCopyOperation == null);
			}).ToArray<ModelObject>();
			document.DeleteObjects(new ObjectArray(array), new DeleteOptions(true));
		}
		
		/// <summary>
		/// Each entry's list needs a non-null first context, because that context's display name is
		/// read for the status bar. The document is saved and closed before its contexts are given
		/// the processed status. Null contexts are passed into results unchanged.
		/// </summary>
		public void ProcessDocuments()
		{
			TFlex.Application.ActiveMainWindow.StartWaitCursor();
			TFlex.Application.ActiveMainWindow.StatusBar.StartProgress((uint)this.documentEntries.Count, 1u);
			this.results.Clear();
			for (int i = 0; i < this.documentEntries.Count; i++)
			{
				TFlex.Application.ActiveMainWindow.StatusBar.Prompt = (i + 1).ToString() + Localization2.ResourceStrings.ProgressSeparator() + this.documentEntries.Count.ToString();
				KeyValuePair<string, List<A.ExportContext>> element = this.documentEntries.ElementAt(i);
				A.FileExportEntry f = element.Value[0].Parameters.Find(entry => entry.Name == Localization2.ResourceStrings.DisplayNameKey());
				TFlex.Application.ActiveMainWindow.StatusBar.Command = Localization.ResourceStrings2.Message088() + Localization2.ResourceStrings.CommandSeparator() + ((f != null) ? f.Value : Localization2.ResourceStrings.CachedText004());
				Document document = TFlex.Application.OpenDocument(element.Key, false);
				CircleBatchProcessor.DrawOutlines(document);
				document.Save();
				document.Close();
				List<A.ExportContext> list = new List<A.ExportContext>();
				for (int j = 0; j < element.Value.Count; j++)
				{
					A.ExportContext e = element.Value[j];
					if (e != null)
					{
						A.FileExportEntry f2 = e.Parameters.Find(entry => entry.Name == Localization2.ResourceStrings.StatusKey());
						if (f2 == null)
						{
							f2 = new A.FileExportEntry();
							f2.Name = Localization2.ResourceStrings.StatusKey();
							e.Parameters.Add(f2);
						}
						f2.Value = Localization2.ResourceStrings.ProcessedStatus();
					}
					list.Add(e);
				}
				if (list.Count > 0)
				{
					this.results.AddRange(list);
				}
				TFlex.Application.ActiveMainWindow.StatusBar.StepProgress();
			}
			TFlex.Application.ActiveMainWindow.EndWaitCursor();
			TFlex.Application.ActiveMainWindow.StatusBar.EndProgress();
		}
	}
}
