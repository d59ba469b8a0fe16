/*
 * Four ordered steps numbered 0 to 3; First is the default.
 */
namespace BeamOnPathFavorites
{
	internal enum PathStep
	{
		First = 0,
		Second = 1,
		Third = 2,
		Fourth = 3
	}
}
