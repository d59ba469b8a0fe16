using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using MetalImport;
using Status;
using TFlex.Model;
using TFlex.Model.Model3D;
using WELBETOR.RalreRio.Plugins.Import.TmfFiles;
using Xunit;

namespace SteelPlugin.Tests.Imports
{
    public class MetalImportTests
    {
        private class Catalog : IRodCatalog
        {
            public List<SteelSection> Profiles { get; } = new List<SteelSection>();

            public IEnumerable<SteelSection> FindAll(Func<SteelSection, bool> predicate) => Profiles.Where(predicate).ToArray();
        }

        private static SteelSection Profile(int id, string abbreviation, double height, double width) =>
            new SteelSection(id, Guid.NewGuid(), abbreviation + ".grb")
            {
                Description = new SectionDescription(abbreviation, abbreviation + " name", "N1", default(StatusCode)),
                Dimensions = new SectionDimensions(height, width, 5, 8, 0, 0, 0, 0, 0)
            };

        private static (Document, Catalog) Import(string secondProfile)
        {
            string directory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            string path = TmfFile.Write(directory, ".tmf", "http://www.tenado.de/XMLSchema_ExportToImport3D.xsd", "HEA100", secondProfile);
            var catalog = new Catalog();
            catalog.Profiles.Add(Profile(1, "HEA100", 96, 100));
            catalog.Profiles.Add(Profile(2, "IPE80", 80, 46));
            var document = new Document();
            MetalExportTo3D export;
            using (var reader = new StreamReader(path))
            {
                export = (MetalExportTo3D)new XmlSerializer(typeof(MetalExportTo3D), "http://www.tenado.de/XMLSchema_ExportToImport3D.xsd").Deserialize(reader);
            }
            new MetalImporter(catalog).ImportModel(export, document);
            return (document, catalog);
        }

        private static double Real(Fragment3D fragment, string name) => fragment.GetVariableValue(name, false).RealValue.Value;

        [Fact]
        public void TmfImportBuildsPlatesAndRods()
        {
            (Document document, _) = Import("IPE80");

            Assert.False(document.IsChanging());
            List<Fragment3D> plates = document.GetObjects().OfType<Fragment3D>().Where(x => x.GetVariableValue("ThicknessParameter", false) != null).ToList();
            Assert.Equal(new double[] { 8, 10 }, plates.Select(x => Real(x, "ThicknessParameter")));
            Assert.Equal(new double[] { 99.5, 199.5 }, plates.Select(x => Real(x, "SheetWParameter")));
            Assert.Equal(new double[] { 49.5, 79.5 }, plates.Select(x => Real(x, "SheetHParameter")));
            Assert.Equal(2, document.GetObjects().OfType<SketchProfile>().Count(x => !x.Auxiliary));

            List<Fragment3D> rods = document.GetObjects().OfType<Fragment3D>().Where(x => x.FileName.EndsWith(".grb")).ToList();
            Assert.Equal(new[] { "HEA100.grb", "IPE80.grb" }, rods.Select(x => x.FileName));
            Assert.Equal(new double[] { 1000, 1000 }, rods.Select(x => Real(x, "LengthProperty")));
            Assert.Equal(new double[] { 30, 0 }, rods.Select(x => Real(x, "CutAngleEnd")));
            Assert.Equal(new double[] { 0, -30 }, rods.Select(x => Real(x, "CutAngleStart")));
        }

        [Fact]
        public void RodWithUnknownProfileIsReportedAsWarning()
        {
            (Document document, _) = Import("UNKNOWN");

            DiagnosticsMessage message = Assert.Single(document.Diagnostics);
            Assert.Equal(DiagnosticsMessageType.Warning, message.Type);
            Assert.Equal(2, document.GetObjects().OfType<Fragment3D>().Count(x => x.GetVariableValue("ThicknessParameter", false) != null));
            Assert.DoesNotContain(document.GetObjects().OfType<Fragment3D>(), x => x.FileName.EndsWith(".grb"));
        }
    }
}
