/*
 * Holds the mirror on/off flag beside the inherited ParameterModel parameters that
 * PointPairCommand reads.
 */
using System.Windows.Controls;

namespace FaceDecoration
{
	internal class MirroredSettings : ParameterModel
	{
		private bool mirrored = false;

		public bool Mirrored
		{
			get
			{
				return this.mirrored;
			}
			set
			{
				this.mirrored = value;
			}
		}
	}

}
