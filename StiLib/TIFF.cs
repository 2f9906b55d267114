/*
 * Copies each page of a multi-page TIFF into its own bitmap. Each copy is drawn from the page
 * selected just before it, and the copies stay usable after the source image is disposed at the
 * end of the using block.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace StiLib
{
    public static class TIFF
    {
        /// <summary>One bitmap a page of the TIFF file.</summary>
        public static List<Bitmap> ConvertTiffToBitmaps(string fileName)
        {
            List<Bitmap> pages = new List<Bitmap>();
            using (Image image = Image.FromFile(fileName))
            {
                int count = image.GetFrameCount(FrameDimension.Page);
                for (int i = 0; i < count; i++)
                {
                    image.SelectActiveFrame(FrameDimension.Page, i);
                    pages.Add(new Bitmap(image));
                }
            }
            return pages;
        }
    }
}
