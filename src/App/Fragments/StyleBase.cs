/*
 * Declares an internal class with no members besides an empty public constructor.
 */
namespace App.Fragments
{
	internal class StyleBase
	{
		public StyleBase()
		{
		}
	}
}
