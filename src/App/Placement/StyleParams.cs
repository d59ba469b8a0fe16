/*
 * Holds a style's length, count, start and end gaps, and start and end offsets in private fields
 * behind get/set pairs whose setters store values unchecked.
 */
namespace App.Placement
{
	public class StyleParams
	{
		private double length;
		private int count;
		private double gapStart;
		private double gapEnd;
		private double offsetStart;
		private double offsetEnd;

		public double GetLength()
		{
			return length;
		}

		public void SetLength(double value)
		{
			length = value;
		}

		public int GetCount()
		{
			return count;
		}

		public void SetCount(int value)
		{
			count = value;
		}

		public double GetGapStart()
		{
			return gapStart;
		}

		public void SetGapStart(double value)
		{
			gapStart = value;
		}

		public double GetGapEnd()
		{
			return gapEnd;
		}

		public void SetGapEnd(double value)
		{
			gapEnd = value;
		}

		public double GetOffsetStart()
		{
			return offsetStart;
		}

		public void SetOffsetStart(double value)
		{
			offsetStart = value;
		}

		public double GetOffsetEnd()
		{
			return offsetEnd;
		}

		public void SetOffsetEnd(double value)
		{
			offsetEnd = value;
		}

		/// <summary>
		/// A new instance starts with length 1000 and the count, both gaps and both offsets at 0,
		/// so a caller that sets nothing gets those values.
		/// </summary>
		public StyleParams()
		{
			SetLength(1000);
			SetCount(0);
			SetGapStart(0);
			SetGapEnd(0);
			SetOffsetStart(0);
			SetOffsetEnd(0);
		}
	}
}
