/*
 * Holds one shared string constant, so callers need not repeat the literal.
 */
using System.Windows.Media.Media3D;

namespace Localization
{
	public static class OwnerKeys
	{
		public const string OwnerTag = "owner";
	}
}
