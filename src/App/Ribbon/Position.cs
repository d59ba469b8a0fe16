/*
 * Declares three positions, Start, Middle and End, numbered 0 to 2 by default.
 */
namespace App.Ribbon
{
	using Resources;

	internal enum Position
	{
		Start,
		Middle,
		End
	}
}
