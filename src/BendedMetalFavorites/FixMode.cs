/*
 * Declares three fix modes, Unset, Fixed and Free, with Unset as the default zero value.
 */
namespace BendedMetalFavorites
{
	using Resources;
	using App.Ribbon;

	internal enum FixMode
	{
		Unset,
		Fixed,
		Free
	}
}
