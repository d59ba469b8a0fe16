/*
 * Holds two catalog entries, built once in the constructor from table strings and parsed GUIDs,
 * and answers lookups by predicate through FindFirst.
 */
namespace ParameterDialogs {
    using TFlex.Dialogs;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    /// <summary>
    /// Набор элементов каталога с поиском
    /// </summary>
    internal class ItemCatalog : RodConnections.IFinder {
        private readonly System.Collections.Generic.IEnumerable<a.CatalogItem> items;
        
        /// <summary>
        /// Scans the entries in list order and returns the first match, or the type's default when
        /// none matches; a null predicate makes FirstOrDefault throw ArgumentNullException.
        /// </summary>
        public a.CatalogItem FindFirst(System.Func<a.CatalogItem, bool> predicate) {
            return items.FirstOrDefault(predicate);
        }
        
        public ItemCatalog() {
            // Guid.Parse throws FormatException if a table string is not a valid GUID, so
            // construction itself fails, not a later lookup.
            this.items = new System.Collections.Generic.List<a.CatalogItem>() {
                        new a.CatalogItem(661, System.Guid.Parse(App.Strings.StringTable.GetString555()), App.Strings.StringTable.GetString556()) {
                                    Description = new a.ItemDescription(App.Strings.StringTable.GetString557(), App.Strings.StringTable.GetString558(), App.Strings.StringTable.GetString86(), a.ElementKind.Channel),
                                    Dimensions = new a.ItemDimensions(180, 90, 0, 12, 0, 0, 0, 0, 0),
                                },
                        new a.CatalogItem(12795, System.Guid.Parse(App.Strings.StringTable.GetString559()), App.Strings.StringTable.GetString560()) {
                                    Description = new a.ItemDescription(App.Strings.StringTable.GetString561(), App.Strings.StringTable.GetString562(), App.Strings.StringTable.GetString86(), a.ElementKind.Beam),
                                    Dimensions = new a.ItemDimensions(250, 90, 0, 12, 12, 0, 0, 0, 0),
                                }};
        }
    }
}
