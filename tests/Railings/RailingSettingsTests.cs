using System;
using System.IO;
using System.Reflection;
using System.Xml;
using App.Fragments;
using App.Naming;
using Xunit;

namespace SteelPlugin.Tests.Railings
{
    // 006's railing model: its setting groups written to and read back from XML, the merge rules of their
    // "freely set" flags, and the word parser that reads option kinds.
    public class RailingSettingsTests
    {
        private static XmlElement Root()
        {
            var xml = new XmlDocument();
            xml.AppendChild(xml.CreateElement("root"));
            return xml.DocumentElement;
        }

        // The reader loads child values only when the element's version is the accepted one (the hidden
        // string's value); an element written with another version keeps the setting's values and marks it
        // changed.
        [Fact]
        public void PostRangeIsReadBackFromTheElementItWroteOnlyUnderTheAcceptedVersion()
        {
            var written = new RangeSetting();
            written.SetMinimum(1.5);
            written.SetMaximum(900);
            XmlElement root = Root();
            written.WriteXml(root, "A");
            var element = (XmlElement)root.FirstChild;
            Assert.Equal("GetString597A", element.Name);
            Assert.Equal("0", element.GetAttribute("GetString201"));

            var asWritten = new RangeSetting();
            asWritten.ReadXml(element);
            Assert.Equal(0, asWritten.GetMinimum());
            Assert.Equal(0, asWritten.GetMaximum());

            element.SetAttribute("GetString201", "GetString202");
            var accepted = new RangeSetting();
            accepted.ReadXml(element);
            Assert.Equal(1.5, accepted.GetMinimum());
            Assert.Equal(900, accepted.GetMaximum());
            Assert.True(accepted.Changed);
        }

        [Fact]
        public void SideSettingReadsLowerAndUpperUnderTheAcceptedVersionAndAMissingVersionMarksItChanged()
        {
            var written = new ThresholdSetting();
            written.SetLower(40);
            written.SetUpper(12.25);
            XmlElement root = Root();
            written.WriteXml(root);
            var element = (XmlElement)root.FirstChild;

            element.SetAttribute("GetString201", "GetString202");
            var read = new ThresholdSetting();
            read.ReadXml(element);
            Assert.Equal(40, read.GetLower());
            Assert.Equal(12.25, read.GetUpper());

            element.RemoveAttribute("GetString201");
            var versionless = new ThresholdSetting();
            versionless.SetLower(7);
            versionless.ReadXml(element);
            Assert.Equal(7, versionless.GetLower());
            Assert.True(versionless.IsChanged());
        }

        // Folding settings into one clears a flag once a value differs (exact equality); copying from a setting
        // passes on only the values it flags as freely set; reset sets both flags again.
        [Fact]
        public void MergeClearsTheFlagOfADifferingValueAndCopiesOnlyFlaggedValues()
        {
            MethodInfo fold = typeof(RangeSetting).GetMethod("MergeFrom", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(RangeSetting), typeof(bool) }, null);
            MethodInfo copy = typeof(RangeSetting).GetMethod("MergeFrom", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(RangeSetting) }, null);
            var folded = new RangeSetting();
            folded.SetMinimum(1000);
            folded.SetMaximum(200);
            var other = new RangeSetting();
            other.SetMinimum(1000);
            other.SetMaximum(200.0000001);

            fold.Invoke(folded, new object[] { other, false });
            Assert.True(folded.MinimumSet);
            Assert.False(folded.MaximumSet);

            var target = new RangeSetting();
            target.SetMinimum(1);
            target.SetMaximum(2);
            copy.Invoke(target, new object[] { folded });
            Assert.Equal(1000, target.GetMinimum());
            Assert.Equal(2, target.GetMaximum());

            fold.Invoke(folded, new object[] { other, true });
            Assert.True(folded.MaximumSet);
        }

        // The words are matched exactly in the parser's own table order, which is not option order; an
        // unknown word gives the kind's default.
        [Fact]
        public void OptionWordsMapInTheParsersTableOrderAndUnknownWordsGiveTheDefault()
        {
            Assert.Equal(Gui.BendConstants.CheckMode.Option0, TokenParser.ParseKindA("GetString786"));
            Assert.Equal(Gui.BendConstants.CheckMode.Option1, TokenParser.ParseKindA("GetString788"));
            Assert.Equal(Gui.BendConstants.CheckMode.Option5, TokenParser.ParseKindA("GetString787"));
            Assert.Equal(Gui.BendConstants.CheckMode.Undefined, TokenParser.ParseKindA("getstring786"));
            Assert.Equal(Gui.BendConstants.HorizontalAlign.Option2, TokenParser.ParseKindB("GetString797"));
            Assert.Equal(12.5, TokenParser.ParseDouble("12.5"));
            Assert.Throws<FormatException>(() => TokenParser.ParseDouble("12,5x"));
        }
    
        // The infill corner profile read from its element (current version): the vertical alignment and the border
        // kind each by their own word list, so the second word of each gives the second kind; a legacy element puts
        // the value under the shared name into the offset, a current one into the maximum width.
        [Fact]
        public void CornerProfileReadsEachKindByItsOwnWordsAndTheSharedNameByVersion()
        {
            var xml = new XmlDocument();
            XmlElement element = xml.CreateElement("profile");
            element.SetAttribute("GetString201", "GetString573");
            foreach (var (name, text) in new[] { ("GetString586", "GetString801"), ("GetString584", "GetString805"), ("GetString588", "35") })
                element.AppendChild(xml.CreateElement(name)).InnerText = text;

            var current = new SettingsProfile();
            current.LoadFromXml(element);
            Assert.Equal(Gui.BendConstants.ProfileKind.Closed, current.GetVerticalAlign());
            Assert.Equal(Gui.BendConstants.BorderKind.Framed, current.GetBorderKind());
            Assert.Equal(35, current.GetMaxWidth());

            element.SetAttribute("GetString201", "GetString202");
            var legacy = new SettingsProfile();
            legacy.LoadFromXml(element);
            Assert.Equal(35, legacy.Offset);
            Assert.True(legacy.OffsetSet);
        }
    }
}
