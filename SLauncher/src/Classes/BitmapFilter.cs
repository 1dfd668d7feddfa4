using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace SLauncher
{
    /// <summary>
    /// Per-pixel filters on an image, each returning a new 32-bpp ARGB image in its place: Color
    /// adds to the red, green and blue channels (the skin tint), Brightness adds to all three
    /// (the hover image) and Alpha adds to the opacity (the item being dragged). Values stay
    /// within 0..255.
    /// </summary>
    public static class BitmapFilter
    {
        public static bool Color(ref Image img, int red, int green, int blue)
        {
            return Adjust(ref img, red, green, blue, 0);
        }

        public static bool Brightness(ref Image img, int amount)
        {
            return Adjust(ref img, amount, amount, amount, 0);
        }

        public static bool Alpha(ref Image img, int amount)
        {
            return Adjust(ref img, 0, 0, 0, amount);
        }

        private static bool Adjust(ref Image img, int red, int green, int blue, int alpha)
        {
            Bitmap bitmap = new Bitmap(img.Width, img.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.DrawImage(img, 0, 0, img.Width, img.Height);
            Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            byte[] pixels = new byte[data.Stride * data.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            // Bytes are in B, G, R, A order.
            for (int i = 0; i < pixels.Length; i += 4)
            {
                pixels[i] = Clamp(pixels[i] + blue);
                pixels[i + 1] = Clamp(pixels[i + 1] + green);
                pixels[i + 2] = Clamp(pixels[i + 2] + red);
                pixels[i + 3] = Clamp(pixels[i + 3] + alpha);
            }
            Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            bitmap.UnlockBits(data);
            img = bitmap;
            return true;
        }

        private static byte Clamp(int value)
        {
            return (byte)Math.Max(0, Math.Min(255, value));
        }
    }
}
