/*
 * Wraps a list of PatternPoints that only this assembly can add to; reads and removals with an
 * out-of-range index are tolerated.
 */
using System;
using System.Collections.Generic;

namespace Dimensioning
{
	public class PatternPointList
	{
		private List<PatternPoint> items = new List<PatternPoint>();

		/// <summary>
		/// Returns null instead of throwing for an index outside 0 to Count-1.
		/// </summary>
		public PatternPoint this[int index]
		{
			get
			{
				if (index < items.Count && index >= 0)
				{
					return items[index];
				}
				return null;
			}
		}

		public int Count
		{
			get { return items.Count; }
		}

		internal void Add(PatternPoint point)
		{
			if (items == null)
			{
				items = new List<PatternPoint>();
			}
			items.Add(point);
		}

		public void ForEach(Action<PatternPoint> action)
		{
			items.ForEach(action);
		}

		public void Clear()
		{
			items.Clear();
		}

		public void RemoveAt(int index)
		{
			if (index >= 0 && items.Count > index)
			{
				items.RemoveAt(index);
			}
		}
	}
}
