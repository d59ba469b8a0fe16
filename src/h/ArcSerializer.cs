using System;
using System.IO;
using Status;
using TFlex.Model.Model3D.Geometry;

namespace h
{
    /// <summary>
    /// The stored form of the bends' section bounds, directions and profile settings
    /// (049's arc bend and handrail write these into their document data and read them back in the same order).
    /// </summary>
    public static class ArcSerializer
    {
        /// <summary>
        /// Left, Bottom, Right, Top is the stored order; ReadRectangle reads the four values back
        /// in this order, so a change here needs the same change there.
        /// </summary>
        public static void WriteRectangle(BinaryWriter writer, TFlex.Drawing.Rectangle rectangle)
        {
            writer.Write(rectangle.Left);
            writer.Write(rectangle.Bottom);
            writer.Write(rectangle.Right);
            writer.Write(rectangle.Top);
        }

        public static TFlex.Drawing.Rectangle ReadRectangle(BinaryReader reader)
        {
            double left = reader.ReadDouble(), bottom = reader.ReadDouble(), right = reader.ReadDouble(), top = reader.ReadDouble();
            return new TFlex.Drawing.Rectangle(left, bottom, right, top);
        }

        /// <summary>A direction; a missing one (no parts) is written as zero parts and read back as null.</summary>
        public static void WriteDirection(BinaryWriter writer, Direction direction)
        {
            // A null direction is stored as three zeros. Any direction whose parts are all zero is
            // read back as null as well, so the two cannot be told apart after a round trip.
            writer.Write(direction?.X ?? 0.0);
            writer.Write(direction?.Y ?? 0.0);
            writer.Write(direction?.Z ?? 0.0);
        }

        public static Direction ReadDirection(BinaryReader reader)
        {
            double x = reader.ReadDouble(), y = reader.ReadDouble(), z = reader.ReadDouble();
            return x == 0 && y == 0 && z == 0 ? null : new Direction(x, y, z);
        }

        /// <summary>The profile settings: whether there are any, whether they have a profile and its id, GUID, file, names, type and dimensions, then the corner, material and code.</summary>
        public static void A(BinaryWriter writer, j.LcsBuilder settings)
        {
            // This leading flag lets B return null without reading anything more. The profile has
            // its own flag, so settings without a profile still keep their corner, K value and
            // code.
            writer.Write(settings != null);
            if (settings == null)
                return;
            SteelSection profile = settings.V();
            writer.Write(profile != null);
            if (profile != null)
                WriteProfile(writer, profile);
            writer.Write((int)settings.GetCorner());
            writer.Write(settings.K());
            writer.Write(settings.GetCode());
        }

        private static void WriteProfile(BinaryWriter writer, SteelSection profile)
        {
            writer.Write(profile.Id);
            writer.Write(profile.Guid.ToString());
            // Null strings are written as empty ones, so they come back as empty strings, not
            // null.
            writer.Write(profile.FilePath ?? string.Empty);
            writer.Write(profile.Description.Abbreviation ?? string.Empty);
            writer.Write(profile.Description.Name ?? string.Empty);
            writer.Write(profile.Description.Standard ?? string.Empty);
            writer.Write((int)profile.Description.Type);
            SectionDimensions d = profile.Dimensions;
            // ReadProfile reads exactly nine doubles and passes them on by position, so adding or
            // reordering a dimension here needs the same change there.
            foreach (double value in new[] { d.Height, d.Width, d.BarWidth, d.FlangeThickness, d.FlangeTransitionRadius, d.FlangeRadius, d.FlangeGradient, d.Radius, d.Diameter })
                writer.Write(value);
        }

        public static j.LcsBuilder B(BinaryReader reader)
        {
            if (!reader.ReadBoolean())
                return null;
            SteelSection profile = reader.ReadBoolean() ? ReadProfile(reader) : null;
            var settings = new j.LcsBuilder();
            // The stream holds the corner first, then the K string, then the code. The reads
            // follow that order even though the setters are called in another.
            var corner = (D.RectCorner)reader.ReadInt32();
            settings.SetProfile(profile, reader.ReadString());
            settings.SetCorner(corner);
            settings.SetCode(reader.ReadString());
            return settings;
        }

        private static SteelSection ReadProfile(BinaryReader reader)
        {
            int id = reader.ReadInt32();
            // Guid.Parse throws a FormatException if the stored text is not a GUID.
            Guid guid = Guid.Parse(reader.ReadString());
            string file = reader.ReadString();
            var profile = new SteelSection(id, guid, file)
            {
                Description = new SectionDescription(reader.ReadString(), reader.ReadString(), reader.ReadString(), (StatusCode)reader.ReadInt32())
            };
            var values = new double[9];
            for (int i = 0; i < values.Length; i++)
                values[i] = reader.ReadDouble();
            profile.Dimensions = new SectionDimensions(values[0], values[1], values[2], values[3], values[4], values[5], values[6], values[7], values[8]);
            return profile;
        }

        /// <summary>
        /// Write and Read only forward to A and B, so both pairs write and read the same format.
        /// </summary>
        public static void Write(BinaryWriter writer, j.LcsBuilder settings) => A(writer, settings);

        public static j.LcsBuilder Read(BinaryReader reader) => B(reader);
    }
}
