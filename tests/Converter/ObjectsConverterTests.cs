using System;
using System.IO;
using System.Linq;
using System.Reflection;
using App.Commands;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.Converter
{
    /// <summary>
    /// An external operation of the profile type (its plug-in object's class has the hidden name the importer looks
    /// for) that names no source fragment.
    /// </summary>
    public class StringAt1550
    {
    }

    /// <summary>
    /// 012's objects converter, its command sent as the host would behind the licence check on a stand-in 3D document.
    /// Hidden names (variables, attributes) are the accessors' own names; the Guids of the two profile types are read
    /// from the part's string table.
    /// </summary>
    [Collection("AppPaths")]
    public class ObjectsConverterTests
    {
        private static readonly Assembly Plugin = typeof(MainPlugin).Assembly;

        private readonly StartedPlugin started;

        public ObjectsConverterTests(StartedPlugin started) => this.started = started;

        private static string Hidden(string accessor) =>
            (string)Plugin.GetType("StringStore.StringTable").GetMethod(accessor, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);

        private static int CommandId =>
            (int)Plugin.GetType("App.FragmentModel.ConverterPlugin").GetField("CommandId", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

        /// <summary>A fragment file: a stand-in document of that name holding the variables.</summary>
        private static string SourceFile(string name, params (string Name, object Value)[] variables)
        {
            string file = Path.GetFullPath(name);
            File.WriteAllText(file, string.Empty);
            Document source = Application.OpenDocument(file, new OpenDocumentOptions());
            foreach (var variable in variables)
            {
                if (variable.Value is string text)
                    source.CreateTextVariable(variable.Name, text);
                else
                    source.CreateRealVariable(variable.Name, (double)variable.Value);
            }
            return file;
        }

        private static PointsLCS Lcs(Document document, double x)
        {
            var lcs = new PointsLCS(document) { PointToOrigin = new BasePoint3D(x, 0, 0) };
            lcs.Regenerate(false);
            return lcs;
        }

        /// <summary>An imported profile fragment of one of the two supported types, fixed at the LCS.</summary>
        private static Fragment3D ImportedProfile(Document document, string file, string typeGuid, LCS lcs)
        {
            var fragment = new Fragment3D(file, document);
            fragment.FixByFragmentLCS("L", lcs);
            fragment.GetAttributes().SetTextAttribute(Hidden("StringAt1557"), typeGuid);
            return fragment;
        }

        private void Send(Document document)
        {
            Application.ActiveDocument = document;
            new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, CommandId);
        }

        private static Document Document3D()
        {
            var document = Application.NewDocument();
            document.ActiveView = new View3D();
            return document;
        }

        [Fact]
        public void Convert_ImportedProfilesBecomeProfileFragmentsAtTheirLcs_LabelsAreWritten_AndAnUnmatchedOperationIsReported()
        {
            // The plug-in's fragment (its variables d and D take the width and the name), two imported profiles and an
            // imported label.
            SourceFile("BlBw", ("d", 0.0), ("D", string.Empty));
            string ipe = SourceFile("converter-ipe.grb", (Hidden("StringAt1068"), "StringAt527"), (Hidden("KE"), "IPX"), (Hidden("Ke"), "IPX 120"), (Hidden("KF"), "T1"), (Hidden("KG"), 64.0), (Hidden("Kf"), 120.0));
            string hea = SourceFile("converter-hea.grb", (Hidden("StringAt1068"), "StringAt528"), (Hidden("KE"), "HEX"), (Hidden("Ke"), "HEX 220"), (Hidden("KF"), "T2"), (Hidden("KG"), 220.0), (Hidden("Kf"), 210.0));
            object names = Activator.CreateInstance(Plugin.GetType("App.FragmentModel.ReverseNameMap"));
            string labelNameKey = (string)names.GetType().GetMethod("ReverseLookup").Invoke(names, new object[] { Hidden("StringAt74") });
            string label = SourceFile("converter-label.grb", (labelNameKey, "POS-1"));
            Document document = Document3D();
            try
            {
                PointsLCS first = Lcs(document, 100), second = Lcs(document, 200), third = Lcs(document, 300);
                Fragment3D importedIpe = ImportedProfile(document, ipe, Hidden("StringAt1552"), first);
                Fragment3D importedHea = ImportedProfile(document, hea, Hidden("StringAt1553"), second);
                var importedLabel = new Fragment3D(label, document);
                importedLabel.FixByFragmentLCS("L", third);
                importedLabel.GetAttributes().SetTextAttribute(Hidden("StringAt1277"), string.Empty);
                var unmatched = new ExternalOperation(new StringAt1550(), document, null) { TypeID = 5 };

                Send(document);

                Fragment3D[] placed = document.GetObjects().OfType<Fragment3D>().Where(f => f.GetAttributes().HaveAttribute(Hidden("StringAt1561"))).ToArray();
                Fragment3D placedIpe = placed.Single(f => f.GetAttributes().GetTextAttribute(Hidden("StringAt1561")) == importedIpe.ObjectId.ToString());
                Fragment3D placedHea = placed.Single(f => f.GetAttributes().GetTextAttribute(Hidden("StringAt1561")) == importedHea.ObjectId.ToString());
                Assert.Same(first, placedIpe.TargetLCS);
                Assert.Same(second, placedHea.TargetLCS);
                Assert.Equal(64, placedIpe.GetVariableValue("d", false).RealValue.Value);
                Assert.Equal("IPX 120", placedIpe.GetVariableValue("D", false).TextValue);
                Assert.Equal(220, placedHea.GetVariableValue("d", false).RealValue.Value);
                Assert.Equal("HEX 220", placedHea.GetVariableValue("D", false).TextValue);
                Assert.False(importedIpe.VisibleInScene);
                Assert.False(importedHea.VisibleInScene);

                Fragment3D placedLabel = document.GetObjects().OfType<Fragment3D>().Single(f => f.GetAttributes().GetTextAttribute(Hidden("StringAt1278")) == importedLabel.ObjectId.ToString());
                Assert.Same(third, placedLabel.TargetLCS);
                Assert.Equal("POS-1", placedLabel.GetVariableValue("D", false).TextValue);
                Assert.False(importedLabel.VisibleInScene);

                Assert.Contains(document.Diagnostics, m => m.Object == unmatched && m.Text == "ProfileSourceMissing");
                Assert.True(unmatched.VisibleInScene);
            }
            finally
            {
                foreach (Document open in Application.Documents.Where(d => d.FileName != null && Path.GetFileName(d.FileName).StartsWith("converter-")).ToArray())
                    open.Close();
            }
        }

        [Fact]
        public void Convert_ADocumentWithoutFragments_IsLeftAsItIs_AndSaysSo()
        {
            Document document = Document3D();
            var before = document.GetObjects().ToArray();

            Send(document);

            Assert.Equal(before, document.GetObjects());
            Assert.Contains(document.Diagnostics, m => m.Type == DiagnosticsMessageType.Information && m.Text == "NoFragmentsFound");
        }
    }
}
