/*
 * Four anchor values numbered 0 to 3, where each Edge member is distinct from its plain
 * counterpart.
 */
namespace App.Dialogs
{
	public enum Anchor
	{
		Top = 0,
		TopEdge = 1,
		Bottom = 2,
		BottomEdge = 3
	}
}
