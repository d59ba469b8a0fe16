using System.IO;

namespace SteelPlugin.Tests.Imports
{
    /// <summary>Writes a small TMF 3D export: two plates of one sheet material and two rods of the given profiles.</summary>
    internal static class TmfFile
    {
        /// <summary>
        /// Round-trip format with the invariant culture: π/2 reads back exactly, and no comma
        /// decimal separator appears.
        /// </summary>
        private static string N(double value) => value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);

        private static string P(string name, double x, double y, double z) => $"<{name}><X>{N(x)}</X><Y>{N(y)}</Y><Z>{N(z)}</Z></{name}>";

        private static string Line(int id, double[] a, double[] b) =>
            $"<Edge ID=\"{id}\"><LineType>Line</LineType>{P("StartPoint", a[0], a[1], a[2])}{P("EndPoint", b[0], b[1], b[2])}</Edge>";

        /// <summary>
        /// A w × h rectangle at height z, drawn as four lines that close back at the origin. Its
        /// material links to AreaMaterial ID 1.
        /// </summary>
        private static string Plate(int id, double thickness, double w, double h, double z) =>
            $"<Area ID=\"{id}\"><LinkAreaMaterialID>1</LinkAreaMaterialID><Thickness>{N(thickness)}</Thickness><HoleSheetRotation>0</HoleSheetRotation>" +
            "<Material><MaterialID>M1</MaterialID><Description>S235</Description><Density>7850</Density></Material><Contour>" +
            Line(1, new[] { 0, 0, z }, new[] { w, 0, z }) + Line(2, new[] { w, 0, z }, new[] { w, h, z }) +
            Line(3, new[] { w, h, z }, new[] { 0, h, z }) + Line(4, new[] { 0, h, z }, new[] { 0, 0, z }) + "</Contour></Area>";

        /// <summary>
        /// ShortDescription holds the abbreviation. The tests' catalogue has only HEA100 and IPE80,
        /// so a value such as UNKNOWN finds no profile.
        /// </summary>
        private static string Rod(int id, string abbreviation) =>
            $"<MetalRod ID=\"{id}\"><MetalRodID>R{id}</MetalRodID><Description>{abbreviation} name</Description><ShortDescription>{abbreviation}</ShortDescription><Norm>N1</Norm><ProfileType>1</ProfileType></MetalRod>";

        /// <summary>
        /// Angles are in radians and both overhangs are 0. The path starts at a, the same point as
        /// the contour's first line.
        /// </summary>
        private static string Element(int id, int rodId, double cutStart, double cutEnd, double[] a, double[] b, string cutHeadlineEnd = "", string align = "CENTER") =>
            $"<MetalRodElement ID=\"{id}\"><RodID>{rodId}</RodID><Align>{align}</Align><EyeAngle>{N(System.Math.PI / 2)}</EyeAngle>" +
            $"<CutAngleStart>{N(cutStart)}</CutAngleStart><CutAngleEnd>{N(cutEnd)}</CutAngleEnd><CutRotAngleStart>{N(System.Math.PI / 2)}</CutRotAngleStart>" +
            $"<CutRotAngleEnd>{N(System.Math.PI / 2)}</CutRotAngleEnd><OverhangStart>0</OverhangStart><OverhangEnd>0</OverhangEnd><DetailContour>FINE</DetailContour>" +
            "<Material><MaterialID>M1</MaterialID><Description>S235</Description><Density>7850</Density></Material>" +
            $"<MetalRodPath>{P("MetalRodPathStart", a[0], a[1], a[2])}<Contour>{Line(1, a, b)}</Contour></MetalRodPath>{cutHeadlineEnd}</MetalRodElement>";

        /// <summary>A cut of the first rod's end along a two-line contour across it.</summary>
        private static readonly string EndCut = "<CutHeadlineEnd><Contour>" + Line(1, new double[] { 1000, -60, 0 }, new double[] { 950, 0, 0 }) +
            Line(2, new double[] { 950, 0, 0 }, new double[] { 1000, 60, 0 }) + "</Contour></CutHeadlineEnd>";

        public static string Write(string directory, string extension, string schemaNamespace, string firstProfile, string secondProfile, bool endCut = false, string secondAlign = "CENTER")
        {
            // Plates 100 × 50 × 8 at z = 0 and 200 × 80 × 10 at z = 100. Rod 1 runs along X from 0
            // to 1000; rod 2 runs along Z at y = 500.
            string xml = $"<?xml version=\"1.0\" encoding=\"utf-8\"?><MetalExportTo3D xmlns=\"{schemaNamespace}\">" +
                "<THeader XMLVersion=\"1.0\" ProductName=\"test\"><ObjectName>two plates, two rods</ObjectName></THeader>" +
                "<AreaMaterials><AreaMaterial ID=\"1\"><AreaMaterialID>SM1</AreaMaterialID><Description>sheet</Description><HoleSheetFlag>0</HoleSheetFlag></AreaMaterial></AreaMaterials>" +
                Plate(1, 8, 100, 50, 0) + Plate(2, 10, 200, 80, 100) +
                "<MetalRods>" + Rod(1, firstProfile) + Rod(2, secondProfile) + "</MetalRods>" +
                Element(1, 1, System.Math.PI / 2, System.Math.PI / 3, new double[] { 0, 0, 0 }, new double[] { 1000, 0, 0 }, endCut ? EndCut : "") +
                Element(2, 2, 2 * System.Math.PI / 3, System.Math.PI / 2, new double[] { 0, 500, 0 }, new double[] { 0, 500, 1000 }, "", secondAlign) +
                "</MetalExportTo3D>";
            // The name is always "model" plus the extension, so a second write to one directory
            // overwrites the first.
            string path = Path.Combine(directory, "model" + extension);
            File.WriteAllText(path, xml);
            return path;
        }
    }
}
