/*
 * Wraps a product structure for boreholes, built one of two ways. The first constructor creates it
 * from a template file whose path comes from the active context's map. The second adopts an
 * existing structure, but only if its scheme UID equals a GUID read from that map under the same
 * first key. The implicit conversion hands out the wrapped structure, and Regenerate forwards to
 * it. GetRows wraps each row element, optionally only those under one projection, in a RowItem and
 * builds it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using App.Config;
using App.Model.Processing;
using Dialogs;
using Localization;
using Localization2;

namespace App.Dialogs
{
	/// <summary>
	/// Produktstruktur für Bohrungen
	/// </summary>
	public class BoreholeStructure
	{
		public const string BoreholeTemplateName = "BoreholeTemplate";
		public const string UidKey = "UID";
		public const string FileKey = "File";

		/// <summary>
		/// Zugrunde liegende Produktstruktur
		/// </summary>
		private ProductStructure _Structure;

		/// <summary>
		/// Legt die Produktstruktur aus der Vorlagendatei im Dokument an
		/// </summary>
		public BoreholeStructure(Document document)
		{
			// A blank or whitespace path ends the constructor without error, so no structure is
			// created and _Structure stays null.
			string _Path = ContextHolder.ActiveContext.GetMap().GetValue(ResourceStrings.adA(), ResourceStrings.ada());
			if (string.IsNullOrWhiteSpace(_Path))
			{
				return;
			}
			// Macros are expanded first, so the existence check and the FileLink both use the
			// resolved path.
			_Path = PathMacros.ResolvePathMacros(_Path);
			if (File.Exists(_Path))
			{
				// The link is disposed once the structure has been created from it; the new
				// structure is then marked as changed.
				using (FileLink _Link = new FileLink(document, _Path))
				{
					this._Structure = ProductStructure.CreateProductStructure(document, _Link);
					this._Structure.MarkChanged();
				}
			}
			else
			{
				throw new FileNotFoundException(string.Format(LocalizedStrings.LocalizedText40(), _Path));
			}
		}

		/// <summary>
		/// Übernimmt eine vorhandene Produktstruktur, wenn deren Schema passt
		/// </summary>
		public BoreholeStructure(ProductStructure structure)
		{
			// Adopting needs a configured UID. If it is missing, this throws
			// MissingFieldException. If it does not parse as a GUID, this throws
			// InvalidCastException wrapping a DiagnosticException. If it parses but differs from
			// the scheme UID, this throws InvalidCastException wrapping InvalidDataException.
			string _Uid = ContextHolder.ActiveContext.GetMap().GetValue(ResourceStrings.adA(), ResourceStrings.adB());
			if (!string.IsNullOrWhiteSpace(_Uid))
			{
				Guid _Guid;
				if (Guid.TryParse(_Uid, out _Guid))
				{
					if (structure.GetScheme().UID == _Guid)
					{
						this._Structure = structure;
						return;
					}
					InvalidDataException _Inner = new InvalidDataException(string.Format(LocalizedStrings.LocalizedText07(), _Uid));
					throw new InvalidCastException(LocalizedStrings.LocalizedText08(), _Inner);
				}
				DiagnosticException _Diag = new DiagnosticException(ResourceStrings.adb() + _Uid, 61, ResourceStrings.adC(), ResourceStrings.adc());
				throw new InvalidCastException(string.Format(LocalizedStrings.LocalizedText15(), _Uid), _Diag);
			}
			DiagnosticException _Missing = new DiagnosticException(string.Format(ResourceStrings.adD(), ResourceStrings.adA()), 67, ResourceStrings.adC(), ResourceStrings.adc());
			throw new MissingFieldException(string.Format(LocalizedStrings.LocalizedText14(), ResourceStrings.adA()), _Missing);
		}

		/// <summary>
		/// Reads the field directly, so converting a null wrapper throws NullReferenceException.
		/// </summary>
		public static implicit operator ProductStructure(BoreholeStructure structure)
		{
			return structure._Structure;
		}

		/// <summary>
		/// Regeneriert die Produktstruktur
		/// </summary>
		public void Regenerate(bool full)
		{
			this._Structure.Regenerate(full);
		}

		/// <summary>
		/// Liefert die Zeilen der Produktstruktur, optional nur die einer Projektion
		/// </summary>
		public ICollection<RowItem> GetRows(Projection projection = null)
		{
			List<RowItem> _Out = new List<RowItem>();
			IEnumerable<RowElement> _Rows;
			if (projection == null)
			{
				_Rows = this._Structure.GetAllRowElements();
			}
			else
			{
				// Only rows for which TFlexExtensions.HasParent reports the given projection are
				// kept.
				_Rows = this._Structure.GetAllRowElements().Where(row => TFlexExtensions.HasParent(row, projection));
			}
			foreach (RowElement _Row in _Rows)
			{
				_Out.Add(new RowItem(_Row));
			}
			// Build runs only after every row is wrapped, so each returned item already holds its
			// 2D and 3D objects.
			_Out.ForEach(item => item.Build());
			return _Out;
		}
	}
}
