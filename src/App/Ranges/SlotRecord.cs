/*
 * Holds one slot entry: a unit holder, five unsigned limits, an index and a PanelMode, laid out
 * like AxisRecord with a mode in place of the angle. Every setter is private, so only the full
 * constructor and Reset write values.
 */
using Fragments;
using System;

namespace App.Ranges
{
	public class SlotRecord
	{
		private ILcsHolder unit;

		private ulong minimum;

		private ulong maximum;

		private ulong tolerance;

		private ulong precision;

		private ulong resolution;

		private int index;

		private PanelMode mode;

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

		public PanelMode Mode
		{
			get
			{
				return this.mode;
			}
			private set
			{
				this.mode = value;
			}
		}

		public SlotRecord()
		{
			// After this call Unit is null and Mode is PanelMode.zD, so callers must check Unit
			// before using it.
			this.Reset();
		}

		/// <summary>
		/// Arguments are stored without checks, so a null unit or a Minimum above Maximum is kept
		/// as passed.
		/// </summary>
		public SlotRecord(ILcsHolder unit, ulong minimum, ulong maximum, ulong tolerance, ulong precision, ulong resolution, int index, PanelMode mode)
		{
			this.Unit = unit;
			this.Minimum = minimum;
			this.Maximum = maximum;
			this.Tolerance = tolerance;
			this.Precision = precision;
			this.Resolution = resolution;
			this.Index = index;
			this.Mode = mode;
		}

		/// <summary>
		/// Clears every value, including Minimum, so a value passed to the constructor does not
		/// survive Reset.
		/// </summary>
		public void Reset()
		{
			this.Unit = null;
			this.Minimum = (ulong)0;
			this.Maximum = (ulong)0;
			this.Tolerance = (ulong)0;
			this.Precision = (ulong)0;
			this.Resolution = (ulong)0;
			this.Index = 0;
			// Mode goes back to PanelMode.zD, which is also the mode of a record built with the
			// parameterless constructor.
			this.Mode = PanelMode.zD;
		}
	}
}
