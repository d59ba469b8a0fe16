/*
 * Converts GDI+ Icons and Bitmaps into WPF ImageSources and memoizes each result in a static list
 * keyed by the source object's reference. Each call scans its list linearly and creates a new
 * ImageSource only on a miss. This file never removes entries, so every converted source object
 * stays referenced by its list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ImageConversion
{
    public static class ImageSourceExtensions
    {
        private static List<KeyValuePair<Bitmap, ImageSource>> bitmapCache = new List<KeyValuePair<Bitmap, ImageSource>>();

        private static List<KeyValuePair<Icon, ImageSource>> iconCache = new List<KeyValuePair<Icon, ImageSource>>();

        /// <summary>
        /// Releases the GDI bitmap handle that GetHbitmap allocates.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        public static ImageSource ToImageSource(this Icon icon)
        {
            ImageSource result = null;
            foreach (KeyValuePair<Icon, ImageSource> entry in iconCache)
            {
                // Casting to object forces a reference comparison, so two distinct Icon instances
                // holding the same image get separate entries.
                if ((object)entry.Key != (object)icon)
                {
                    continue;
                }
                result = entry.Value;
                break;
            }
            if ((object)result == null)
            {
                // The Icon keeps ownership of its handle, so nothing is released here.
                result = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                iconCache.Add(new KeyValuePair<Icon, ImageSource>(icon, result));
            }
            return result;
        }

        public static ImageSource ToImageSource(this Bitmap bitmap)
        {
            ImageSource result = null;
            foreach (KeyValuePair<Bitmap, ImageSource> entry in bitmapCache)
            {
                if ((object)entry.Key != (object)bitmap)
                {
                    continue;
                }
                result = entry.Value;
                break;
            }
            if ((object)result == null)
            {
                IntPtr hBitmap = bitmap.GetHbitmap();
                try
                {
                    result = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                }
                finally
                {
                    // This runs in finally so the handle is freed even if creating the ImageSource
                    // throws.
                    DeleteObject(hBitmap);
                }
                bitmapCache.Add(new KeyValuePair<Bitmap, ImageSource>(bitmap, result));
            }
            return result;
        }
    }
}
