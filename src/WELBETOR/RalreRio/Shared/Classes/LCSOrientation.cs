/*
 * Lists the three axis choices for an LCS orientation, with Auto as a fourth value.
 */
namespace WELBETOR.RalreRio.Shared.Classes
{
	[System.Reflection.Obfuscation(Exclude = true)]
	public enum LCSOrientation : int
	{
		XAxis = 0,
		YAxis = 1,
		ZAxis = 2,
		Auto = 3,
	}
}
