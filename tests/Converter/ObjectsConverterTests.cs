using System;
using System.Collections.Generic;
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
    /// The plug-in object of an external profile operation: its class has the hidden name the importer looks for, and
    /// it answers the properties and methods the importer reads by their hidden names (a point pair: mode 1, with the
    /// coordinate system, the boundary point and the cylinder centre it is given).
    /// </summary>
    public class StringAt1550
    {
        public PointsLCS StringAt1489 { get; set; }

        public int StringAt1490 { get; set; } = 1;

        public int StringAt1491 { get; set; }

        public BasePoint3D BoundaryPoint { get; set; }

        public BasePoint3D CylinderCenter { get; set; }

        public Parameter StringAt1496 { get; set; } = new Parameter(0.0);

        public object StringAt1492() => new Parameter(0.0);

        public Parameter StringAt1493() => new Parameter(5.0);

        public Parameter StringAt1494() => new Parameter(0.0);

        public BasePoint3D StringAt1495() => CylinderCenter;

        public BasePoint3D StringAt1497() => CylinderCenter;

        public BasePoint3D StringAt1498() => BoundaryPoint;

        public BaseDirection StringAt1500() => new Direction(1, 0, 0);
    }

    /// <summary>
    /// 012's objects converter, its command sent as the host would behind the licence check on a stand-in 3D document.
    /// Hidden names (variables, attributes) are the accessors' own names; the Guids of the two profile types are read
    /// from the part's string table. The plug-in's fragment (file BlBw) gives its width, name and length to the
    /// variables d, D and E.
    /// </summary>
    [Collection("AppPaths")]
    public class ObjectsConverterTests : IDisposable
    {
        /// <summary>
        /// The converter's internal types and fields are reached by reflection on this assembly.
        /// </summary>
        private static readonly Assembly Plugin = typeof(MainPlugin).Assembly;

        private readonly StartedPlugin started;
        private readonly List<string> files = new List<string>();

        public ObjectsConverterTests(StartedPlugin started)
        {
            this.started = started;
            // xUnit builds an instance per test, so each test gets its own BlBw file holding d and
            // E as real variables and D as a text variable.
            SourceFile("BlBw", ("d", 0.0), ("D", string.Empty), ("E", 0.0));
        }

        public void Dispose()
        {
            foreach (string file in files)
            {
                // ToArray copies the matches, so Close does not change the collection being
                // enumerated. Matching is by full path, ignoring case.
                foreach (Document open in Application.Documents.Where(d => string.Equals(d.FileName, file, StringComparison.OrdinalIgnoreCase)).ToArray())
                    open.Close();
                File.Delete(file);
            }
        }

        /// <summary>
        /// Finds the accessor whether it is public or not, and invokes it as static with no
        /// arguments.
        /// </summary>
        private static string Hidden(string accessor) =>
            (string)Plugin.GetType("StringStore.StringTable").GetMethod(accessor, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);

        /// <summary>
        /// Reads the id from the converter's non-public static field, so the test sends the same id
        /// the plugin uses.
        /// </summary>
        private static int CommandId =>
            (int)Plugin.GetType("App.FragmentModel.ConverterPlugin").GetField("CommandId", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

        /// <summary>A fragment file: a stand-in document of that name holding the variables.</summary>
        private string SourceFile(string name, params (string Name, object Value)[] variables)
        {
            // A full path, so Dispose can match it against the documents' file names.
            string file = Path.GetFullPath(name);
            File.WriteAllText(file, string.Empty);
            files.Add(file);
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

        /// <summary>The file of an imported profile: its code (a kind CodeLookup knows), description and width.</summary>
        private string ProfileFile(string name, string profileName, double width) =>
            SourceFile(name, (Hidden("StringAt1068"), "StringAt527"), (Hidden("KE"), profileName.Split(' ')[0]), (Hidden("Ke"), profileName), (Hidden("KF"), "T"), (Hidden("KG"), width), (Hidden("Kf"), 100.0));

        private static PointsLCS Lcs(Document document, double x)
        {
            var lcs = new PointsLCS(document) { PointToOrigin = new BasePoint3D(x, 0, 0) };
            lcs.Regenerate(false);
            return lcs;
        }

        private static Fragment3D Fixed(Document document, string file, LCS lcs)
        {
            var fragment = new Fragment3D(file, document);
            fragment.FixByFragmentLCS("L", lcs);
            return fragment;
        }

        private static void Send(Document document)
        {
            Application.ActiveDocument = document;
            // Sent through CommandedPlugin as the host would send it, so the licence check
            // applies.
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
            // ProfileFile stores the first word ("IPX") as the code and 64 as the width.
            string ipe = ProfileFile("converter-ipe.grb", "IPX 120", 64.0);
            string hea = ProfileFile("converter-hea.grb", "HEX 220", 220.0);
            object names = Activator.CreateInstance(Plugin.GetType("App.FragmentModel.ReverseNameMap"));
            // The label's variable name is found by reverse lookup, so it is the name the
            // converter maps back.
            string labelNameKey = (string)names.GetType().GetMethod("ReverseLookup").Invoke(names, new object[] { Hidden("StringAt74") });
            string label = SourceFile("converter-label.grb", (labelNameKey, "POS-1"));
            Document document = Document3D();
            PointsLCS first = Lcs(document, 100), second = Lcs(document, 200), third = Lcs(document, 300);
            Fragment3D importedIpe = Fixed(document, ipe, first);
            importedIpe.GetAttributes().SetTextAttribute(Hidden("StringAt1557"), Hidden("StringAt1552"));
            Fragment3D importedHea = Fixed(document, hea, second);
            importedHea.GetAttributes().SetTextAttribute(Hidden("StringAt1557"), Hidden("StringAt1553"));
            Fragment3D importedLabel = Fixed(document, label, third);
            importedLabel.GetAttributes().SetTextAttribute(Hidden("StringAt1277"), string.Empty);
            // No attribute ties this operation to a source fragment, so it has no profile source.
            // It stays visible and gets a diagnostic.
            var unmatched = new ExternalOperation(new StringAt1550(), document, null) { TypeID = 5 };

            Send(document);

            // Placed fragments are recognised by holding their source's ObjectId under this
            // attribute.
            Fragment3D[] placed = document.GetObjects().OfType<Fragment3D>().Where(f => f.GetAttributes().HaveAttribute(Hidden("StringAt1561"))).ToArray();
            Fragment3D placedIpe = placed.Single(f => f.GetAttributes().GetTextAttribute(Hidden("StringAt1561")) == importedIpe.ObjectId.ToString());
            Fragment3D placedHea = placed.Single(f => f.GetAttributes().GetTextAttribute(Hidden("StringAt1561")) == importedHea.ObjectId.ToString());
            Assert.Same(first, placedIpe.TargetLCS);
            Assert.Same(second, placedHea.TargetLCS);
            Assert.Equal(64, placedIpe.GetVariableValue("d", false).RealValue.Value);
            Assert.Equal("IPX 120", placedIpe.GetVariableValue("D", false).TextValue);
            Assert.Equal(220, placedHea.GetVariableValue("d", false).RealValue.Value);
            Assert.Equal("HEX 220", placedHea.GetVariableValue("D", false).TextValue);
            // The imported originals are hidden, not deleted.
            Assert.False(importedIpe.VisibleInScene);
            Assert.False(importedHea.VisibleInScene);

            Fragment3D placedLabel = document.GetObjects().OfType<Fragment3D>().Single(f => f.GetAttributes().GetTextAttribute(Hidden("StringAt1278")) == importedLabel.ObjectId.ToString());
            Assert.Same(third, placedLabel.TargetLCS);
            Assert.Equal("POS-1", placedLabel.GetVariableValue("D", false).TextValue);
            Assert.False(importedLabel.VisibleInScene);

            Assert.Contains(document.Diagnostics, m => m.Object == unmatched && m.Text == "ProfileSourceMissing");
            Assert.True(unmatched.VisibleInScene);
        }

        [Fact]
        public void Convert_AProfileOperationBetweenTwoPoints_BecomesItsProfileFragmentRunningTheirDistance()
        {
            string source = ProfileFile("converter-source.grb", "UPX 80", 45.0);
            Document document = Document3D();
            PointsLCS lcs = Lcs(document, 50);
            Fragment3D sourceFragment = Fixed(document, source, Lcs(document, 0));
            // The length is the distance from (0,0,0) to (300,400,0): √(300² + 400²) = 500, which
            // E must hold to 6 decimals.
            var profile = new StringAt1550 { StringAt1489 = lcs, BoundaryPoint = new BasePoint3D(0, 0, 0), CylinderCenter = new BasePoint3D(300, 400, 0) };
            var operation = new ExternalOperation(profile, document, null) { TypeID = 5 };
            operation.GetAttributes().SetTextAttribute(Hidden("StringAt1551"), sourceFragment.ObjectId.ToString());

            Send(document);

            Fragment3D placed = document.GetObjects().OfType<Fragment3D>().Single(f => f.TargetLCS == lcs);
            Assert.Equal(45, placed.GetVariableValue("d", false).RealValue.Value);
            Assert.Equal("UPX 80", placed.GetVariableValue("D", false).TextValue);
            Assert.Equal(500, placed.GetVariableValue("E", false).RealValue.Value, 6);
            Assert.False(operation.VisibleInScene);
            // Both the operation and the fragment it points to are hidden.
            Assert.False(sourceFragment.VisibleInScene);
        }

        [Fact]
        public void Convert_AProfileTheCatalogueHolds_IsPlacedWithTheCataloguesDimensions()
        {
            Status.SteelSection known = started.Profiles.First(p => p.Description.Type != Status.StatusCode.Part);
            // Abbreviation in upper case, name in lower case and width plus 7: the catalogue entry
            // still matches, and its own width and name are used, not the file's.
            string file = SourceFile("converter-known.grb", (Hidden("StringAt1068"), "StringAt527"), (Hidden("KE"), known.Description.Abbreviation.ToUpper()),
                (Hidden("Ke"), known.Description.Name.ToLower()), (Hidden("KF"), known.Description.Standard), (Hidden("KG"), known.Dimensions.Width + 7));
            Document document = Document3D();
            Fragment3D imported = Fixed(document, file, Lcs(document, 0));
            imported.GetAttributes().SetTextAttribute(Hidden("StringAt1557"), Hidden("StringAt1552"));

            Send(document);

            Fragment3D placed = document.GetObjects().OfType<Fragment3D>().Single(f => f.GetAttributes().GetTextAttribute(Hidden("StringAt1561")) == imported.ObjectId.ToString());
            Assert.Equal(known.Dimensions.Width, placed.GetVariableValue("d", false).RealValue.Value);
            Assert.Equal(known.Description.Name, placed.GetVariableValue("D", false).TextValue);
        }

        [Fact]
        public void Convert_ACustomProfileTheCatalogueHolds_IsPlacedWithTheCataloguesDimensions()
        {
            // a custom profile (drawn from a file: kind Part) in the user's catalogue, 40 mm wide
            var repository = started.Container.Resolve<Profiles.IRecordRepository>();
            // A random suffix keeps the name unique in the shared catalogue, and the id is the
            // current count.
            string name = "Custom " + Guid.NewGuid().ToString("N").Substring(0, 6);
            var custom = new Status.SteelSection(repository.GetCount(), Guid.NewGuid(), Path.GetFullPath("converter-custom-profile.grb"))
            {
                Description = new Status.SectionDescription("CP", name, "T", Status.StatusCode.Part),
                Dimensions = new Status.SectionDimensions(80, 40, 4, 6, 0, 0, 0, 0, 0),
            };
            repository.Add(custom);
            // The user's catalogue outlives this test, so the profile is removed even when an
            // assert fails.
            try
            {
                // an imported profile of that kind and description whose file gives 47 mm
                string file = SourceFile("converter-custom.grb", (Hidden("StringAt1068"), "StringAt526"), (Hidden("KE"), "CP"),
                    (Hidden("Ke"), name.ToLower()), (Hidden("KF"), "T"), (Hidden("KG"), 47.0));
                Document document = Document3D();
                Fragment3D imported = Fixed(document, file, Lcs(document, 0));
                imported.GetAttributes().SetTextAttribute(Hidden("StringAt1557"), Hidden("StringAt1552"));

                Send(document);

                Fragment3D placed = document.GetObjects().OfType<Fragment3D>().Single(f => f.GetAttributes().GetTextAttribute(Hidden("StringAt1561")) == imported.ObjectId.ToString());
                // The catalogue's 40 wins over the 47 the file gives.
                Assert.Equal(40, placed.GetVariableValue("d", false).RealValue.Value);
                Assert.Equal(name, placed.GetVariableValue("D", false).TextValue);
            }
            finally
            {
                repository.Remove(custom);
            }
        }

        [Fact]
        public void Convert_AnImportedProfileMarkedConverted_IsLeftAsItIs()
        {
            string file = ProfileFile("converter-marked.grb", "IPX 120", 64.0);
            Document document = Document3D();
            Fragment3D imported = Fixed(document, file, Lcs(document, 0));
            imported.GetAttributes().SetTextAttribute(Hidden("StringAt1557"), Hidden("StringAt1552"));
            // The "1" under this attribute makes the converter skip the fragment: nothing is
            // placed, and the original stays visible.
            imported.GetAttributes().SetTextAttribute(Hidden("StringAt1559"), "1");

            Send(document);

            Assert.DoesNotContain(document.GetObjects().OfType<Fragment3D>(), f => f.GetAttributes().HaveAttribute(Hidden("StringAt1561")));
            Assert.True(imported.VisibleInScene);
        }

        [Fact]
        public void Convert_ASteelProductFragment_IsReplacedAtItsLcsByThePluginsFragmentWithItsVariables()
        {
            string file = SourceFile("converter-product.grb", (Hidden("GroupClassIdKey"), Hidden("SteelProductClassIdText")), ("d", 33.0), ("D", "PL 10"));
            Document document = Document3D();
            PointsLCS lcs = Lcs(document, 70);
            Fragment3D imported = Fixed(document, file, lcs);

            Send(document);

            // The new fragment shares the LCS, so the original is excluded by reference.
            Fragment3D placed = document.GetObjects().OfType<Fragment3D>().Single(f => f != imported && f.TargetLCS == lcs);
            Assert.Equal(33, placed.GetVariableValue("d", false).RealValue.Value);
            Assert.Equal("PL 10", placed.GetVariableValue("D", false).TextValue);
            Assert.False(imported.VisibleInScene);
        }

        [Fact]
        public void Convert_AMarkedFragment_IsPlacedAgainAtItsLcs_WithItsMappedAttributes()
        {
            string file = SourceFile("converter-marked-fragment.grb", ("d", 12.0));
            Document document = Document3D();
            PointsLCS lcs = Lcs(document, 40);
            Fragment3D marked = Fixed(document, file, lcs);
            marked.GetAttributes().SetTextAttribute(Hidden("MM"), Hidden("Mm"));
            marked.GetAttributes().SetTextAttribute(Hidden("StringAt47"), "A-7");

            Send(document);

            Fragment3D placed = document.GetObjects().OfType<Fragment3D>().Where(f => f != marked && f.TargetLCS == lcs).Single();
            // The new fragment records the original's id, and the mapped value "A-7" comes back
            // under "aHz".
            Assert.Equal(marked.ObjectId.ToString(), placed.GetAttributes().GetTextAttribute(Hidden("StringAt1275")));
            Assert.Equal("A-7", placed.GetAttributes().GetTextAttribute("aHz"));
            Assert.False(marked.VisibleInScene);
        }

        [Fact]
        public void Convert_Unlicensed_IsDisabledAndDoesNotRun()
        {
            string ipe = ProfileFile("converter-unlicensed.grb", "IPX 120", 64.0);
            Document document = Document3D();
            Fragment3D imported = Fixed(document, ipe, Lcs(document, 0));
            imported.GetAttributes().SetTextAttribute(Hidden("StringAt1557"), Hidden("StringAt1552"));
            var before = document.GetObjects().ToArray();

            Assert.False(started.Plugin.UpdateCommand(CommandId).Enabled);
            Assert.False(started.Plugin.RunCommand(document, CommandId));
            // Assert.Equal compares the sequences element by element: the same objects in the same
            // order.
            Assert.Equal(before, document.GetObjects());
            Assert.True(imported.VisibleInScene);
        }

        [Fact]
        public void Convert_ADocumentWithoutFragments_IsLeftAsItIs_AndSaysSo()
        {
            Document document = Document3D();
            var before = document.GetObjects().ToArray();

            Send(document);

            Assert.Equal(before, document.GetObjects());
            // A document with no fragments gets only an Information message.
            Assert.Contains(document.Diagnostics, m => m.Type == DiagnosticsMessageType.Information && m.Text == "NoFragmentsFound");
        }
    }
}
