/*
 * Opens a document from a temporary copy of the given file, hidden, read-only and as a new object.
 * On request, every dimension is moved onto a hidden layer inside one change transaction. A blank
 * path or a failed copy returns null, and exceptions while opening are wrapped in a new Exception.
 */
using System;
using System.IO;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model2D;
using Resources2;

namespace App.Controls
{
	public class DocumentOpener
	{
		public Document OpenDocument(string b, bool c)
		{
			if (string.IsNullOrWhiteSpace(b))
			{
				return null;
			}
			this.tempFilePath = this.CreateTempCopy(b);
			Document result;
			try
			{
				if (string.IsNullOrWhiteSpace(this.tempFilePath))
				{
					result = null;
				}
				else
				{
					Document document = TFlex.Application.OpenDocument(this.tempFilePath, new OpenDocumentOptions
					{
						ForceNewObject = true,
						Visible = false,
						ReadOnly = true
					});
					if ((object)document != null)
					{
						// Runs only when requested and when at least one dimension exists, so
						// documents without dimensions get no new layer.
						if (c && document.GetDimensions().Count > 0)
						{
							string dimensionLayerName = Labels.g();
							document.BeginChanges(Labels.H());
							Layer layer = null;
							// Reuses a layer with the expected name and hides each match; if
							// several share the name, the last one becomes the target.
							foreach (Layer layer2 in document.GetLayers())
							{
								if (layer2.Name == dimensionLayerName)
								{
									layer = layer2;
									layer.Hidden = true;
								}
							}
							if ((object)layer == null)
							{
								layer = new Layer(document)
								{
									Hidden = true
								};
							}
							layer.Regenerate(false);
							foreach (Dimension dimension in document.GetDimensions())
							{
								dimension.Layer = layer;
								dimension.Regenerate(false);
							}
							document.EndChanges();
						}
					}
					result = document;
				}
			}
			catch (Exception ex)
			{
				throw new Exception(Labels.h(), ex);
			}
			return result;
		}

		/// <summary>
		/// Resolves b with FindPathName and copies it to the temp folder under a new GUID name that
		/// keeps the extension. It returns the Labels.c() value when resolution fails and
		/// string.Empty when the copy throws.
		/// </summary>
		private string CreateTempCopy(string b)
		{
			string text = Labels.c();
			if (!string.IsNullOrEmpty(b))
			{
				string text2 = TFlex.Application.FindPathName(b);
				if (string.IsNullOrWhiteSpace(text2))
				{
					return text;
				}
				FileInfo fileInfo = new FileInfo(text2);
				text = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + fileInfo.Extension);
				try
				{
					File.Copy(text2, text, true);
				}
				catch (Exception)
				{
					text = string.Empty;
				}
			}
			return text;
		}

		/// <summary>
		/// Path of the temp copy made by the latest OpenDocument call; each call overwrites it.
		/// </summary>
		private string tempFilePath;
	}
}
