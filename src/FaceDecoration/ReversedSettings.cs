/*
 * Holds the Reversed on/off flag beside the ParameterModel parameters that
 * PointPairDirectionCommand reads.
 */
using System.Windows.Controls;

namespace FaceDecoration
{
	internal class ReversedSettings : ParameterModel
	{
		private bool reversed;

		public bool Reversed
		{
			get
			{
				return this.reversed;
			}
			set
			{
				this.reversed = value;
			}
		}
	}

}
