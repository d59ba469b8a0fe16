/*
 * Three alignment values numbered 0 to 2, with Left and LeftAligned kept as distinct members.
 */
namespace App.Dialogs
{
	public enum Alignment
	{
		Left = 0,
		LeftAligned = 1,
		Right = 2
	}
}
