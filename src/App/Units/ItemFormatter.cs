/*
 * Turns the raw string fields of one ItemInfo into display text. Numbers are parsed with the
 * invariant culture, scaled into the chosen length, weight or surface unit, rounded to the
 * configured digits and, for some fields, followed by a unit label. FormatItem is the entry point:
 * it picks a private formatter for each field key and falls back to the raw value for keys it does
 * not know. The unit, digit and mode settings are plain mutable fields read on every call, so they
 * must be set before formatting. The public direction helpers read the same source values and
 * return label suffixes.
 */
using System;
using System.Globalization;
using System.Reflection;
using App.Units.Localization;
using E;
using TFlex.CadReportGenerator;

namespace App.Units
{
	[DefaultMember("Item")]
	public class ItemFormatter
	{
		/// <summary>
		/// Defaults are mode ModeOption1 and surface unit SurfaceOption1, so FormatArea multiplies
		/// by 0.01 until SetAngleFormat changes the unit.
		/// </summary>
		private ModeKind mode = ModeKind.ModeOption1;

		private SurfaceUnitKind surfaceUnit = SurfaceUnitKind.SurfaceOption1;

		/// <summary>
		/// Digit counts start at 1. lengthDigits feeds FormatLength and FormatOptionalLength,
		/// weightDigits feeds FormatWeight, surfaceDigits feeds FormatArea, and valueDigits is used
		/// only in the non-integer branch of FormatAngle.
		/// </summary>
		private int lengthDigits = 1;

		private int weightDigits = 1;

		private int surfaceDigits = 1;

		private int valueDigits = 1;

		/// <summary>
		/// Raw item whose indexer supplies every unparsed value; it is assigned only in the
		/// constructor.
		/// </summary>
		private ItemInfo source;

		/// <summary>
		/// Has no initializer, so this field and lengthUnit hold their enum's zero value until
		/// SetUnit or SetScale runs.
		/// </summary>
		private WeightUnitKind weightUnit;

		private LengthUnitKind lengthUnit;

		public int GetDigits()
		{
			return valueDigits;
		}

		/// <summary>
		/// Stored without the range check that the other digit setters apply.
		/// </summary>
		public void SetDigits(int value)
		{
			valueDigits = value;
		}

		public WeightUnitKind GetUnit()
		{
			return weightUnit;
		}

		public void SetUnit(WeightUnitKind value)
		{
			weightUnit = value;
		}

		public LengthUnitKind GetScale()
		{
			return lengthUnit;
		}

		public void SetScale(LengthUnitKind value)
		{
			lengthUnit = value;
		}

		public int GetScaleDigits()
		{
			return lengthDigits;
		}

		/// <summary>
		/// Negative counts become 0, so Math.Round never receives a negative digit count from this
		/// field.
		/// </summary>
		public void SetScaleDigits(int value)
		{
			if (value >= 0)
			{
				lengthDigits = value;
			}
			else
			{
				lengthDigits = 0;
			}
		}

		public int GetUnitDigits()
		{
			return weightDigits;
		}

		/// <summary>
		/// Any value below 1 is stored as 0, so -3 and 0 both give whole-number weights.
		/// </summary>
		public void SetUnitDigits(int value)
		{
			if (value > 0)
			{
				weightDigits = value;
			}
			else
			{
				weightDigits = 0;
			}
		}

		public int GetAngleDigits()
		{
			return surfaceDigits;
		}

		/// <summary>
		/// Writes surfaceDigits, the precision used by FormatArea; values below 1 become 0.
		/// </summary>
		public void SetAngleDigits(int value)
		{
			if (value > 0)
			{
				surfaceDigits = value;
			}
			else
			{
				surfaceDigits = 0;
			}
		}

		public ModeKind GetOrientation()
		{
			return mode;
		}

		/// <summary>
		/// The mode is read only by FormatAngle, where ModeOption2 measures two fields from 90.
		/// </summary>
		public void SetOrientation(ModeKind value)
		{
			mode = value;
		}

		public SurfaceUnitKind GetAngleFormat()
		{
			return surfaceUnit;
		}

		/// <summary>
		/// Writes surfaceUnit, which selects both the area scale factor and the area label.
		/// </summary>
		public void SetAngleFormat(SurfaceUnitKind value)
		{
			surfaceUnit = value;
		}

		public ItemFormatter(ItemInfo item)
		{
			source = item;
		}

		/// <summary>
		/// Dispatches on the field key using ordinal string equality, and the first matching group
		/// wins. Keys hn, hu and hg return the same number as hO, hV and hH, but without the unit
		/// label.
		/// </summary>
		public string FormatItem(string field)
		{
			string text;
			// Angle-like keys; FormatAngle redirects hT and hm to the values stored under hS and
			// hl.
			if (field == ItemLabels.hr() || field == ItemLabels.hS() || field == ItemLabels.hL() || field == ItemLabels.hl() || field == ItemLabels.hT() || field == ItemLabels.hm())
			{
				text = FormatAngle(field);
			}
			else if (field == ItemLabels.hs() || field == ItemLabels.hM())
			{
				text = GetSideLabel(field);
			}
			else if (field == ItemLabels.hN() || field == ItemLabels.hO())
			{
				// The value, the GetText11 separator and the unit label are joined even when the
				// value did not parse, so raw text can appear with a label.
				text = FormatLength(field) + StringTable.GetText11() + GetUnitLabel(ItemLabels.ho());
			}
			else if (field == ItemLabels.hU() || field == ItemLabels.hV())
			{
				text = FormatWeight(field) + StringTable.GetText11() + GetUnitLabel(ItemLabels.hv());
			}
			else if (field == ItemLabels.hG() || field == ItemLabels.hH())
			{
				text = FormatArea(field) + StringTable.GetText11() + GetUnitLabel(ItemLabels.hh());
			}
			else if (field == ItemLabels.hn())
			{
				text = FormatLength(ItemLabels.hO());
			}
			else if (field == ItemLabels.hu())
			{
				text = FormatWeight(ItemLabels.hV());
			}
			else if (field == ItemLabels.hg())
			{
				text = FormatArea(ItemLabels.hH());
			}
			else if (field == ItemLabels.hi())
			{
				// Returns the az/ED flag derived from the hJ value, not the hi value itself.
				text = ResolveFlag(ItemLabels.hJ());
			}
			else if (field == ItemLabels.hJ())
			{
				text = FormatOptionalLength(field);
				// An empty optional length stays empty, with no unit label appended.
				if (!string.IsNullOrEmpty(text))
				{
					string text2 = GetUnitLabel(ItemLabels.ho());
					text = text + StringTable.GetText11() + text2;
				}
			}
			else
			{
				text = source[field];
			}
			return text;
		}

		/// <summary>
		/// Maps the current unit setting to its label. GetText0 is returned for an unknown key or
		/// for an enum value that has no case.
		/// </summary>
		private string GetUnitLabel(string field)
		{
			string result = StringTable.GetText0();
			if (field == ItemLabels.ho())
			{
				switch (lengthUnit)
				{
				case LengthUnitKind.LengthOption0:
					result = StringTable.GetText5();
					break;
				case LengthUnitKind.LengthOption1:
					result = StringTable.GetText6();
					break;
				case LengthUnitKind.LengthOption2:
					result = StringTable.GetText7();
					break;
				case LengthUnitKind.LengthOption3:
					result = StringTable.GetText8();
					break;
				case LengthUnitKind.LengthOption4:
					result = StringTable.GetText9();
					break;
				}
			}
			else if (field == ItemLabels.hv())
			{
				switch (weightUnit)
				{
				// WeightOption0 has a label, but FormatWeight leaves values unscaled for it.
				case WeightUnitKind.WeightOption0:
					result = StringTable.GetText12();
					break;
				case WeightUnitKind.WeightOption1:
					result = StringTable.GetText13();
					break;
				case WeightUnitKind.WeightOption2:
					result = StringTable.GetText14();
					break;
				}
			}
			else if (field == ItemLabels.hh())
			{
				switch (surfaceUnit)
				{
				case SurfaceUnitKind.SurfaceOption0:
					result = StringTable.GetText15();
					break;
				case SurfaceUnitKind.SurfaceOption1:
					result = StringTable.GetText16();
					break;
				case SurfaceUnitKind.SurfaceOption2:
					result = StringTable.GetText17();
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Reads the raw hS or hl value, rounds it to 2 places and returns GetText19 for negatives
		/// or GetText20 for positives. For hM the sign is flipped first, so -5 gives GetText20.
		/// Zero, including values that round to zero, or unparseable text returns the raw value.
		/// </summary>
		private string GetSideLabel(string field)
		{
			string result = StringTable.GetText18();
			if (field == ItemLabels.hs())
			{
				result = source[ItemLabels.hS()];
			}
			else if (field == ItemLabels.hM())
			{
				result = source[ItemLabels.hl()];
			}
			if (double.TryParse(result, NumberStyles.Any, CultureInfo.InvariantCulture, out var result2))
			{
				result2 = Math.Round(result2, 2, MidpointRounding.AwayFromZero);
				if (field == ItemLabels.hM())
				{
					result2 *= -1.0;
				}
				if (result2 < 0.0)
				{
					result = StringTable.GetText19();
				}
				else if (result2 > 0.0)
				{
					result = StringTable.GetText20();
				}
			}
			return result;
		}

		private string FormatAngle(string field)
		{
			string text = field;
			// hT and hm keep their own key for the rules below, so hm shows the hl value without
			// the negation that hl gets.
			if (field == ItemLabels.hT())
			{
				text = ItemLabels.hS();
			}
			else if (field == ItemLabels.hm())
			{
				text = ItemLabels.hl();
			}
			string text2 = source[text];
			string result = text2;
			if (double.TryParse(text2, NumberStyles.Any, CultureInfo.InvariantCulture, out var result2))
			{
				double num = Math.Round(result2, 2, MidpointRounding.AwayFromZero);
				// When ResolveFlag of hJ yields az, every angle field formatted here shows 0; the
				// source is read again on each call.
				if (ResolveFlag(ItemLabels.hJ()) == ItemLabels.az() && (field == ItemLabels.hS() || field == ItemLabels.hl() || field == ItemLabels.hr() || field == ItemLabels.hL() || field == ItemLabels.hT() || field == ItemLabels.hm()))
				{
					num = 0.0;
				}
				if (mode == ModeKind.ModeOption2 && (field == ItemLabels.hr() || field == ItemLabels.hL()))
				{
					// ModeOption2 measures hr and hL from 90 and keeps the sign: 30 becomes 60,
					// and -30 becomes -(-30+90) = -60.
					num = ((!(num >= 0.0)) ? (-(num + 90.0)) : (90.0 - num));
				}
				if (field == ItemLabels.hl())
				{
					// Only the hl key is negated, so a stored 12.5 shows as -12.5.
					num *= -1.0;
				}
				// Whole numbers are printed through an int cast with no decimals. Other values use
				// the GetText10 prefix plus valueDigits as the format string.
				result = ((num % 1.0 != 0.0) ? num.ToString(StringTable.GetText10() + valueDigits) : ((int)num).ToString());
				// Positive values get the GetText22 prefix unless the lower-cased key ends with
				// GetText21; zero and negatives get no prefix.
				if (num > 0.0 && !field.ToLower().EndsWith(StringTable.GetText21()))
				{
					result = StringTable.GetText22() + result;
				}
			}
			return result;
		}

		/// <summary>
		/// If parsing fails, TryParse leaves result at 0, so the output is a formatted zero rather
		/// than the raw text. SurfaceOption0 keeps the stored value; with SurfaceOption1, 25000
		/// becomes 250.
		/// </summary>
		private string FormatArea(string field)
		{
			string text = source[field];
			if (double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var result))
			{
				switch (surfaceUnit)
				{
				case SurfaceUnitKind.SurfaceOption1:
					result *= 0.01;
					break;
				case SurfaceUnitKind.SurfaceOption2:
					result *= 0.000001;
					break;
				}
			}
			// Math.Round here uses the default to-even midpoint rule, unlike the AwayFromZero rule
			// in FormatWeight.
			return Math.Round(result, surfaceDigits).ToString(StringTable.GetText10() + surfaceDigits);
		}

		/// <summary>
		/// Divides by 10, 100, 1000 or 1000000 for LengthOption1 to LengthOption4, and
		/// LengthOption0 keeps the value. For example, 2500 with LengthOption3 and lengthDigits 1
		/// becomes 2.5 before formatting. Unparseable text passes through unchanged.
		/// </summary>
		private string FormatLength(string field)
		{
			string text = source[field];
			if (double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var result))
			{
				switch (lengthUnit)
				{
				case LengthUnitKind.LengthOption1:
					result /= 10.0;
					break;
				case LengthUnitKind.LengthOption2:
					result /= 100.0;
					break;
				case LengthUnitKind.LengthOption3:
					result /= 1000.0;
					break;
				case LengthUnitKind.LengthOption4:
					result /= 1000000.0;
					break;
				}
				text = Math.Round(result, lengthDigits).ToString(StringTable.GetText10() + lengthDigits);
			}
			return text;
		}

		/// <summary>
		/// Returns az only for a non-empty value that parses to more than zero. Empty, zero,
		/// negative or non-numeric values give ED.
		/// </summary>
		private string ResolveFlag(string field)
		{
			string result = ItemLabels.ED();
			string text = source[field];
			if (!string.IsNullOrEmpty(text) && double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var result2) && result2 > 0.0)
			{
				result = ItemLabels.az();
			}
			return result;
		}

		/// <summary>
		/// Applies the same scaling as FormatLength, with an explicit empty check so FormatItem can
		/// tell a missing value apart.
		/// </summary>
		private string FormatOptionalLength(string field)
		{
			string text = source[field];
			if (!string.IsNullOrEmpty(text) && double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var result))
			{
				switch (lengthUnit)
				{
				case LengthUnitKind.LengthOption1:
					result /= 10.0;
					break;
				case LengthUnitKind.LengthOption2:
					result /= 100.0;
					break;
				case LengthUnitKind.LengthOption3:
					result /= 1000.0;
					break;
				case LengthUnitKind.LengthOption4:
					result /= 1000000.0;
					break;
				}
				text = Math.Round(result, lengthDigits).ToString(StringTable.GetText10() + lengthDigits);
			}
			return text;
		}

		/// <summary>
		/// WeightOption1 divides by 1000 and WeightOption2 by 1000000. Rounding is AwayFromZero, so
		/// 2.5 with 0 digits gives 3.
		/// </summary>
		private string FormatWeight(string field)
		{
			string text = source[field];
			if (double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var result))
			{
				switch (weightUnit)
				{
				case WeightUnitKind.WeightOption1:
					result /= 1000.0;
					break;
				case WeightUnitKind.WeightOption2:
					result /= 1000000.0;
					break;
				}
				text = Math.Round(result, weightDigits, MidpointRounding.AwayFromZero).ToString(StringTable.GetText10() + weightDigits);
			}
			return text;
		}

		/// <summary>
		/// Returns ValueOption0 only when the lower-cased ht value equals hI; empty or other text
		/// gives ValueOption1.
		/// </summary>
		public ValueKind ResolveItemKind()
		{
			ValueKind result = ValueKind.ValueOption1;
			string text = source[ItemLabels.ht()];
			if (!string.IsNullOrEmpty(text) && text.ToLower() == ItemLabels.hI())
			{
				result = ValueKind.ValueOption0;
			}
			return result;
		}

		/// <summary>
		/// The default ToggleKind reads hS and any other value reads hl. GetText2 is replaced by
		/// GetText3 before parsing. Negatives give aR plus GetText23, positives give aR plus
		/// GetText24, and zero or unparseable text gives GetText0.
		/// </summary>
		public string GetEastWestSuffix(ToggleKind coord)
		{
			string str = StringTable.GetText0();
			string text = (coord != default(ToggleKind)) ? source[ItemLabels.hl()] : source[ItemLabels.hS()];
			if (double.TryParse(text.Replace(StringTable.GetText2(), StringTable.GetText3()), NumberStyles.Any, CultureInfo.InvariantCulture, out var result))
			{
				if (result < 0.0)
				{
					str = DirectionLabelTexts.aR() + StringTable.GetText23();
				}
				else if (result > 0.0)
				{
					str = DirectionLabelTexts.aR() + StringTable.GetText24();
				}
			}
			return str;
		}

		public string GetCompassDirection(ToggleKind coord)
		{
			string str = StringTable.GetText0();
			string text = (coord != default(ToggleKind)) ? source[ItemLabels.hl()] : source[ItemLabels.hS()];
			if (double.TryParse(text.Replace(StringTable.GetText2(), StringTable.GetText3()), NumberStyles.Any, CultureInfo.InvariantCulture, out var result))
			{
				if (result < 0.0)
				{
					// Shifts negative angles into the 0..360 range, so -45 becomes 315.
					result = 360.0 + result;
				}
				int num = 0;
				// Each 45-degree sector maps to a fixed output angle. For example, 315 falls in
				// 292.5..337.5 and gives 225, and 90 gives 0.
				if ((result > 337.5 && result <= 360.0) || (result >= 0.0 && result <= 22.5))
				{
					num = 270;
				}
				else if (result > 22.5 && result <= 67.5)
				{
					num = 315;
				}
				else if (result > 67.5 && result < 112.5)
				{
					num = 0;
				}
				else if (result > 112.5 && result <= 157.5)
				{
					num = 45;
				}
				else if (result > 157.5 && result < 202.5)
				{
					num = 90;
				}
				else if (result > 202.5 && result <= 247.5)
				{
					num = 135;
				}
				else if (result > 247.5 && result <= 292.5)
				{
					num = 180;
				}
				else if (result > 292.5 && result < 337.5)
				{
					num = 225;
				}
				str = string.Format(StringTable.GetText25(), num);
			}
			return str;
		}

		public string GetLatitudeSuffix()
		{
			string str = StringTable.GetText0();
			string text = source[ItemLabels.hr()];
			if (double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var result))
			{
				// 0 and 90 are tested first, so 90 gets the GetText26 label instead of the
				// positive one.
				if (result == 0.0 || result == 90.0)
				{
					str = DirectionLabelTexts.aR() + StringTable.GetText26();
				}
				else if (result < 0.0)
				{
					str = DirectionLabelTexts.aR() + StringTable.GetText27();
				}
				else if (result > 0.0)
				{
					str = DirectionLabelTexts.aR() + StringTable.GetText28();
				}
			}
			return str;
		}

		public string GetLongitudeSuffix()
		{
			string str = StringTable.GetText0();
			string text = source[ItemLabels.hL()];
			if (double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var result))
			{
				// Uses the same test order as the latitude suffix, applied to the hL value with
				// its own labels.
				if (result == 0.0 || result == 90.0)
				{
					str = DirectionLabelTexts.aR() + StringTable.GetText29();
				}
				else if (result < 0.0)
				{
					str = DirectionLabelTexts.aR() + StringTable.GetText30();
				}
				else if (result > 0.0)
				{
					str = DirectionLabelTexts.aR() + StringTable.GetText31();
				}
			}
			return str;
		}
	}
}
