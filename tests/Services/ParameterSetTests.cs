using System.Collections.Generic;
using System.Xml;
using App.Parameters;
using F;
using TFlex.Model;
using Xunit;

namespace SteelPlugin.Tests.Services
{
    public class ParameterSetTests
    {
        [Fact]
        public void WrittenSetIsReadBack_FromAFileWithoutVersion()
        {
            var set = new ParameterSet { Width = new Parameter(12.5), Active = new BoolParameter(true), Profile = ParameterSet.ProfileKind.Custom };
            set.SetItems(new List<string> { "a", "b" });
            var xml = new XmlDocument();
            xml.AppendChild(xml.CreateElement("root"));
            set.WriteXml(xml.DocumentElement, "1");
            var node = xml.DocumentElement.FirstChild;
            // Blanking the element's first attribute, written with "1", leaves an element without
            // version, which must still read.
            node.Attributes[0].Value = string.Empty;

            var read = new ParameterSet();
            read.ReadXml(node);

            Assert.Equal(12.5, read.Width.Value);
            // Length was never set, so it reads back as 300.
            Assert.Equal(300, read.Length.Value);
            Assert.True((bool)read.Active);
            Assert.Equal(new[] { "a", "b" }, read.Items());
            Assert.Equal(ParameterSet.ProfileKind.Custom, read.Profile);
            // A set that has just been read reports itself dirty.
            Assert.True(read.IsDirty());
        }

        [Fact]
        public void Intersect_KeepsCommonValuesAndMarksTheOthers()
        {
            var first = new ParameterSet { Width = new Parameter(10), Length = new Parameter(500), Profile = ParameterSet.ProfileKind.Compact };
            var second = new ParameterSet { Width = new Parameter(20), Length = new Parameter(500), Profile = ParameterSet.ProfileKind.Custom };
            first.SetItems(new List<string> { "a", "b", "a" });
            second.SetItems(new List<string> { "a" });

            ParameterSetDelta common = ParameterSet.Intersect(first, second);

            // Differing widths become -1 and differing profiles become None. Equal lengths keep
            // first's Parameter instance itself.
            Assert.Equal(-1, common.Width.Value);
            Assert.Same(first.Length, common.Length);
            Assert.Equal(ParameterSet.ProfileKind.None, common.Profile);
            // Items of first that are found in second are kept with their repeats, so "a" appears
            // twice.
            Assert.Equal(new[] { "a", "a" }, common.Items());
            Assert.True((bool)common.Active);
        }

        [Fact]
        public void MergeFrom_ChangesOnlyTheSetValues()
        {
            ParameterSet target = new ParameterSet { Visible = new BoolParameter(true) };
            target.SetItems(new List<string> { "a" });
            var delta = new ParameterSetDelta { Width = new Parameter(75), AppendItems = true };
            delta.SetItems(new List<string> { "a", "b" });

            // Only Width is set in the delta, so Length and Profile keep 300 and Standard. With
            // AppendItems, the "a" already present is not added again, giving a, b.
            ParameterSetDelta.MergeFrom(ref target, delta);

            Assert.Equal(75, target.Width.Value);
            Assert.Equal(300, target.Length.Value);
            Assert.Equal(ParameterSet.ProfileKind.Standard, target.Profile);
            Assert.Equal(new[] { "a", "b" }, target.Items());
            Assert.False((bool)target.Visible);
        }
    }
}
