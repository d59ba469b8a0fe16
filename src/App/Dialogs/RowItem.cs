/*
 * Holds one product-structure row with the drawing and model objects attached to it. The
 * constructor stores the row and wraps it in a RowCellAccessor, which reads cell values by GUID
 * and exposes them as IShapeDimensions. Build fills the object lists, so Objects2D and Objects3D
 * stay empty until it is called. Objects2D gets the outlines selected within each parent
 * projection, plus any parent that is itself a 2D object; 3D parents go to Objects3D.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using App.Controls;
using App.Placement;
using Localization2;
using ResourceStrings = Localization2.ResourceStrings;

namespace App.Dialogs
{
	/// <summary>
	/// Zeile der Produktstruktur mit zugehörigen 2D- und 3D-Objekten
	/// </summary>
	public class RowItem
	{
		private RowElement _Row;
		private IShapeDimensions _Values;
		/// <summary>
		/// Both lists are filled by Build, and the getters return these lists themselves, not
		/// copies.
		/// </summary>
		private List<Object2D> _Objects2D = new List<Object2D>();
		private List<Object3D> _Objects3D = new List<Object3D>();

		public IShapeDimensions Values
		{
			get
			{
				return this._Values;
			}
		}

		public IEnumerable<Object2D> Objects2D
		{
			get
			{
				return this._Objects2D;
			}
		}

		public IEnumerable<Object3D> Objects3D
		{
			get
			{
				return this._Objects3D;
			}
		}

		public RowItem(RowElement row)
		{
			this._Row = row;
			// The accessor calls GetCell on every read, so Values reflects the row's current cells
			// rather than a snapshot.
			this._Values = new RowCellAccessor(row);
		}

		/// <summary>
		/// Sammelt die Objekte der Zeile
		/// </summary>
		public void Build()
		{
			// Keeps only the parents whose object is a Projection; the null-conditionals give null
			// when the row or its Parents is null.
			IEnumerable<Projection> _Projections = this._Row?.Parents?
				.Select(parent => parent.Object as Projection)
				.Where(projection => projection != null);

			// The list is cleared once, so outlines from every projection are kept.
			this._Objects2D.Clear();
			foreach (Projection _Projection in _Projections)
			{
				PageOutlineSet _Set = new PageOutlineSet(_Projection);
				// The selection is made per projection and receives the row's Values together with
				// that projection.
				IEnumerable<Outline> _Outlines = _Set.SelectWithinProjection(this._Values, _Projection, null);
				this._Objects2D.AddRange(_Outlines);
			}

			// This is a second pass over the same parents. A 2D object is added directly;
			// otherwise a 3D object goes to Objects3D. Null and other objects are skipped.
			foreach (ParentObject _Parent in this._Row.Parents)
			{
				if (_Parent?.Object != null)
				{
					Object2D _Obj2D = _Parent.Object as Object2D;
					if (_Obj2D != null)
					{
						this._Objects2D.Add(_Obj2D);
					}
					else
					{
						Object3D _Obj3D = _Parent.Object as Object3D;
						if (_Obj3D != null)
						{
							this._Objects3D.Add(_Obj3D);
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads the field directly, so converting a null item throws NullReferenceException.
		/// </summary>
		public static implicit operator RowElement(RowItem item)
		{
			return item._Row;
		}

		/// <summary>
		/// Liest die Zellen einer Zeile als Abmessungen
		/// </summary>
		private class RowCellAccessor : IShapeDimensions
		{
			public const string CellId01 = "408483d1-7585-4517-a8cd-b23cc7a0ad03";
			public const string CellId02 = "0d7191c6-2e6b-404b-b56f-6805a5d880c1";
			public const string CellId03 = "e4e47a65-a7b9-400e-8444-4ce5aaf7c5a5";
			public const string CellId04 = "6b3c714c-b99d-4db3-9dd1-59243b1bd26c";
			public const string CellId05 = "7cb0570c-b448-426d-bccc-96251adcc6a5";
			public const string CellId06 = "e26c9403-881e-4c29-8630-26afe2314506";
			public const string CellId07 = "cd40759c-8c7c-4da9-9243-e1574a96235f";
			public const string CellId08 = "837b2c8a-9681-4787-abba-0f833ade9969";
			public const string CellId09 = "aeaffd10-3c47-4620-a4c8-4b131bb4ac70";
			public const string CellId10 = "cc15622f-d350-44b1-b88d-487001e6bb6d";
			public const string CellId11 = "1a37f035-8669-4dbb-b9d6-87d3c4ac2d64";
			public const string CellId12 = "712f27a1-7d43-401a-9f1e-727f195e5752";
			public const string CellId13 = "19587d6f-c936-4a15-86e1-ab2bef301b70";
			public const string CellId14 = "fab3d99c-8410-419c-b3b4-85001fa6aafd";
			public const string CellId15 = "ad478e26-1b14-43b0-a7e8-04db8b11ece2";
			public const string CellId16 = "e281ffef-3b09-4ed1-a7d8-d6c22060178c";

			private RowElement _Row;

			/// <summary>
			/// Each accessor maps one resource key to a cell. Measures use ReadDouble and give NaN
			/// when the value is absent or unparsable. Counts use ReadInt and give int.MaxValue.
			/// Texts use ReadText and give the raw string or null.
			/// </summary>
			public double FirstMeasure()
			{
				return this.ReadDouble(ResourceStrings.aNd());
			}

			public string FirstText()
			{
				return this.ReadText(ResourceStrings.aNd());
			}

			public double SecondMeasure()
			{
				return this.ReadDouble(ResourceStrings.aNE());
			}

			public double ThirdMeasure()
			{
				return this.ReadDouble(ResourceStrings.aNe());
			}

			public double FourthMeasure()
			{
				return this.ReadDouble(ResourceStrings.aNF());
			}

			public double FifthMeasure()
			{
				return this.ReadDouble(ResourceStrings.aNf());
			}

			public double SixthMeasure()
			{
				return this.ReadDouble(ResourceStrings.aNG());
			}

			public double SeventhMeasure()
			{
				return this.ReadDouble(ResourceStrings.aNg());
			}

			public double EighthMeasure()
			{
				return this.ReadDouble(ResourceStrings.aNH());
			}

			public double NinthMeasure()
			{
				return this.ReadDouble(ResourceStrings.aNh());
			}

			public double TenthMeasure()
			{
				return this.ReadDouble(ResourceStrings.aNI());
			}

			public double EleventhMeasure()
			{
				return this.ReadDouble(ResourceStrings.aNi());
			}

			public double TwelfthMeasure()
			{
				return this.ReadDouble(ResourceStrings.aNJ());
			}

			public int FirstCount()
			{
				return this.ReadInt(ResourceStrings.aNj());
			}

			public string SecondText()
			{
				return this.ReadText(ResourceStrings.aNK());
			}

			public int SecondCount()
			{
				return this.ReadInt(ResourceStrings.aNk());
			}

			public double ThirteenthMeasure()
			{
				return this.ReadDouble(ResourceStrings.aNL());
			}

			/// <summary>
			/// Exposes the row itself as the model object behind these dimensions.
			/// </summary>
			public ModelObject Element
			{
				get { return this._Row; }
			}

			public RowCellAccessor(RowElement row)
			{
				this._Row = row;
			}

			public double ReadDouble(string key)
			{
				double _Out = double.NaN;
				Guid _Id;
				// A key that is not a valid GUID yields NaN without touching the row.
				if (Guid.TryParse(key, out _Id))
				{
					RowElementCell _Cell = this._Row.GetCell(_Id);
					if (_Cell.ValueAsString != null)
					{
						string _Text = _Cell.ValueAsString;
						// Replaces every occurrence of one resource string with another, looping
						// until none remains. The result is then parsed with NumberStyles.Any in
						// the invariant culture, e.g. "12.5" gives 12.5 and "abc" gives NaN.
						while (_Text.Contains(ResourceStrings.adm()))
						{
							_Text = _Text.Replace(ResourceStrings.adm(), ResourceStrings.yK());
						}
						// If parsing fails, the value is set back to NaN.
						if (!double.TryParse(_Text, NumberStyles.Any, CultureInfo.InvariantCulture, out _Out))
						{
							_Out = double.NaN;
						}
					}
				}
				return _Out;
			}

			public int ReadInt(string key)
			{
				// int.MaxValue marks a missing value or a failed parse.
				int _Out = int.MaxValue;
				Guid _Id;
				if (Guid.TryParse(key, out _Id))
				{
					RowElementCell _Cell = this._Row.GetCell(_Id);
					if (_Cell.ValueAsString != null)
					{
						// Unlike ReadDouble, there is no replacement step, and int.TryParse uses
						// its default integer style and the current culture. For example, "42"
						// gives 42, while "4.2" gives int.MaxValue.
						if (!int.TryParse(_Cell.ValueAsString, out _Out))
						{
							_Out = int.MaxValue;
						}
					}
				}
				return _Out;
			}

			public string ReadText(string key)
			{
				string _Out = null;
				Guid _Id;
				if (Guid.TryParse(key, out _Id))
				{
					// Returns the cell text unchanged, or null when the key is not a valid GUID.
					_Out = this._Row.GetCell(_Id).ValueAsString;
				}
				return _Out;
			}
		}
	}
}
