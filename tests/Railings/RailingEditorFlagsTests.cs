using System.Reflection;
using App.Fragments;
using Xunit;

namespace SteelPlugin.Tests.Railings
{
    // The rail editors' panel (App.Fragments' ParameterGridPanel) marks a slot of the infill profiles (ProbeSettings) by
    // the obfuscated flag names cMH..cMp after an edit, and hands them to its editors as "the selection agrees": these
    // are the setting group's own "same" flags, which the merge of a selection (CopyFrom) reads.
    [Collection("AppPaths")]
    public class RailingEditorFlagsTests
    {
        private static void CopyFrom(ProbeSettings target, ProbeSettings source) =>
            typeof(ProbeSettings).GetMethod("CopyFrom", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { source });

        [Fact]
        public void PanelFlagsAreTheSlotsSameFlagsTheMergeReads()
        {
            var source = new ProbeSettings();
            // A fresh group agrees on every slot: the editors show its values.
            Assert.True(source.cMK && source.cMH && source.cMN && source.cMp);

            source.SetReading1(45);
            source.SetReading2(30);
            source.SetPrimaryLabel("S355");
            source.SetSenaryLabel("S235");
            source.cMH = false;  // the first slot's angle: the selection disagrees
            source.cMp = false;  // the sixth slot's material: the selection disagrees
            var target = new ProbeSettings();
            double ownAngle = target.GetReading1();
            string ownMaterial = target.GetSenaryLabel();
            CopyFrom(target, source);

            Assert.False(source.Reading1Changed);
            Assert.False(source.SenaryLabelChanged);
            Assert.Equal(ownAngle, target.GetReading1());
            Assert.Equal(ownMaterial, target.GetSenaryLabel());
            Assert.Equal(30, target.GetReading2());
            Assert.Equal("S355", target.GetPrimaryLabel());
        }
    }
}
