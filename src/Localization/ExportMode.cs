/*
 * Four export modes numbered 0 to 3, with each Compact value placed right after its base value.
 */
namespace Localization
{
	public enum ExportMode
	{
		Standard = 0,
		StandardCompact = 1,
		Extended = 2,
		ExtendedCompact = 3
	}
}
