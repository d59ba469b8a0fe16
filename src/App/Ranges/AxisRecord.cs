/*
 * Holds one axis entry: an angle, a unit holder, five unsigned limits and an index. Every setter
 * is private, so only the full constructor and Reset write values, and the parameterless
 * constructor gives the same state as Reset.
 */
using Fragments;
using System;

namespace App.Ranges
{
	public class AxisRecord
	{
		/// <summary>
		/// These fields back the public properties one to one, and nothing outside this class can
		/// write them.
		/// </summary>
		private AngleValue angle;

		private ILcsHolder unit;

		private ulong minimum;

		private ulong maximum;

		private ulong tolerance;

		private ulong precision;

		private ulong resolution;

		private int index;

		public AngleValue Angle
		{
			get
			{
				return this.angle;
			}
			private set
			{
				this.angle = value;
			}
		}

		public ILcsHolder Unit
		{
			get
			{
				return this.unit;
			}
			private set
			{
				this.unit = value;
			}
		}

		public ulong Minimum
		{
			get
			{
				return this.minimum;
			}
			private set
			{
				this.minimum = value;
			}
		}

		public ulong Maximum
		{
			get
			{
				return this.maximum;
			}
			private set
			{
				this.maximum = value;
			}
		}

		public ulong Tolerance
		{
			get
			{
				return this.tolerance;
			}
			private set
			{
				this.tolerance = value;
			}
		}

		public ulong Precision
		{
			get
			{
				return this.precision;
			}
			private set
			{
				this.precision = value;
			}
		}

		public ulong Resolution
		{
			get
			{
				return this.resolution;
			}
			private set
			{
				this.resolution = value;
			}
		}

		public int Index
		{
			get
			{
				return this.index;
			}
			private set
			{
				this.index = value;
			}
		}

		public AxisRecord()
		{
			// Angle and Unit start null here, so code that reads them from a default record must
			// handle null.
			this.Reset();
		}

		/// <summary>
		/// Each argument is stored as given, with no check, so Minimum may exceed Maximum and Angle
		/// or Unit may be null.
		/// </summary>
		public AxisRecord(AngleValue angle, ILcsHolder unit, ulong minimum, ulong maximum, ulong tolerance, ulong precision, ulong resolution, int index)
		{
			this.Angle = angle;
			this.Unit = unit;
			this.Minimum = minimum;
			this.Maximum = maximum;
			this.Tolerance = tolerance;
			this.Precision = precision;
			this.Resolution = resolution;
			this.Index = index;
		}

		/// <summary>
		/// As in SlotRecord, clears every value, including Minimum, so a value passed to the
		/// constructor does not survive Reset.
		/// </summary>
		public void Reset()
		{
			this.Angle = null;
			this.Unit = null;
			this.Minimum = (ulong)0;
			this.Maximum = (ulong)0;
			this.Tolerance = (ulong)0;
			this.Precision = (ulong)0;
			this.Resolution = (ulong)0;
			this.Index = 0;
		}
	}
}
