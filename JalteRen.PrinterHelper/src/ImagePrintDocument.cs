/*
 * Prints a list of images, one per page, each optionally turned by RotationAngle degrees. Each
 * image is either scaled to fit and centred in the content area or drawn at its own size and
 * clipped to it. CurrentIndex counts the pages printed so far and is reset when a print job
 * begins, so the list can be printed again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace JalteRen.PrinterHelper
{
    public class ImagePrintDocument : PrintDocumentX
    {
        #region internal data members
        private int CurrentIndex;
        #endregion

        #region properties

        public List<Image> Images { get; set; }
        public bool ScaleImage { get; set; }
        public float RotationAngle { get; set; }
        #endregion

        #region constructor
        public ImagePrintDocument()
        {
            Images = new List<Image>();
            ScaleImage = true;
            RotationAngle = 0.0F;
        }
        #endregion

        #region printing code
        protected override void OnBeginPrintX(PrintXEventArgs e)
        {
            CurrentIndex = 0;
        }

        protected override void OnPrintPageX(PrintPageXEventArgs e)
        {
            if (Images != null)
            {
                if (CurrentIndex < Images.Count)
                {
                    // Works on a copy, so the rotation and the Dispose calls leave the image in
                    // Images untouched.
                    Image im = (Image)Images[CurrentIndex].Clone();
                    if (Math.Abs(RotationAngle) > 1e-10)
                    {
                        // Draws the copy turned about its centre onto a bitmap that holds all of
                        // it, with the copy's resolution so the scaling below stays right.
                        double rad = RotationAngle * Math.PI / 180;
                        double cos = Math.Abs(Math.Cos(rad)), sin = Math.Abs(Math.Sin(rad));
                        // This is the bounding box of the turned image: a 200 by 100 image at 90
                        // degrees needs 100 by 200, and at 45 degrees about 212 by 212.
                        Bitmap rotated = new Bitmap((int)Math.Round(im.Width * cos + im.Height * sin), (int)Math.Round(im.Width * sin + im.Height * cos));
                        rotated.SetResolution(im.HorizontalResolution, im.VerticalResolution);
                        using (Graphics g = Graphics.FromImage(rotated))
                        {
                            g.TranslateTransform(rotated.Width / 2F, rotated.Height / 2F);
                            g.RotateTransform(RotationAngle);
                            g.DrawImage(im, -im.Width / 2F, -im.Height / 2F, im.Width, im.Height);
                        }
                        im.Dispose();
                        im = rotated;
                    }
                    if (ScaleImage)
                    {
                        RectangleF recf = e.ContentArea;
                        SizeF imsizef;
                        // Size in inches comes from pixels over resolution; the smaller scale
                        // factor fits both sides and keeps the aspect ratio. A 3000 by 2000 image
                        // at 300 dpi is 10 by about 6.67 inches; in a 650 by 900 area the factor
                        // is 65, giving 650 by about 433, centred with about 233 above it.
                        imsizef = new SizeF((float)im.Width / im.HorizontalResolution,(float)im.Height / im.VerticalResolution);
                        float scalef = Math.Min(recf.Width / imsizef.Width, recf.Height / imsizef.Height);
                        imsizef.Width *= scalef;
                        imsizef.Height *= scalef;
                        e.Graphics.DrawImage(im, recf.X + (recf.Width - imsizef.Width) / 2, recf.Y + (recf.Height - imsizef.Height) / 2, imsizef.Width, imsizef.Height);
                    }
                    else
                    {
                        e.Graphics.DrawImageUnscaledAndClipped(im, e.ContentArea);
                    }
                    im.Dispose();
                }
                // Advances even when Images is empty, so such a job prints one blank page and
                // stops.
                CurrentIndex++;
                if (CurrentIndex < Images.Count)
                {
                    e.HasMorePages = true;
                }
            }
        }
        #endregion
    }
}
