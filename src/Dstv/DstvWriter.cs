using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using App.ReportEngine;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace Dstv
{
    /// <summary>
    /// Writes one part of a DSTV document as a DSTV NC file (text: the ST header block of order, drawing, phase,
    /// piece, steel grade, quantity, profile, profile code, sizes and end cuts, a plate's outer contour as an AK block,
    /// EN at the end) or as XML with the same fields. The extended formats add the company and user to the text lines.
    /// </summary>
    public class DstvWriter
    {
        private readonly Document document;
        private readonly DstvDocument dstv;
        private readonly MaterialCalculation placement;
        private readonly ExportSession session;
        private readonly string order;
        private readonly string piece;
        private readonly string title;
        private readonly int quantity;

        public DstvWriter(Document document, DstvDocument dstv, MaterialCalculation placement, ExportSession session, string order, string piece, string title, int quantity, object options)
        {
            this.document = document;
            this.dstv = dstv;
            this.placement = placement;
            this.session = session;
            // Null order, piece and title become empty strings, so no header field is ever null.
            this.order = order ?? string.Empty;
            this.piece = piece ?? string.Empty;
            this.title = title ?? string.Empty;
            this.quantity = quantity;
        }

        /// <summary>
        /// The text and XML extended formats both count as extended. A null session means the plain
        /// format.
        /// </summary>
        private bool Extended => session?.Format == ExportFormat.DstvExtended || session?.Format == ExportFormat.DstvXmlExtended;

        /// <summary>The file's text: one ST block a part.</summary>
        public string GetText()
        {
            var text = new StringBuilder();
            foreach (DstvPart part in dstv.Parts)
            {
                // Every part gets its own ST block, and lines always end in CRLF whatever the
                // platform.
                text.Append("ST\r\n");
                // A null document writes an empty title after the comment mark.
                text.Append("** ").Append(document?.Title ?? string.Empty).Append("\r\n");
                // Only the values are written, each indented by two spaces, in the fixed order
                // Header returns. The field names appear only in XML.
                foreach (KeyValuePair<string, string> field in Header(part))
                    text.Append("  ").Append(field.Value).Append("\r\n");
                // Only a plate whose contour status is Ok gets an AK block. Any other part goes
                // straight to EN.
                if (part.Plate != null && part.Plate.Contour.Status == ExportStatus.Ok)
                {
                    text.Append("AK\r\n");
                    foreach (PlateContour.Point2D point in part.Plate.Contour.Points)
                        text.Append("  v ").Append(Number(point.X)).Append("o ").Append(Number(point.Y)).Append(" 0.00\r\n");
                }
                text.Append("EN\r\n");
            }
            return text.ToString();
        }

        /// <summary>The same fields as XML: a DSTV element with one Part element a part.</summary>
        public void WriteXml(XmlWriter writer)
        {
            // The whole document is written and flushed here, but the writer is not closed.
            writer.WriteStartDocument();
            writer.WriteStartElement("DSTV");
            foreach (DstvPart part in dstv.Parts)
            {
                writer.WriteStartElement("Part");
                foreach (KeyValuePair<string, string> field in Header(part))
                    writer.WriteElementString(field.Key, field.Value);
                // This uses the same rule as the text form: a contour element only for a plate
                // whose contour status is Ok.
                if (part.Plate != null && part.Plate.Contour.Status == ExportStatus.Ok)
                {
                    writer.WriteStartElement("Contour");
                    foreach (PlateContour.Point2D point in part.Plate.Contour.Points)
                    {
                        writer.WriteStartElement("Point");
                        writer.WriteAttributeString("X", Number(point.X));
                        writer.WriteAttributeString("Y", Number(point.Y));
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
        }

        /// <summary>
        /// The list order fixes the order of the text lines, so inserting a field shifts every
        /// value that follows it.
        /// </summary>
        private List<KeyValuePair<string, string>> Header(DstvPart part)
        {
            // A part with no profile, plate or body keeps these defaults: code SO, an empty grade
            // and all sizes zero.
            string profile = string.Empty, code = "SO", grade = string.Empty;
            double length = 0, height = 0, width = 0, flange = 0, web = 0, radius = 0, weight = 0, surface = 0;
            double[] cuts = new double[4];
            if (part.Profile != null)
            {
                profile = part.Profile.Section.Designation ?? string.Empty;
                code = ProfileCode(profile);
                grade = part.Profile.Material ?? string.Empty;
                length = part.Profile.Dimensions.Length;
                height = part.Profile.Dimensions.Height;
                width = part.Profile.Dimensions.Width;
                // The order is web start, web end, flange start, flange end. It must match the
                // four cut fields below.
                cuts = new[] { part.Profile.Cuts.StartWeb, part.Profile.Cuts.EndWeb, part.Profile.Cuts.StartFlange, part.Profile.Cuts.EndFlange };
                // The section's sizes, weight a metre (of the part's material) and outline from its catalogue profile.
                var section = new global::D.ObjectReference(part.Profile.Section.Profile, grade, null, null);
                flange = section.A;
                web = section.S;
                radius = section.Hz;
                weight = section.Weight;
                // The perimeter is divided by 1000, so 1200 becomes 1.20.
                surface = section.Perimeter / 1000;
            }
            else if (part.Plate != null)
            {
                code = "B";
                // Example: a thickness of 10 gives "BL10.00".
                profile = "BL" + Number(part.Plate.Thickness);
                length = part.Plate.Length;
                height = part.Plate.Width;
                // A plate's thickness fills both the flange and web thickness fields.
                flange = part.Plate.Thickness;
                web = part.Plate.Thickness;
            }
            else if (part.Body != null)
            {
                // A body gives only its sizes. Its code stays SO, and its grade, cuts and weight
                // stay empty or zero.
                length = part.Body.Length;
                height = part.Body.Height;
                width = part.Body.Width;
            }
            // Order fills both Order and Drawing, and Phase is always 1. Text2 to Text4 stay empty
            // unless the format is extended. Text4 also needs a placement, for example "100.00 x
            // 50.00 x 10.00".
            return new List<KeyValuePair<string, string>>
            {
                Field("Order", order),
                Field("Drawing", order),
                Field("Phase", "1"),
                Field("Piece", piece),
                Field("SteelQuality", grade),
                Field("Quantity", quantity.ToString(CultureInfo.InvariantCulture)),
                Field("Profile", profile),
                Field("ProfileCode", code),
                Field("Length", Number(length)),
                Field("ProfileHeight", Number(height)),
                Field("FlangeWidth", Number(width)),
                Field("FlangeThickness", Number(flange)),
                Field("WebThickness", Number(web)),
                Field("Radius", Number(radius)),
                Field("WeightPerMeter", Number(weight)),
                Field("PaintingSurfacePerMeter", Number(surface)),
                Field("WebStartCut", Number(cuts[0])),
                Field("WebEndCut", Number(cuts[1])),
                Field("FlangeStartCut", Number(cuts[2])),
                Field("FlangeEndCut", Number(cuts[3])),
                Field("Text1", title),
                Field("Text2", Extended ? session?.Company ?? string.Empty : string.Empty),
                Field("Text3", Extended ? session?.User ?? string.Empty : string.Empty),
                Field("Text4", Extended && placement != null ? Number(placement.SizeX) + " x " + Number(placement.SizeY) + " x " + Number(placement.SizeZ) : string.Empty),
            };
        }

        /// <summary>The DSTV profile code by the designation's series: I for I and H sections, U for channels, L for angles, SO for any other.</summary>
        private static string ProfileCode(string designation)
        {
            // Trimming and upper-casing let " hea200" match like "HEA200". An empty designation
            // gives SO.
            string upper = designation.Trim().ToUpperInvariant();
            // Only the first letter is tested: "HEA 200" and "IPE 300" give I, "UPN 100" gives U,
            // "L50x5" gives L and "RHS" gives SO.
            if (upper.StartsWith("I") || upper.StartsWith("H"))
                return "I";
            if (upper.StartsWith("U"))
                return "U";
            if (upper.StartsWith("L"))
                return "L";
            return "SO";
        }

        private static KeyValuePair<string, string> Field(string name, string value) => new KeyValuePair<string, string>(name, value);

        /// <summary>
        /// Two decimals with a dot in every culture: 3.14159 gives "3.14" and 2 gives "2.00".
        /// </summary>
        private static string Number(double value) => value.ToString("0.00", CultureInfo.InvariantCulture);
    }
}
