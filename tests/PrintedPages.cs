using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using JalteRen.PrinterHelper;

namespace Tests
{
    /// <summary>
    /// A print controller that keeps each printed page as a white bitmap of the page's size, one
    /// pixel a hundredth of an inch, and the ways the tests look at them.
    /// </summary>
    class PrintedPages : PrintController
    {
        public readonly List<Bitmap> Pages = new List<Bitmap>();

        public static List<Bitmap> Of(PrintDocument document)
        {
            var controller = new PrintedPages();
            document.PrintController = controller;
            document.Print();
            return controller.Pages;
        }

        /// <summary>
        /// Prints one object in print mode, as a document does, on a white bitmap, 400 by 200 unless
        /// a size is given.
        /// </summary>
        public static Bitmap Of(PrintObject po, PageInfo pi = null, int width = 400, int height = 200)
        {
            var b = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                po.Print(new PrintPageEventArgs(g, Rectangle.Empty, Rectangle.Empty, null), pi);
            }
            return b;
        }

        public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
        {
            var page = new Bitmap(e.PageBounds.Width, e.PageBounds.Height);
            Pages.Add(page);
            Graphics g = Graphics.FromImage(page);
            g.Clear(Color.White);
            return g;
        }

        public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
        {
            e.Graphics.Dispose();
        }

        /// <summary>
        /// The smallest rectangle that holds every pixel of the bitmap that is not white, or
        /// Rectangle.Empty.
        /// </summary>
        public static Rectangle Ink(Bitmap b, Rectangle within)
        {
            int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
            for (int y = within.Top; y < within.Bottom; y++)
            {
                for (int x = within.Left; x < within.Right; x++)
                {
                    if (b.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                    {
                        left = System.Math.Min(left, x);
                        top = System.Math.Min(top, y);
                        right = System.Math.Max(right, x);
                        bottom = System.Math.Max(bottom, y);
                    }
                }
            }
            return right < 0 ? Rectangle.Empty : Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }

        public static Rectangle Ink(Bitmap b)
        {
            return Ink(b, new Rectangle(Point.Empty, b.Size));
        }

        public static bool Same(Bitmap a, Bitmap b)
        {
            if (a.Size != b.Size)
            {
                return false;
            }
            for (int y = 0; y < a.Height; y++)
            {
                for (int x = 0; x < a.Width; x++)
                {
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
