/*
 * Holds one static flag shared by every caller; it is false until some code assigns it.
 */
namespace Localization
{
	public static class Preferences
	{
		public static bool IsEnabled;
	}
}
