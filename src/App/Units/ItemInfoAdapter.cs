/*
 * Wraps an existing ItemInfo so that every field read through the indexer or GetValue returns
 * ItemFormatter's display text instead of the stored value. The unit, digit and mode settings are
 * exposed through forwarding methods. The base is built from the wrapped item's PSInfo, while the
 * formatter keeps the original item as its source, so raw reads go to that item and never loop
 * back through this adapter.
 */
using App.Units.Localization;
using TFlex.CadReportGenerator;

namespace App.Units
{
	public class ItemInfoAdapter : ItemInfo
	{
		private ItemFormatter formatter;

		/// <summary>
		/// Settings changed through the forwarding setters affect every later read.
		/// </summary>
		public override string this[string field]
		{
			get
			{
				return formatter.FormatItem(field);
			}
		}

		public WeightUnitKind GetUnit()
		{
			return formatter.GetUnit();
		}

		public void SetUnit(WeightUnitKind value)
		{
			formatter.SetUnit(value);
		}

		public LengthUnitKind GetScale()
		{
			return formatter.GetScale();
		}

		public void SetScale(LengthUnitKind value)
		{
			formatter.SetScale(value);
		}

		public int GetScaleDigits()
		{
			return formatter.GetScaleDigits();
		}

		public void SetScaleDigits(int value)
		{
			formatter.SetScaleDigits(value);
		}

		public int GetDigits()
		{
			return formatter.GetDigits();
		}

		public void SetDigits(int value)
		{
			formatter.SetDigits(value);
		}

		public int GetUnitDigits()
		{
			return formatter.GetUnitDigits();
		}

		public void SetUnitDigits(int value)
		{
			formatter.SetUnitDigits(value);
		}

		public int GetAngleDigits()
		{
			return formatter.GetAngleDigits();
		}

		/// <summary>
		/// Forwards to the formatter setter that stores the area digit count.
		/// </summary>
		public void SetAngleDigits(int value)
		{
			formatter.SetAngleDigits(value);
		}

		public ModeKind GetOrientation()
		{
			return formatter.GetOrientation();
		}

		public void SetOrientation(ModeKind value)
		{
			formatter.SetOrientation(value);
		}

		public SurfaceUnitKind GetAngleFormat()
		{
			return formatter.GetAngleFormat();
		}

		public void SetAngleFormat(SurfaceUnitKind value)
		{
			formatter.SetAngleFormat(value);
		}

		public ItemInfoAdapter(ItemInfo item)
			: base(item.PSInfo)
		{
			formatter = new ItemFormatter(item);
		}

		public override object GetValue(string field)
		{
			return this[field];
		}

		public ValueKind GetItemKind()
		{
			return formatter.ResolveItemKind();
		}
	}
}
