/*
 * Copies a material tree node's name and type into a favorites payload. A null node gives an empty
 * name with the default Item type. A node with a null name gets an empty name.
 */
using System.Reflection;
using WELBETOR.RalreRio.Core;

namespace WELBETOR.RalreRio.Materials.Favorites
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class MaterialCatalogFavoriteItemPayload
    {
        public string Name { get; set; } = string.Empty;

        public NodeType Type { get; set; } = NodeType.Item;

        public static MaterialCatalogFavoriteItemPayload Create(MaterialGraphNode node)
        {
            if (node == null)
                return new MaterialCatalogFavoriteItemPayload();
            return new MaterialCatalogFavoriteItemPayload
            {
                Name = node.Name ?? string.Empty,
                Type = node.Type
            };
        }

    }
}
