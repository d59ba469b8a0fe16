/*
 * Holds placement options (two counts, two sizes, a step, an enabled flag, an offset, a limit and
 * a label list) in private fields reached through get/set pairs that store values without checks.
 * The parameterless constructor fills in defaults, and the other constructor assigns each field
 * from its arguments through the same setters.
 */
using System.Collections.Generic;

namespace App.Placement
{
	public class Options
	{
		private int firstCount;
		private int secondCount;
		private double firstSize;
		private double secondSize;
		private double step;
		private bool enabled;
		private double offset;
		private int limit;
		private List<LabelEntry> labels;

		public int GetFirstCount()
		{
			return firstCount;
		}

		public void SetFirstCount(int value)
		{
			firstCount = value;
		}

		public int GetSecondCount()
		{
			return secondCount;
		}

		public void SetSecondCount(int value)
		{
			secondCount = value;
		}

		public double GetFirstSize()
		{
			return firstSize;
		}

		public void SetFirstSize(double value)
		{
			firstSize = value;
		}

		public double GetSecondSize()
		{
			return secondSize;
		}

		public void SetSecondSize(double value)
		{
			secondSize = value;
		}

		public double GetStep()
		{
			return step;
		}

		public void SetStep(double value)
		{
			step = value;
		}

		public bool GetEnabled()
		{
			return enabled;
		}

		public void SetEnabled(bool value)
		{
			enabled = value;
		}

		public double GetOffset()
		{
			return offset;
		}

		public void SetOffset(double value)
		{
			offset = value;
		}

		public int GetLimit()
		{
			return limit;
		}

		public void SetLimit(int value)
		{
			limit = value;
		}

		/// <summary>
		/// Returns the stored list itself, so adding or removing labels through it changes these
		/// options directly.
		/// </summary>
		public List<LabelEntry> GetLabels()
		{
			return labels;
		}

		public void SetLabels(List<LabelEntry> value)
		{
			labels = value;
		}

		/// <summary>
		/// Defaults are one for each count, 100 for both sizes, step 2, enabled, offset 10 and
		/// limit 99. The empty list means GetLabels never returns null on a default instance.
		/// </summary>
		public Options()
		{
			SetFirstCount(1);
			SetSecondCount(1);
			SetFirstSize(100);
			SetSecondSize(100);
			SetStep(2);
			SetEnabled(true);
			SetOffset(10);
			SetLimit(99);
			SetLabels(new List<LabelEntry>());
		}

		/// <summary>
		/// The labels list is kept by reference, so later changes to the caller's list show through
		/// GetLabels; a null argument leaves GetLabels returning null.
		/// </summary>
		public Options(int firstCount, int secondCount, double firstSize, double secondSize, double step, bool enabled, 
				double offset, int limit, List<LabelEntry> labels)
		{
			SetFirstCount(firstCount);
			SetSecondCount(secondCount);
			SetFirstSize(firstSize);
			SetSecondSize(secondSize);
			SetStep(step);
			SetEnabled(enabled);
			SetOffset(offset);
			SetLimit(limit);
			SetLabels(labels);
		}
	}
}
