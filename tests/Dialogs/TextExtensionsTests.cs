using System;
using System.ComponentModel;
using System.Reflection;
using App.Extensions;
using Xunit;

namespace SteelPlugin.Tests.Dialogs
{
    public class TextExtensionsTests
    {
        /// <summary>
        /// One member has a DescriptionAttribute and one has none, so both lookup paths are
        /// covered.
        /// </summary>
        private enum Kind { [Description("described")] WithText, Plain }

        // The placeholder marks come from the part's own string table (internal), read through its accessors.
        private static string Mark(int i)
        {
            // If the type or accessor names change, GetType or GetMethod gives null and the test
            // fails with a NullReferenceException.
            var table = typeof(EnumExtensions).Assembly.GetType("App.Text.StringTable");
            Func<string, string> get = n => (string)table.GetMethod(n, BindingFlags.Public | BindingFlags.Static).Invoke(null, null);
            return get("GetPlaceholderPrefix") + i + get("GetPlaceholderSuffix");
        }

        [Fact]
        public void EnumDescriptionComesFromAttribute() => Assert.Equal("described", Kind.WithText.GetDescription());

        [Fact]
        public void EnumWithoutAttributeGivesItsName() => Assert.Equal("Plain", Kind.Plain.GetDescription());

        /// <summary>
        /// int is not an enum, so GetDescription throws rather than returning a name.
        /// </summary>
        [Fact]
        public void NonEnumIsRefused() => Assert.Throws<ArgumentException>(() => 5.GetDescription());

        [Fact]
        public void PlaceholdersAreFilledInOrderFromOne() =>
            Assert.Equal("a-x b-y", ("a-" + Mark(1) + " b-" + Mark(2)).FillPlaceholders("x", "y"));
    }
}
