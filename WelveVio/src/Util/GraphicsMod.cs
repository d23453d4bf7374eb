/*
 * Produces a copy of an image file scaled to fit a given box.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Util
{
    public class GraphicsMod
    {
        /// <summary>
        /// Loads an image and scales it to fit inside width x height, keeping its proportions.
        /// </summary>
        public Image getImage(string file, int width, int height)
        {
            using (Image source = Image.FromFile(file))
            {
                // The smaller ratio decides, so both sides fit: a 400x200 image in a 100x100 box
                // gets scale 0.25 and becomes 100x50.
                double scale = Math.Min((double)width / source.Width, (double)height / source.Height);
                // Truncation can make a side zero for a very flat image, so each side is at least
                // 1 pixel.
                int w = Math.Max(1, (int)(source.Width * scale));
                int h = Math.Max(1, (int)(source.Height * scale));
                Bitmap result = new Bitmap(w, h);
                using (Graphics g = Graphics.FromImage(result))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(source, 0, 0, w, h);
                }
                // The source is disposed when the using ends, which frees the file; the caller
                // owns the returned bitmap.
                return result;
            }
        }
    }
}
