/*
 * Rotations work on a 32-bit ARGB copy drawn at the source size, so the input bitmap is left
 * unchanged and every result has an alpha channel, whatever the source's pixel format.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace SelsaLin
{
    /// <summary>
    /// Копии и повороты изображений. Каждый метод возвращает новый Bitmap с разрешением исходного
    /// </summary>
    public static class EBmp
    {
        public static Bitmap ConvertBMPTo32bit(Bitmap bmp)
        {
            Bitmap ret = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format32bppArgb);
            ret.SetResolution(bmp.HorizontalResolution, bmp.VerticalResolution);
            using (Graphics gr = Graphics.FromImage(ret))
            {
                // Width and height are given explicitly, so the copy stays pixel for pixel the
                // same size.
                gr.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
            }
            return ret;
        }

        public static Bitmap Rotate90Clockwise(Bitmap bmp)
        {
            return Rotate(bmp, RotateFlipType.Rotate90FlipNone);
        }

        public static Bitmap Rotate180(Bitmap bmp)
        {
            return Rotate(bmp, RotateFlipType.Rotate180FlipNone);
        }

        private static Bitmap Rotate(Bitmap bmp, RotateFlipType tp)
        {
            Bitmap ret = ConvertBMPTo32bit(bmp);
            // RotateFlip changes the bitmap in place, which is why it runs on the copy.
            ret.RotateFlip(tp);
            return ret;
        }
    }
}
