/*
 * Names the ends of a path; None is the default, zero.
 */
namespace BeamOnPathFavorites
{
	internal enum PathEnd
	{
		None = 0,
		Start = 1,
		End = 2
	}
}
