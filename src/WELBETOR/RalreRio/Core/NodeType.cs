/*
 * Kinds of material tree node: none, folder or item.
 */
namespace WELBETOR.RalreRio.Core
{
	public enum NodeType
	{
		None,
		Folder,
		Item
	}
}
