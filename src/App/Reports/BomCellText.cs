/*
 * Produces the text of one table cell from a single product item: a prefix, the item's formatted
 * value for a named field, and a suffix. The constructor reads the settings once from the
 * element's properties. The text is rebuilt on every ToString call from the last item on the
 * execution context's stack. Numeric values can be reformatted and negated using a decimal-digits
 * setting from the context's parameter bag.
 */
using E;
using System;

using System.Globalization;

using App.ReportEngine;

using App.Reports.Strings;

using TFlex.Model.Data.ProductStructure;



namespace App.Reports

{

	public class BomCellText : Element

	{

		public string Context()

		{

			return this.prefix;

		}



		public void GetProperty(string value)

		{

			this.prefix = value;

		}



		public string Content()

		{

			return this.suffix;

		}



		public void SetContent(string value)

		{

			this.suffix = value;

		}



		public string Name()

		{

			return this.fieldName;

		}



		public void SetName(string value)

		{

			this.fieldName = value;

		}



		public bool Format()

		{

			return this.hideIfEmpty;

		}



		public void SetHideIfEmpty(bool value)

		{

			this.hideIfEmpty = value;

		}



		public override bool IsDeferred()

		{

			return false;

		}



		/// <summary>
		/// Only the prefix, suffix, field name and hide keys are listed; the omit-suffix and negate
		/// keys stay optional and default to false.
		/// </summary>
		public override string[] RequiredKeys()

		{

			return new string[]

			{

				StringTable.GetText263(),

				StringTable.GetText264(),

				StringTable.GetText265(),

				StringTable.GetText266()

			};

		}



		public override bool IsExecutable()

		{

			return false;

		}



		public bool Children()

		{

			return this.negate;

		}



		public void SetNegate(bool value)

		{

			this.negate = value;

		}



		public bool ApplyRecursive()

		{

			return this.omitSuffixForText;

		}



		public void SetOmitSuffixForText(bool value)

		{

			this.omitSuffixForText = value;

		}



		public BomCellText(string i) : base(StringTable.GetText209(), i)

		{

			this.GetProperty(base.GetProperty(StringTable.GetText263()).ToString());

			this.SetContent(base.GetProperty(StringTable.GetText264()).ToString());

			this.SetName(base.GetProperty(StringTable.GetText265()).ToString());

			bool flag = true;

			// Hiding defaults to on and turns off only when the property parses as false.
			this.SetHideIfEmpty(!bool.TryParse(base.GetProperty(StringTable.GetText266()).ToString(), out flag) || flag);

			bool flag2 = false;

			this.SetOmitSuffixForText(bool.TryParse(base.GetProperty(StringTable.GetText267()).ToString(), out flag2) && flag2);

			bool flag3 = false;

			if (bool.TryParse(base.GetProperty(StringTable.GetText268()).ToString(), out flag3))

			{

				this.SetNegate(flag3);

				return;

			}

			this.SetNegate(false);

		}



		/// <summary>
		/// Yields GetText30 when the stack has no last item, or when hiding is on and the item has
		/// no value.
		/// </summary>
		private string BuildText()

		{

			bool flag = false;

			bool flag2 = true;

			string text = StringTable.GetText30();

			IProductItem[] array = base.Context().Parts().TakeLast(1);

			if (array.Length == 1)

			{

				string text2 = this.Context();

				BomValueType bomValueType = array[0].GetBomValueType(this.Name());

				string text3 = array[0].FormatValue(this.Name());

				if (!string.IsNullOrEmpty(text3))

				{

					// String fields are appended as they are. Other fields are reformatted only
					// when they parse as invariant numbers and a decimal-digits setting is
					// present, and they are negated only in that case when the negate flag is set.
					if (bomValueType != BomValueType.String)

					{

						double num;

						if (double.TryParse(text3, NumberStyles.Any, CultureInfo.InvariantCulture, out num))

						{

							object obj = base.Context().Bag()[StringResources.DecimalDigitsKey];

							if (obj != null && !string.IsNullOrEmpty(obj.ToString()))

							{

								if (this.Children())

								{

									num *= -1.0;

								}

								text3 = num.ToString(StringTable.GetText269() + obj.ToString());

							}

						}

						else if (this.ApplyRecursive())

						{

							// A non-numeric value in a numeric field drops the suffix when
							// omitSuffixForText is set.
							flag2 = false;

						}

					}

					text2 += text3;

					// For the field named by BomFieldNames.hQ() with a non-zero weight, extra text
					// is added with the weight rounded to the configured digits, e.g. 1.23456 with
					// 2 digits gives 1.23.
					if (this.Name().ToLower() == BomFieldNames.hQ().ToLower() && array[0].Weight() != 0.0)

					{

						int num2 = int.Parse(base.Context().Bag()[StringResources.DecimalDigitsKey].ToString());

						double num3 = Math.Round(array[0].Weight(), num2);

						text2 = string.Concat(new string[]

						{

							text2,

							StringTable.GetText270(),

							BomFieldNames.FY(),

							StringTable.GetText4(),

							BomFieldNames.az(),

							StringTable.GetText270(),

							BomFieldNames.hJ(),

							StringTable.GetText4(),

							num3.ToString(CultureInfo.InvariantCulture),

							StringTable.GetText9()

						});

					}

					flag = true;

				}

				if (flag2)

				{

					text2 += this.Content();

				}

				text = text2;

			}

			if (this.Format() && !flag)

			{

				text = StringTable.GetText30();

			}

			return text;

		}



		public override string ToString()

		{

			return this.BuildText();

		}



		private string prefix;



		private string suffix;



		private string fieldName;



		private bool hideIfEmpty;



		private bool negate;



		private bool omitSuffixForText;

	}

}
