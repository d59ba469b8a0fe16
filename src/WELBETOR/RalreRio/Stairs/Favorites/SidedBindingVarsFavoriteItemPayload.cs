/*
 * Extends the base binding settings with left and right connector settings; each side gets its own
 * new instance, so changing one leaves the other untouched.
 */
using System.Reflection;

namespace WELBETOR.RalreRio.Stairs.Favorites
{
	/// <summary>Двустороннее крепление</summary>
	[Obfuscation(Exclude = true)]
	public class SidedBindingVarsFavoriteItemPayload : BindingVarsBaseFavoriteItemPayload
	{
		public ConnectorSideVarsFavoriteItemPayload LeftConnector { get; set; } = new ConnectorSideVarsFavoriteItemPayload();
		public ConnectorSideVarsFavoriteItemPayload RightConnector { get; set; } = new ConnectorSideVarsFavoriteItemPayload();
	}
}
