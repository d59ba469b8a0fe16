/*
 * Extends the base binding settings with one connector's settings, which start as a fresh default
 * instance rather than null.
 */
using System.Reflection;

namespace WELBETOR.RalreRio.Stairs.Favorites
{
	/// <summary>Одностороннее крепление</summary>
	[Obfuscation(Exclude = true)]
	public class BindingVarsWithConnectorFavoriteItemPayload : BindingVarsBaseFavoriteItemPayload
	{
		public ConnectorSideVarsFavoriteItemPayload Connector { get; set; } = new ConnectorSideVarsFavoriteItemPayload();
	}
}
