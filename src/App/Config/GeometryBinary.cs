/*
 * Writes and reads drawing sizes, points, rectangles and WinForms paddings as fixed-width binary
 * fields on a stream owned by the caller. Each call wraps the stream in a fresh BinaryWriter or
 * BinaryReader that is not disposed, so the stream stays open and positioned just after the last
 * field. A value must be read back with the matching Read method, in the same sequence it was
 * written, because no type tags or lengths are stored.
 */
using System.IO;
using System.Windows.Forms;

namespace App.Config
{
    /// <summary>
    /// Запись и чтение геометрии чертежа в двоичном виде
    /// </summary>
    public class GeometryBinary
    {
        public static void WriteSize(Stream stream, TFlex.Drawing.Size size)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(size.cx);
            writer.Write(size.cy);
        }

        public static void WritePoint(Stream stream, TFlex.Drawing.Point point)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(point.X);
            writer.Write(point.Y);
        }

        public static void WriteRectangle(Stream stream, TFlex.Drawing.Rectangle rectangle)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(rectangle.Left);
            writer.Write(rectangle.Top);
            writer.Write(rectangle.Right);
            writer.Write(rectangle.Bottom);
        }

        public static void WritePadding(Stream stream, Padding padding)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            // Order is Top, Right, Bottom, Left, unlike the rectangle's Left-first order;
            // ReadPadding uses the same order.
            writer.Write(padding.Top);
            writer.Write(padding.Right);
            writer.Write(padding.Bottom);
            writer.Write(padding.Left);
        }

        public static TFlex.Drawing.Size ReadSize(Stream stream)
        {
            TFlex.Drawing.Size size = default(TFlex.Drawing.Size);
            BinaryReader reader = new BinaryReader(stream);
            size.cx = reader.ReadDouble();
            size.cy = reader.ReadDouble();
            return size;
        }

        public static TFlex.Drawing.Point ReadPoint(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            return new TFlex.Drawing.Point
            {
                X = reader.ReadDouble(),
                Y = reader.ReadDouble()
            };
        }

        public static TFlex.Drawing.Rectangle ReadRectangle(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            // Consumes 32 bytes as four 8-byte doubles in Left, Top, Right, Bottom order, matching
            // WriteRectangle.
            return new TFlex.Drawing.Rectangle
            {
                Left = reader.ReadDouble(),
                Top = reader.ReadDouble(),
                Right = reader.ReadDouble(),
                Bottom = reader.ReadDouble()
            };
        }

        public static Padding ReadPadding(Stream stream)
        {
            // Reads four 4-byte integers, 16 bytes in all; a stream that ends early makes
            // BinaryReader throw EndOfStreamException.
            BinaryReader reader = new BinaryReader(stream);
            return new Padding
            {
                Top = reader.ReadInt32(),
                Right = reader.ReadInt32(),
                Bottom = reader.ReadInt32(),
                Left = reader.ReadInt32()
            };
        }
    }
}
