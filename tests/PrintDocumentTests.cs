/*
 * Prints each kind of print document to page bitmaps with PrintedPages.Of and checks where the ink
 * lands compared with the page's margin rectangle. Plain text must flow over several pages. Images
 * print one per page, either scaled to the margins or at their own size, and can be rotated. Array
 * data prints a table with headers and alternating row colours, and rows that do not fit move to
 * the next page. A plain document places objects either in page units or in millimetres. Positions
 * are in hundredths of an inch, so the helper bitmaps get 100 dpi, which makes one pixel equal one
 * page unit.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using JalteRen.PrinterHelper;
using Xunit;

namespace Tests
{
    public class PrintDocumentTests
    {
        // The CUPS-PDF printer's A4 page: 827 by 1169, margins of 100.
        static readonly Rectangle Margins = new Rectangle(100, 100, 627, 969);

        [Fact]
        public void PlainTextPrintsALongTextOverAsManyPagesAsItNeeds()
        {
            // Three thousand words joined by spaces; the test expects them to fill three pages and
            // part of a fourth.
            var doc = new PlainTextPrintDocument { Text = string.Join(" ", Enumerable.Repeat("lorem ipsum dolor", 1000)) };

            List<Bitmap> pages = PrintedPages.Of(doc);

            Assert.Equal(4, pages.Count);
            Assert.All(pages, p => Assert.True(Margins.Contains(PrintedPages.Ink(p))));
            // Each page but the last is full; the last holds the rest.
            Assert.All(pages.Take(3), p => Assert.True(PrintedPages.Ink(p).Height > 950));
            Assert.InRange(PrintedPages.Ink(pages[3]).Height, 300, 700);
        }

        /// <summary>
        /// At 100 dpi one pixel is one hundredth of an inch, so a 200 by 100 image is 2 by 1 inches
        /// and prints unscaled as 200 by 100 page units.
        /// </summary>
        static Bitmap Image(int width, int height, Color color)
        {
            var b = new Bitmap(width, height);
            b.SetResolution(100, 100);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(color);
            }
            return b;
        }

        [Fact]
        public void ImagesPrintOnePerPageScaledToFitOrUnscaled()
        {
            var doc = new ImagePrintDocument();
            doc.Images.Add(Image(200, 100, Color.Red));
            doc.Images.Add(Image(100, 300, Color.Blue));

            List<Bitmap> scaled = PrintedPages.Of(doc);
            // The same document, with the same images list, is printed a second time with scaling
            // turned off.
            doc.ScaleImage = false;
            List<Bitmap> unscaled = PrintedPages.Of(doc);

            Assert.Equal(2, scaled.Count);
            // 2 by 1 inches scaled to the margins' width, centred in their height.
            Rectangle ink = PrintedPages.Ink(scaled[0]);
            // Width 627 is the margin width, and keeping the 2:1 shape gives a height of 313.5;
            // centring it in 100 + 969 / 2 = 584.5 gives the centre range, and each range allows a
            // few units either way.
            Assert.InRange(ink.Width, 627, 632);
            Assert.InRange(ink.Height, 313, 318);
            Assert.InRange(ink.Y + ink.Height / 2, 583, 586);
            // The 100 by 300 image is scaled to the margin height, which makes it 323 by 969, and
            // is centred at x 100 + 627 / 2 = 413.5, so that pixel is blue.
            Assert.Equal(Color.Blue.ToArgb(), scaled[1].GetPixel(413, 500).ToArgb());
            Assert.Equal(new Rectangle(100, 100, 200, 100), PrintedPages.Ink(unscaled[0]));
            Assert.Equal(new Rectangle(100, 100, 100, 300), PrintedPages.Ink(unscaled[1]));
        }

        [Fact]
        public void RotationAngleTurnsTheImageAndLeavesTheCallersImageAsItIs()
        {
            Bitmap wide = Image(200, 100, Color.Red);
            var doc = new ImagePrintDocument { ScaleImage = false, RotationAngle = 90 };
            doc.Images.Add(wide);

            List<Bitmap> pages = PrintedPages.Of(doc);

            // A 90 degree turn swaps the sides, so a 200 by 100 image prints as 100 by 200 at the
            // top left corner of the margins.
            Assert.Equal(new Rectangle(100, 100, 100, 200), PrintedPages.Ink(pages[0]));
            Assert.Equal(new Size(200, 100), wide.Size);
        }

        /// <summary>
        /// Each row holds a label and its index, which gives two columns of data.
        /// </summary>
        static object[,] Rows(int count)
        {
            var data = new object[count, 2];
            for (int i = 0; i < count; i++)
            {
                data[i, 0] = "row " + i;
                data[i, 1] = i;
            }
            return data;
        }

        /// <summary>
        /// The y of each horizontal cell border in the first column, where no text is.
        /// </summary>
        static List<int> RowBorders(Bitmap page)
        {
            // Column 103 lies three units inside the left margin and inside the 4 unit padding, so
            // it meets only border lines and row fill colours.
            return Enumerable.Range(0, page.Height).Where(y => page.GetPixel(103, y).ToArgb() == Color.Black.ToArgb()).ToList();
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ArrayDataPrintsATableWhoseRowsMoveToTheNextPage(bool repeatHeaders)
        {
            var doc = new ArrayDataPrintDocument
            {
                Data = Rows(80),
                RepeatHeadersOnEveryPage = repeatHeaders,
                UseAlternatingColoring = true,
                EvenLineBackColor = Color.White,
                UnevenLineBackColor = Color.Yellow,
                CellPadding = new System.Windows.Forms.Padding(4),
            };
            doc.Columns.Add(new ArrayDataColumn("Name", 1));
            doc.Columns.Add(new ArrayDataColumn("Value", 3));

            List<Bitmap> pages = PrintedPages.Of(doc);

            Assert.Equal(2, pages.Count);
            // The header row is LightGray: always on page 1, on page 2 only when repeated.
            Assert.Equal(Color.LightGray.ToArgb(), pages[0].GetPixel(105, 103).ToArgb());
            Assert.Equal(repeatHeaders ? Color.LightGray.ToArgb() : Color.White.ToArgb(), pages[1].GetPixel(105, 103).ToArgb());
            // Columns of relative widths 1 and 3: the inner border is a quarter across.
            Assert.Equal(Color.Black.ToArgb(), pages[0].GetPixel(100 + 627 / 4, 300).ToArgb());
            // Every data row is printed once, with the colours alternating from each page's first row.
            int rows = 0;
            foreach (Bitmap page in pages)
            {
                List<int> borders = RowBorders(page);
                bool header = page == pages[0] || repeatHeaders;
                // On a page with a header, the first band between borders is the header, so data
                // bands start at index 1; the last border closes the last band.
                for (int i = header ? 1 : 0; i < borders.Count - 1; i++)
                {
                    int line = i - (header ? 1 : 0);
                    // The line index starts again on each page, so the first data row of every
                    // page is white.
                    Color expected = line % 2 == 0 ? Color.White : Color.Yellow;
                    Assert.Equal(expected.ToArgb(), page.GetPixel(103, (borders[i] + borders[i + 1]) / 2).ToArgb());
                    rows++;
                }
                // The last border must not go past the bottom of the margins at 1069.
                Assert.True(borders.Last() <= Margins.Bottom);
            }
            Assert.Equal(80, rows);
        }

        [Fact]
        public void ArrayDataLeavesOutAHeaderAndCutsOffARowThatFitNoPage()
        {
            // Three thousand words are too long for one page, both as a column title and as a
            // cell.
            string tooLong = string.Join(" ", Enumerable.Repeat("word", 3000));
            var doc = new ArrayDataPrintDocument
            {
                Data = new object[,] { { "a", 1 }, { tooLong, 2 }, { "c", 3 } },
                CellPadding = new System.Windows.Forms.Padding(4),
            };
            doc.Columns.Add(new ArrayDataColumn(tooLong, 1));
            doc.Columns.Add(new ArrayDataColumn("Value", 3));
            // Stops a print that would ask for pages without end.
            int printed = 0;
            // PrintPage sets Cancel once a sixth page is requested.
            doc.PrintPage += (s, e) => e.Cancel = ++printed > 5;

            List<Bitmap> pages = PrintedPages.Of(doc);

            // No header: each row starts at the top of a page of its own, the long one cut off at
            // the bottom of the content area.
            Assert.Equal(3, pages.Count);
            // The long row fills page 2 from the top margin at 100 to the bottom margin at 1069,
            // with no border in between.
            Assert.Equal(new[] { Margins.Top, Margins.Bottom }, RowBorders(pages[1]));
            foreach (Bitmap page in new[] { pages[0], pages[2] })
            {
                List<int> borders = RowBorders(page);
                Assert.Equal(2, borders.Count);
                Assert.Equal(Margins.Top, borders[0]);
            }
        }

        static TextPrintObject Box(Color color)
        {
            return new TextPrintObject { BackColor = color, Size = new Size(50, 20) };
        }

        [Fact]
        public void PlainPrintDocumentPrintsItsObjectsAtXYOrInMillimetres()
        {
            var doc = new PlainPrintDocument();
            doc.PrintObjects.Add(Box(Color.Red), 300, 400);
            // 10 mm is 39.4 and 20 mm is 78.7 hundredths of an inch, and the test expects 39 and
            // 78.
            doc.PrintObjects.AddAtMillimeter(Box(Color.Blue), 10, 20);

            List<Bitmap> pages = PrintedPages.Of(doc);

            Assert.Single(pages);
            // The search rectangle covers only the area around the red box and leaves the blue box
            // out.
            Assert.Equal(new Rectangle(300, 400, 50, 20), PrintedPages.Ink(pages[0], new Rectangle(200, 300, 300, 300)));
            // 10 mm by 20 mm in hundredths of an inch.
            Assert.Equal(new Rectangle(39, 78, 50, 20), PrintedPages.Ink(pages[0], new Rectangle(0, 0, 150, 150)));
        }
    }
}
