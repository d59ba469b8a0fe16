/*
 * Builds an Icon by wrapping a Bitmap, encoded as PNG, in an in-memory single-image ICO file,
 * where a 6-byte header and one 16-byte directory entry come before the PNG bytes.
 */
using System;
using System.Drawing;
using System.IO;

namespace ImageConversion
{
    public static class BitmapIconExtensions
    {
        public static Icon ToIcon(this Bitmap bitmap)
        {
            int height = bitmap.Size.Height;
            int width = bitmap.Size.Width;

            using (MemoryStream pngStream = new MemoryStream())
            {
                using (MemoryStream iconStream = new MemoryStream())
                {
                    bitmap.Save(pngStream, System.Drawing.Imaging.ImageFormat.Png);

                    using (BinaryWriter writer = new BinaryWriter(iconStream))
                    {
                        // Header fields: reserved zero, type 1 (icon), and an image count of one.
                        writer.Write((short)0);
                        writer.Write((short)1);
                        writer.Write((short)1);
                        // A 256-pixel side casts to 0, which ICO readers take to mean 256.
                        writer.Write((byte)width);
                        writer.Write((byte)height);
                        writer.Write((byte)0);
                        writer.Write((byte)0);
                        writer.Write((short)0);
                        writer.Write((short)32);
                        writer.Write((Int32)pngStream.Length);
                        // The data offset of 22 is the 6-byte header plus the 16-byte entry, so
                        // the PNG data follows directly.
                        writer.Write((Int32)22);
                        writer.Write(pngStream.ToArray());
                        writer.Flush();
                        // Rewind so the Icon constructor reads the stream from its start.
                        writer.Seek(0, System.IO.SeekOrigin.Begin);
                        return new System.Drawing.Icon(iconStream);
                    }
                }
            }
        }
    }
}
