/*
 * Five view levels numbered 0 to 4, so numeric comparison follows declaration order.
 */
using System.Windows.Media.Media3D;

namespace Localization
{
	public enum ViewLevel
	{
		Low = 0,
		LowDetail = 1,
		Medium = 2,
		MediumDetail = 3,
		High = 4
	}
}
