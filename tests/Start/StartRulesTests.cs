using System;
using System.Linq;
using App.Commands;
using App.Selection;
using H;
using Xunit;

namespace SteelPlugin.Tests.Start
{
    public class StartRulesTests
    {
        private class Item : ISelectionItem
        {
            public readonly string Id;
            public readonly int Version;
            public Item(string id, int version) { Id = id; Version = version; }
            public string GetId() => Id;
        }

        private class ItemFactory : ISelectionItemFactory<Tuple<string, int>, Item>
        {
            /// <summary>
            /// A null id yields no item, and the registry must skip such entries.
            /// </summary>
            public Item Create(Tuple<string, int> value) => value.Item1 == null ? null : new Item(value.Item1, value.Item2);
        }

        [Fact]
        public void ElementRegistryReplacesItemsOfTheSameIdInPlaceAndSkipsNone()
        {
            var registry = new ElementRegistry();
            registry.Validate();
            // The second "a" replaces the first at its position rather than being appended, and
            // the null-id entry is dropped. This leaves a, b, with a at version 2.
            registry.SetElements("row", new[] { Tuple.Create("a", 1), Tuple.Create("b", 1), Tuple.Create((string)null, 1), Tuple.Create("a", 2) }, new ItemFactory());
            var items = registry.GetElements<Item>("row");
            Assert.Equal(new[] { "a", "b" }, items.Select(i => i.Id));
            Assert.Equal(2, items[0].Version);
            // An unknown row gives an empty list, not null.
            Assert.Empty(registry.GetElements<Item>("other"));
        }

        [Fact]
        public void SettingsStoreCreatesMissingSectionsOnWriteAndReadsNoneAsNull()
        {
            // The collection is made through a constructor that may be non-public.
            var store = new SettingsStore((ConfigSectionCollection)Activator.CreateInstance(typeof(ConfigSectionCollection), true));
            Assert.Null(store.GetSection("no such section"));
            // A missing section reads as an empty value, while GetSection gives null for it.
            Assert.Equal(string.Empty, store.GetValue("no such section", "key"));
            store.SetValue("no such section", "key", "value");
            Assert.Equal("value", store.GetSection("no such section")["key"]);
        }
    }
}
