/*
 * Four filter kinds numbered from 1, so Angular is 2, Radial is 3 and Custom is 4.
 */
using TFlex.Model;

namespace App.Dialogs
{
	public enum FilterKind
	{
		Linear = 1,
		Angular,
		Radial,
		Custom
	}
}
