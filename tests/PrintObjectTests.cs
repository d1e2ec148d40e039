/*
 * Checks single print objects and document templates by rendering them to bitmaps, then reading
 * pixels or comparing the result with a reference rendering. The template tests cover header and
 * footer objects bound to a document property and to the page number, stacking order, and saving
 * to XML and loading back. The object tests cover text binding, borders and alignment, barcodes
 * with their check digits, guard bars and Code 39 framing, fixed tables, and how objects look on a
 * form. Many assertions draw the same content a second way, such as an EAN-13 barcode typed in
 * directly, and require PrintedPages.Same to hold for both.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using JalteRen.PrinterHelper;
using Xunit;

namespace Tests
{
    public class PrintObjectTests
    {
        /// <summary>
        /// The header and footer bands lie above and below the body, so the ink in each can be
        /// checked on its own.
        /// </summary>
        static readonly Rectangle Header = new Rectangle(100, 40, 600, 30);
        static readonly Rectangle Footer = new Rectangle(100, 1100, 600, 30);
        static readonly Rectangle Body = new Rectangle(150, 200, 400, 500);

        [Fact]
        public void TemplatePrintsHeaderAndFooterOnEveryPageAndTheBodyInItsContentArea()
        {
            var template = new DocumentTemplate();
            // PropertyName ties the header to the "Title" document property set below and ties the
            // footer to the page number.
            template.AddPrintObject(new TextPrintObject { Bounds = Header, PropertyName = "Title" });
            template.AddPrintObject(new TextPrintObject { Bounds = Footer, PropertyName = "PageNumber", HorizontalAlignment = HorizontalAlignment.Right });
            template.AddPrintObject(new ContentAreaPrintObject { Bounds = Body });
            // Three hundred repeats need four pages of the Body rectangle, as asserted below.
            var doc = new PlainTextPrintDocument { Text = string.Join(" ", Enumerable.Repeat("lorem ipsum dolor", 300)), Template = template };
            doc.DocumentProperties["Title"] = "Quarterly report";

            List<Bitmap> pages = PrintedPages.Of(doc);

            Assert.Equal(4, pages.Count);
            for (int i = 0; i < pages.Count; i++)
            {
                // The search runs from y 100 to y 1000, which leaves out the header at 40 to 70
                // and the footer at 1100 to 1130.
                Assert.True(Body.Contains(PrintedPages.Ink(pages[i], new Rectangle(0, 100, 827, 900))));
                // Every header crop must match a page that holds only a text object with the title
                // at the same bounds.
                Assert.True(PrintedPages.Same(Crop(pages[i], Header), Crop(Text("Quarterly report", Header), Header)));
                // Pages are numbered from 1, so page i shows i + 1, right aligned like the footer.
                Assert.True(PrintedPages.Same(Crop(pages[i], Footer), Crop(Text((i + 1).ToString(), Footer, HorizontalAlignment.Right), Footer)));
            }
        }

        /// <summary>
        /// A page with only a text object of this text at r.
        /// </summary>
        static Bitmap Text(string text, Rectangle r, HorizontalAlignment align = HorizontalAlignment.Left)
        {
            // Renders onto an 827 by 1169 page, so that crops at the header and footer bounds fall
            // inside it.
            return PrintedPages.Of(new TextPrintObject(text) { Bounds = r, HorizontalAlignment = align }, null, 827, 1169);
        }

        static Bitmap Crop(Bitmap b, Rectangle r)
        {
            // Clone copies the pixels of r into a new bitmap with the same pixel format.
            return b.Clone(r, b.PixelFormat);
        }

        [Fact]
        public void TemplateOrderDecidesWhichObjectIsOnTop()
        {
            var template = new DocumentTemplate();
            // Both boxes cover the same spot, so the pixel read shows whichever box is drawn last.
            TextPrintObject red = Box(Color.Red), blue = Box(Color.Blue);
            template.AddPrintObject(red);
            template.AddPrintObject(blue);

            // The object added later prints over the earlier one; SendToBack moves blue under red,
            // and BringToFront moves it back on top.
            Assert.Equal(Color.Blue.ToArgb(), Printed(template));
            template.SendToBack(blue);
            Assert.Equal(Color.Red.ToArgb(), Printed(template));
            template.BringToFront(blue);
            Assert.Equal(Color.Blue.ToArgb(), Printed(template));
            template.RemovePrintObject(blue);
            Assert.Equal(Color.Red.ToArgb(), Printed(template));
            template.Clear();
            // With no objects nothing is drawn, and the cleared white background shows.
            Assert.Equal(Color.White.ToArgb(), Printed(template));
        }

        static TextPrintObject Box(Color color)
        {
            return new TextPrintObject { BackColor = color, Bounds = new Rectangle(10, 10, 50, 20) };
        }

        /// <summary>
        /// Prints the template once onto a white 100 by 100 bitmap and reads the pixel at (30, 20),
        /// which lies inside both boxes.
        /// </summary>
        static int Printed(DocumentTemplate template)
        {
            using (var b = new Bitmap(100, 100))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.Clear(Color.White);
                    // The margin and page bounds are empty and the page settings are null, yet the
                    // objects still draw at their own bounds, as the assertions above show.
                    template.Print(new PrintPageEventArgs(g, Rectangle.Empty, Rectangle.Empty, null), new PageInfo(1));
                }
                return b.GetPixel(30, 20).ToArgb();
            }
        }

        [Fact]
        public void TextBindsToADocumentPropertyThatOverridesThePageNumberElseShowsItsText()
        {
            var props = new Dictionary<string, string> { { "PageNumber", "seven" } };
            var bound = new TextPrintObject("own text") { Bounds = new Rectangle(0, 0, 300, 40), PropertyName = "PageNumber" };

            // A PageNumber entry in the dictionary wins over page 3, so the bound object must look
            // the same as one that shows "seven".
            Assert.True(PrintedPages.Same(PrintedPages.Of(new TextPrintObject("seven") { Bounds = bound.Bounds }), PrintedPages.Of(bound, new PageInfo(3, props))));
            bound.PropertyName = "Missing";
            // For a name that is neither PageNumber nor in the dictionary, the object prints its
            // own text.
            Assert.True(PrintedPages.Same(PrintedPages.Of(new TextPrintObject("own text") { Bounds = bound.Bounds }), PrintedPages.Of(bound, new PageInfo(3, props))));
        }

        [Fact]
        public void TextDrawsOnlyTheBordersAskedForAndAlignsItsText()
        {
            var text = new TextPrintObject("x")
            {
                Bounds = new Rectangle(20, 20, 200, 100),
                ShowLeftBorder = true,
                ShowBottomBorder = true,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Top,
            };

            Bitmap b = PrintedPages.Of(text);

            // For box (20, 20, 200, 100) the left border is at x 20, and the bottom border is at y
            // 119, one unit inside the bottom edge at 120.
            Assert.Equal(Color.Black.ToArgb(), b.GetPixel(20, 70).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), b.GetPixel(120, 119).ToArgb());
            // There is no ink just above the box and none around the right edge at x 219, so the
            // top and right borders are off.
            Assert.Equal(Rectangle.Empty, PrintedPages.Ink(b, new Rectangle(21, 10, 200, 10)));
            Assert.Equal(Rectangle.Empty, PrintedPages.Ink(b, new Rectangle(210, 60, 20, 50)));
            // The glyph search leaves out the left border column and the bottom border row; a
            // right edge past 200 and a top above 45 show right and top alignment.
            Rectangle glyph = PrintedPages.Ink(b, new Rectangle(21, 20, 199, 99));
            Assert.True(glyph.Right > 200 && glyph.Top < 45);
        }

        /// <summary>
        /// The barcode's modules read off the bars, two pixels each.
        /// </summary>
        static string Bars(BarcodeType type, string value, int modules, bool extended = false)
        {
            // The bounds give two units per module, so the middle of module i is at the odd column
            // i * 2 + 1, and row 5 is read near the top of the bars.
            var po = new BarcodePrintObject { BarcodeType = type, Text = value, Code39AllowExtended = extended, Bounds = new Rectangle(0, 0, modules * 2, 80) };
            using (Bitmap b = PrintedPages.Of(po))
            {
                return new string(Enumerable.Range(0, modules).Select(i => b.GetPixel(i * 2 + 1, 5).ToArgb() == Color.Black.ToArgb() ? '1' : '0').ToArray());
            }
        }

        static Bitmap Barcode(BarcodeType type, string value, int x = 5, int y = 5)
        {
            return PrintedPages.Of(new BarcodePrintObject { BarcodeType = type, Text = value, Bounds = new Rectangle(x, y, 190, 100) });
        }

        [Fact]
        public void BarcodeBoundToADocumentPropertyPrintsOnThePage()
        {
            var doc = new PlainPrintDocument();
            doc.PrintObjects.Add(new BarcodePrintObject { PropertyName = "Code", Bounds = new Rectangle(100, 100, 190, 100) });
            doc.DocumentProperties["Code"] = "4006381333931";

            Bitmap page = PrintedPages.Of(doc)[0];

            // The property value must render exactly like the same digits typed into an EAN-13
            // barcode at the same place.
            Assert.True(PrintedPages.Same(Crop(page, new Rectangle(100, 100, 190, 100)), Crop(Barcode(BarcodeType.EAN13, "4006381333931", 100, 100), new Rectangle(100, 100, 190, 100))));
        }

        [Theory]
        [InlineData(BarcodeType.EAN13, "400638133393", "4006381333931", "4006381333937")]
        [InlineData(BarcodeType.UPCA, "03600029145", "036000291452", "036000291459")]
        [InlineData(BarcodeType.EAN8, "9638507", "96385074", "96385070")]
        public void BarcodeAppendsTheCheckDigit(BarcodeType type, string value, string withCheckDigit, string withOtherDigit)
        {
            // EAN-13 weighs the digits 1 and 3 in turn from the left: 4+0+3+1+3+9 = 20, plus 3 ×
            // (0+6+8+3+3+3) = 69, gives 89. So the check digit is 1, and the 12-digit value prints
            // the same as the 13-digit one.
            Assert.True(PrintedPages.Same(Barcode(type, withCheckDigit), Barcode(type, value)));
            // A wrong final digit is not replaced by the correct one, so the drawing differs.
            Assert.False(PrintedPages.Same(Barcode(type, withOtherDigit), Barcode(type, value)));
        }

        [Theory]
        [InlineData(BarcodeType.EAN13, "4006381333931", 95)]
        [InlineData(BarcodeType.UPCA, "036000291452", 95)]
        [InlineData(BarcodeType.EAN8, "96385074", 67)]
        public void BarcodeHasGuardBarsAtBothEndsAndInTheMiddle(BarcodeType type, string value, int modules)
        {
            string bars = Bars(type, value, modules);

            Assert.StartsWith("101", bars);
            Assert.EndsWith("101", bars);
            // The middle guard is five modules centred on modules / 2; for 95 modules it starts at
            // 45, and for 67 it starts at 31.
            Assert.Equal("01010", bars.Substring(modules / 2 - 2, 5));
        }

        [Fact]
        public void IsbnPrintsAsEan13WithTheBookland978Prefix()
        {
            // A 10-digit ISBN drops its own last digit, gets the 978 prefix and a new EAN-13 check
            // digit, 7; the 12-digit 978 form gets the same check digit.
            Assert.True(PrintedPages.Same(Barcode(BarcodeType.EAN13, "9780306406157"), Barcode(BarcodeType.ISBN, "0306406152")));
            Assert.True(PrintedPages.Same(Barcode(BarcodeType.EAN13, "9780306406157"), Barcode(BarcodeType.ISBN, "978030640615")));
        }

        [Fact]
        public void Code39FramesTheValueInStartAndStopCharactersAndExtendedModeEncodesLowerCase()
        {
            // Each character takes 12 modules, with one narrow gap between characters; start, A
            // and stop give 3 × 12 + 2 = 38 modules, so the trailing asterisk adds no character of
            // its own.
            const string star = "100101101101", a = "110101001011", plus = "100101001001";

            Assert.Equal(star + "0" + a + "0" + star, Bars(BarcodeType.Code39, "A*", 38));
            // In extended mode a lower-case a becomes plus and then A, which makes four characters
            // and 51 modules.
            Assert.Equal(star + "0" + plus + "0" + a + "0" + star, Bars(BarcodeType.Code39, "a", 51, true));
        }

        [Theory]
        [InlineData(BarcodeType.EAN13, "12345")]
        [InlineData(BarcodeType.ISBN, "1234567890123")]
        [InlineData(BarcodeType.UPCA, "123")]
        [InlineData(BarcodeType.Code39, "a")]
        public void BarcodeOfAValueThatCannotBeEncodedDrawsNothing(BarcodeType type, string value)
        {
            // Values of the wrong length, a 13-digit ISBN, or lower case in plain Code 39 all
            // leave the page blank.
            Assert.Equal(Rectangle.Empty, PrintedPages.Ink(Barcode(type, value)));
        }

        [Fact]
        public void FixedTableDrawsAGridOfCellsWithTheirText()
        {
            // A 301 by 101 box at (10, 10) splits into 100 by 50 cells, with grid lines at x 10,
            // 110, 210 and 310 and at y 10, 60 and 110; Data fills only the first row, and its
            // middle cell is null.
            var table = new FixedTablePrintObject { RowCount = 2, ColumnCount = 3, Bounds = new Rectangle(10, 10, 301, 101), Data = new object[,] { { "a", null, "c" } } };

            Bitmap b = PrintedPages.Of(table);

            foreach (int x in new[] { 10, 110, 210, 310 })
            {
                Assert.Equal(Color.Black.ToArgb(), b.GetPixel(x, 35).ToArgb());
            }
            foreach (int y in new[] { 10, 60, 110 })
            {
                Assert.Equal(Color.Black.ToArgb(), b.GetPixel(160, y).ToArgb());
            }
            // Each cell is searched 2 units inside its lines, so only text counts: a and c print,
            // while the null cell and the empty second row do not.
            Assert.NotEqual(Rectangle.Empty, PrintedPages.Ink(b, new Rectangle(12, 12, 96, 46)));
            Assert.Equal(Rectangle.Empty, PrintedPages.Ink(b, new Rectangle(112, 12, 96, 46)));
            Assert.NotEqual(Rectangle.Empty, PrintedPages.Ink(b, new Rectangle(212, 12, 96, 46)));
            Assert.Equal(Rectangle.Empty, PrintedPages.Ink(b, new Rectangle(12, 62, 96, 46)));
        }

        [Fact]
        public void TemplateSavedToXmlLoadsBackEveryPrintObjectWithItsSettings()
        {
            var template = new DocumentTemplate();
            // A line break, a comma, the euro sign and a fractional bold font check that both text
            // and font survive the file.
            template.AddPrintObject(new TextPrintObject("Total\n12,5 €", new Font("Arial", 14.5f, FontStyle.Bold))
            {
                Bounds = new Rectangle(5, 6, 300, 90),
                ForeColor = Color.Navy,
                BackColor = Color.LightYellow,
                PropertyName = "Sum",
                BackgroundImageScaleMode = BackgroundImageScaleMode.ZoomKeepAspectRatio,
                ShowTopBorder = true,
                ShowRightBorder = true,
                BorderWidth = 3,
                BorderColor = Color.Green,
                BorderFrameStyle = System.Drawing.Drawing2D.DashStyle.Dot,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Bottom,
                AutoSize = true,
            });
            template.AddPrintObject(new BarcodePrintObject { Text = "AB-12", BarcodeType = BarcodeType.Code39, Code39AllowExtended = true, Bounds = new Rectangle(10, 20, 380, 150), Padding = new Padding(1, 2, 3, 4) });
            template.AddPrintObject(new FixedTablePrintObject
            {
                RowCount = 3, ColumnCount = 2, BorderWidth = 2, BorderColor = Color.Red, CellPadding = new Padding(5, 6, 7, 8),
                HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Top,
                Data = new object[,] { { "a", "b" }, { "c", "d" }, { "e", "f" } }, Bounds = new Rectangle(0, 0, 390, 190),
            });
            template.AddPrintObject(new ContentAreaPrintObject { Bounds = new Rectangle(1, 2, 3, 4) });
            string file = Path.GetTempFileName();
            template.SaveToXml(file);
            // An element of another kind in the file is skipped.
            var xml = new XmlDocument();
            xml.Load(file);
            // The extra element goes at the end of the root, after the saved objects.
            xml.DocumentElement.AppendChild(xml.CreateElement("Other"));
            xml.Save(file);

            var loaded = new DocumentTemplate();
            loaded.LoadFromXml(file);
            File.Delete(file);

            // Loading must rebuild the same object types in the same order.
            Assert.Equal(template.PrintObjects.Select(p => p.GetType()), loaded.PrintObjects.Select(p => p.GetType()));
            for (int i = 0; i < 4; i++)
            {
                PrintObject a = template.PrintObjects[i], b = loaded.PrintObjects[i];
                // Shared settings are compared as values, and colours by ARGB; the rendering check
                // below covers each type's own settings.
                Assert.Equal(new object[] { a.Bounds, a.Text, a.Font, a.ForeColor.ToArgb(), a.BackColor.ToArgb(), a.Padding, a.PropertyName, a.BackgroundImageScaleMode },
                    new object[] { b.Bounds, b.Text, b.Font, b.ForeColor.ToArgb(), b.BackColor.ToArgb(), b.Padding, b.PropertyName, b.BackgroundImageScaleMode });
                Assert.True(PrintedPages.Same(PrintedPages.Of(a), PrintedPages.Of(b)));
            }
            Assert.True(((TextPrintObject)loaded.PrintObjects[0]).AutoSize);
            Assert.True(((BarcodePrintObject)loaded.PrintObjects[1]).Code39AllowExtended);
            // The bounds of the loaded content area object become the template's content area.
            Assert.Equal(new Rectangle(1, 2, 3, 4), loaded.GetContentArea());
        }

        [Fact]
        public void PrintObjectsShowThemselvesOnAFormAndTheContentAreaOutlineOnlyThere()
        {
            using (var form = new Form { ClientSize = new Size(500, 300) })
            {
                // AutoSize is on before any text is set, so each later Text change measures the
                // new string on the form's window.
                var text = new TextPrintObject { AutoSize = true, Location = new Point(10, 10) };
                var area = new ContentAreaPrintObject { Bounds = new Rectangle(10, 60, 200, 100) };
                var barcode = new BarcodePrintObject { Text = "4006381333931", Bounds = new Rectangle(250, 60, 190, 100) };
                form.Controls.AddRange(new Control[] { text, area, barcode });
                form.Show();

                text.Text = "A short line";
                Size shortLine = text.Size;
                text.Text = "A much longer line of text";

                // The longer text makes the box wider but, being one line, not taller.
                Assert.True(text.Width > shortLine.Width && shortLine.Width > 0 && text.Height == shortLine.Height);
                Assert.NotEqual(Rectangle.Empty, PrintedPages.Ink(Screen(area)));
                // The content area shows an outline on screen but prints nothing.
                Assert.Equal(Rectangle.Empty, PrintedPages.Ink(PrintedPages.Of(area)));
                // On screen the barcode must match a print of the same EAN-13 value at (0, 0).
                Assert.True(PrintedPages.Same(Screen(barcode), Crop(Barcode(BarcodeType.EAN13, "4006381333931", 0, 0), new Rectangle(0, 0, 190, 100))));
            }
        }

        /// <summary>
        /// What the control shows, on white.
        /// </summary>
        static Bitmap Screen(Control c)
        {
            // Sets the passed control's own BackColor to white, which changes the control itself.
            c.BackColor = Color.White;
            var b = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(b, new Rectangle(Point.Empty, c.Size));
            return b;
        }
    }
}
