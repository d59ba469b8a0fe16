/*
 * Holds a range's minimum, maximum and step as doubles plus a DrawingOptions reference, each
 * exposed through a plain property marked XmlIgnore, so XmlSerializer writes none of them.
 */
using System.Xml.Serialization;

namespace App.Ranges
{
	public class RangeSettings
	{
		private double minValue;

		[XmlIgnore]
		public double MinValue
		{
			get
			{
				return minValue;
			}
			set
			{
				minValue = value;
			}
		}

		private double maxValue;

		[XmlIgnore]
		public double MaxValue
		{
			get
			{
				return maxValue;
			}
			set
			{
				maxValue = value;
			}
		}

		private double stepValue;

		[XmlIgnore]
		public double StepValue
		{
			get
			{
				return stepValue;
			}
			set
			{
				stepValue = value;
			}
		}

		private DrawingOptions mode;

		[XmlIgnore]
		public DrawingOptions Mode
		{
			get
			{
				return mode;
			}
			set
			{
				mode = value;
			}
		}

		/// <summary>
		/// Every number starts at -1.0 and Mode at null until a caller assigns them.
		/// </summary>
		public RangeSettings()
		{
			minValue = -1.0;
			maxValue = -1.0;
			stepValue = -1.0;
			Mode = null;
		}
	}
}
