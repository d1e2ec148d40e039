/*
 * Prints a two-dimensional object array as a table that runs over as many pages as needed. Each
 * page call sizes the columns from the relative widths in Columns, or splits the content width
 * evenly. It then prints the header row if one is due, followed by as many whole data rows as fit
 * below it. Row heights come from measuring every cell's text against the space left on the page.
 * A row that does not fit ends the page, and its index stays in CurrentIndex so the next page
 * starts with it; OnBeginPrintX resets that index to the first row for each print job.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace JalteRen.PrinterHelper
{
    public class ArrayDataPrintDocument:PrintDocumentX
    {
        #region internal data members
        /// <summary>
        /// Row index in Data of the first row not yet printed; it is carried from one page call to
        /// the next and reset to 0 when a print job begins.
        /// </summary>
        int CurrentIndex;
        /// <summary>
        /// Count of data rows printed on the current page, restarted at 0 on each page. It chooses
        /// the even or uneven colours, so the first row on every page uses the even colours, and it
        /// tells whether a row is the first on its page.
        /// </summary>
        int DataLineOnPage;
        #endregion
        #region properties

        #region data properties
        /// <summary>
        /// Rows are the first dimension and columns the second; null or zero rows prints nothing.
        /// </summary>
        public object[,] Data { get; set; }
        #endregion

        #region formatting properties
        /// <summary>
        /// Entry i describes column i of Data. If the list is shorter than Data's column count, it
        /// is filled up with default columns during printing, which changes the list itself. Null
        /// gives a table with no header row and equal column widths.
        /// </summary>
        public List<ArrayDataColumn> Columns { get; set; }
        public Font Font { get; set; }
        public Color CellForeColor { get; set; }
        public Color CellBackColor { get; set; }
        public Color CellBorderColor { get; set; }
        public int CellBorderWidth { get; set; }
        public Font HeaderFont { get; set; }
        public Color HeaderForeColor { get; set; }
        public Color HeaderBackColor { get; set; }
        public Padding CellPadding { get; set; }
        /// <summary>
        /// When false, the header row is printed only when PageNumber is 1.
        /// </summary>
        public bool RepeatHeadersOnEveryPage { get; set; }
        public Color EvenLineForeColor { get; set; }
        public Color EvenLineBackColor { get; set; }
        public Color UnevenLineForeColor { get; set; }
        public Color UnevenLineBackColor { get; set; }
        /// <summary>
        /// When true, the even and uneven line colours replace both the column colours and the
        /// document-wide cell colours.
        /// </summary>
        public bool UseAlternatingColoring{get;set;}
        #endregion
        #endregion
        #region constructor
        /// <summary>
        /// Defaults give black text on a clear background, one-unit black borders, a light grey
        /// bold header repeated on every page, no extra padding and no alternating colours.
        /// </summary>
        public ArrayDataPrintDocument()
        {
            Data = null;
            Font = new Font("Arial", 10f);
            HeaderFont = new Font("Arial", 10f, FontStyle.Bold);
            CellForeColor = Color.Black;
            CellBackColor = Color.Transparent;
            HeaderForeColor = Color.Black;
            HeaderBackColor = Color.LightGray;
            CellBorderColor = Color.Black;
            CellBorderWidth = 1;
            CellPadding = new Padding(0, 0, 0, 0);
            RepeatHeadersOnEveryPage = true;
            EvenLineBackColor = Color.Transparent;
            EvenLineForeColor = Color.Black;
            UnevenLineBackColor = Color.LightGray;
            UnevenLineForeColor = Color.Black;
            UseAlternatingColoring = false;
            Columns = new List<ArrayDataColumn>();
        }
        #endregion
        #region printing methods
        /// <summary>
        /// Runs at the start of each print job, so printing the same document again starts from the
        /// first row.
        /// </summary>
        protected override void OnBeginPrintX(PrintXEventArgs e)
        {
            CurrentIndex = 0;
            DataLineOnPage = 0;
        }

        /// <summary>
        /// Lays out and prints one page. It returns without setting HasMorePages when no rows are
        /// left, when Data has no columns, or after the last row is printed.
        /// </summary>
        protected override void OnPrintPageX(PrintPageXEventArgs e)
        {
            DataLineOnPage = 0;
            if ((Data == null) || (Data.GetLength(0) == 0) || (CurrentIndex >= Data.GetLength(0)))
            {
                return;
            }

            int columncount;
            bool hasheaders;
            if (Columns != null)
            {
                // Pads Columns so every data column has an entry. Afterwards Columns.Count is at
                // least Data's column count, so the Min below always yields the data column count
                // and any extra entries are ignored.
                while (Columns.Count < Data.GetLength(1))
                {
                    Columns.Add(new ArrayDataColumn());
                }
                columncount = Math.Min(Columns.Count, Data.GetLength(1));
                hasheaders = true;
            }
            else
            {
                columncount = Data.GetLength(1);
                hasheaders = false;
            }
            // Reached when Data has rows but zero columns.
            if (columncount <= 0)
            {
                return;
            }

            int[] columnwidth = new int[columncount];
            bool validcolumndata = false;
            if (Columns != null)
            {
                // Widths are shares of the content width: relative widths 1, 2 and 1 on a 400-unit
                // area give a total of 4 and columns of 100, 200 and 100. The cast truncates, so
                // the widths can add up to slightly less than the area.
                float totalrelativewidth = 0;
                for (int k = 0; k < columncount; k++)
                {
                    totalrelativewidth += Columns[k].Width;
                }
                // A total of zero would divide by zero, so this case falls back to equal widths.
                if (Math.Abs(totalrelativewidth) < 1e-10)
                {
                    validcolumndata = false;
                }
                else
                {
                    for (int k = 0; k < columncount; k++)
                    {
                        columnwidth[k] = (int)(Columns[k].Width / totalrelativewidth * e.ContentArea.Width);
                    }
                    validcolumndata = true;
                }
            }
            if (!validcolumndata)
            {
                // Equal split by integer division: 400 units over 3 columns gives 133 each,
                // leaving one unit unused at the right.
                for (int k = 0; k < columncount; k++)
                {
                    columnwidth[k] = e.ContentArea.Width / columncount;
                }
            }

            // nextY is the top of the next row to print; it moves down by each printed row's
            // height.
            int nextY = e.ContentArea.Top;
            int headerheight;
            if (hasheaders)
            {
                // With Columns present, the header is printed on every page when
                // RepeatHeadersOnEveryPage is set, and otherwise only on page number 1.
                if (((Columns != null) && RepeatHeadersOnEveryPage) || (PageNumber == 1))
                {
                    headerheight = CalculateHeaderRowHeight(columnwidth, e);
                    // A header row that cannot be shown whole even on an empty page is left out,
                    // so the data rows still start at the top of the content area.
                    if (headerheight >= 0)
                    {
                        PrintHeaders(columnwidth, headerheight, e);
                        nextY += headerheight;
                    }
                }
            }
            // Starts at the row where the previous page stopped; once the last row is printed the
            // loop ends without setting HasMorePages.
            for (int k = CurrentIndex; k < Data.GetLength(0); k++)
            {
                int rowheight = CalculateRowHeight(Data, k, columnwidth, nextY, e);
                // A negative height means the row does not fit in the space left; printing goes on
                // from this row on the next page. A row that does not fit even as the first on a
                // page is printed cut off to the space left, so no page is left without it.
                if ((rowheight < 0) && (DataLineOnPage == 0))
                {
                    rowheight = e.ContentArea.Bottom - nextY;
                }
                if (rowheight < 0)
                {
                    // The unprinted row stays in CurrentIndex so the next page call begins with
                    // it.
                    e.HasMorePages = true;
                    CurrentIndex = k;
                    return;
                }
                // The count of rows already on this page is passed so colours alternate from the
                // first row of each page.
                PrintRow(Data, k, rowheight, columnwidth, nextY, DataLineOnPage, e);
                nextY += rowheight;
                DataLineOnPage++;
            }
        }

        #region private print helper methods
        /// <summary>
        /// Returns the header row height, or -1 if any header text cannot be shown whole in its
        /// column within the full content height. Each header is measured with HeaderFont in its
        /// column width less padding. The tallest measured height, truncated and plus one, is kept,
        /// and then the largest top and the largest bottom padding over all columns are added.
        /// </summary>
        private int CalculateHeaderRowHeight(int[] columnWidths, PrintPageXEventArgs e)
        {
            int headerheight = 0;

            int maxpadtop = 0;
            int maxpadbottom = 0;
            for (int i = 0; i < columnWidths.Length; i++)
            {
                string cellstr = Columns[i].Header;
                int padleft = CellPadding.Left + Columns[i].CellPadding.Left;
                int padright = CellPadding.Right + Columns[i].CellPadding.Right;
                int padtop = CellPadding.Top + Columns[i].CellPadding.Top;
                int padbottom = CellPadding.Bottom + Columns[i].CellPadding.Bottom;
                maxpadtop = (padtop > maxpadtop) ? padtop : maxpadtop;
                maxpadbottom = (padbottom > maxpadbottom) ? padbottom : maxpadbottom;
                Size rectsize = new Size(columnWidths[i] - padleft - padright, e.ContentArea.Height - padtop - padbottom);
                int charsfitted, linesfilled;
                SizeF cellsize = e.Graphics.MeasureString(cellstr, HeaderFont, rectsize,
                    StringFormat.GenericTypographic, out charsfitted, out linesfilled);
                if (charsfitted < cellstr.Length)
                {
                    headerheight = -1;
                    break;
                }
                // headerheight holds one more than the largest truncated height so far, so a later
                // header only raises it when its own truncated height is larger still.
                if ((int)cellsize.Height > headerheight)
                {
                    headerheight = ((int)cellsize.Height) + 1;
                }
            }
            if (headerheight >= 0)
            {
                headerheight = headerheight + maxpadtop + maxpadbottom;
            }
            return headerheight;
        }

        /// <summary>
        /// Returns the height row index needs, or -1 if it does not fit between startY and the
        /// bottom of the content area. Each cell is measured in its column width and the height
        /// left, both less the cell's padding. For example, cells measuring 15.6 and 31.2 give 16
        /// and then 32; with largest paddings of 2 at top and 3 at bottom the row is 37 high.
        /// </summary>
        private int CalculateRowHeight(object[,] data, int index, int[] columnWidths, int startY, PrintPageXEventArgs e)
        {
            int rowheight = 0;
            int maxpadtop = 0;
            int maxpadbottom = 0;
            for (int i = 0; i < columnWidths.Length; i++)
            {
                Padding padding = GetCellPadding(Columns[i].CellPadding);
                maxpadtop = (padding.Top > maxpadtop) ? padding.Top : maxpadtop;
                maxpadbottom = (padding.Bottom > maxpadbottom) ? padding.Bottom : maxpadbottom;
                Size rectsize = new Size(columnWidths[i] - padding.Left - padding.Right,
                    e.ContentArea.Height - (startY - e.ContentArea.Top) - padding.Top - padding.Bottom);
                // No room is left for text after padding, so the row cannot start on this page.
                if (rectsize.Height <= 0)
                {
                    rowheight = -1;
                    break;
                }
                string cellstr;
                // A value whose conversion throws is measured, and later printed, as an empty
                // string; Convert.ToString turns null into an empty string.
                try
                {
                    cellstr = Convert.ToString(data[index, i]);
                }
                catch (Exception)
                {
                    cellstr = "";
                }
                int charsfitted, linesfilled;
                Font cf;
                // Uses the same font choice and typographic format that PrintRow draws with, so
                // the measured height matches the drawn text.
                if (Columns[i].Font != null)
                {
                    cf = Columns[i].Font;
                }
                else
                {
                    cf = Font;
                }
                SizeF cellsize = e.Graphics.MeasureString(cellstr, cf, 
                    rectsize, StringFormat.GenericTypographic, out charsfitted, out linesfilled);
                // Not all characters fit in the space left, so the row goes to the next page
                // instead of being cut off here.
                if (charsfitted < cellstr.Length)
                {
                    rowheight = -1;
                    break;
                }
                if ((int)cellsize.Height > rowheight)
                {
                    rowheight = ((int)cellsize.Height) + 1;
                }
            }
            if (rowheight >= 0)
            {
                rowheight = rowheight + maxpadtop + maxpadbottom;
            }
            return rowheight;
        }

        /// <summary>
        /// Draws the header row at the top of the content area. Each cell is filled with
        /// HeaderBackColor unless that is transparent. It gets a border when CellBorderColor is not
        /// transparent and CellBorderWidth is positive. Its header text is laid out in the cell
        /// less padding, using the column's alignments.
        /// </summary>
        private void PrintHeaders(int[] columnWidths, int rowHeight, PrintPageXEventArgs e)
        {
            int x = e.ContentArea.Left, y = e.ContentArea.Top;
            for (int i = 0; i < columnWidths.Length; i++)
            {
                string cellstr = Columns[i].Header;
                Padding padding = GetCellPadding(Columns[i].CellPadding);
                var rect = new RectangleF(x, y, columnWidths[i], rowHeight);
                if (HeaderBackColor != Color.Transparent)
                {
                    using (Brush b = new SolidBrush(HeaderBackColor))
                    {
                        e.Graphics.FillRectangle(b, rect);
                    }
                }
                if ((CellBorderColor != Color.Transparent) && (CellBorderWidth > 0))
                {
                    using (Pen p = new Pen(CellBorderColor))
                    {
                        p.Width = CellBorderWidth;
                        e.Graphics.DrawRectangle(p, Rectangle.Round(rect));
                    }
                }
                RectangleF textarea = new RectangleF(x + padding.Left, y + padding.Top, columnWidths[i]-padding.Left-padding.Right, rowHeight-padding.Top-padding.Bottom);
                var cellsf = new StringFormat(StringFormat.GenericTypographic);
                // Maps the column's alignments onto the string format; any value outside the
                // listed ones falls back to near, that is left or top.
                switch (Columns[i].HorizontalAlignment)
                {
                    case HorizontalAlignment.Left: cellsf.Alignment = StringAlignment.Near; break;
                    case HorizontalAlignment.Center: cellsf.Alignment = StringAlignment.Center; break;
                    case HorizontalAlignment.Right: cellsf.Alignment = StringAlignment.Far; break;
                    default: cellsf.Alignment = StringAlignment.Near; break;
                }
                switch (Columns[i].VerticalAlignment)
                {
                    case System.Windows.Forms.VisualStyles.VerticalAlignment.Top: cellsf.LineAlignment = StringAlignment.Near; break;
                    case System.Windows.Forms.VisualStyles.VerticalAlignment.Center: cellsf.LineAlignment = StringAlignment.Center; break;
                    case System.Windows.Forms.VisualStyles.VerticalAlignment.Bottom: cellsf.LineAlignment = StringAlignment.Far; break;
                    default: cellsf.LineAlignment = StringAlignment.Near; break;
                }
                using (Brush tb = new SolidBrush(HeaderForeColor))
                {
                    e.Graphics.DrawString(cellstr, HeaderFont, tb, textarea, cellsf);
                }
                cellsf.Dispose();
                x += columnWidths[i];
            }
        }

        /// <summary>
        /// Draws one data row at startY with the given height across the column widths, using the
        /// same fill, border, padding and alignment steps as PrintHeaders. With alternating
        /// colours, lineOnPage values 0, 2 and 4 take the even colours and 1, 3 and 5 the uneven
        /// ones.
        /// </summary>
        private void PrintRow(object[,] data, int row, int rowHeight, int[] columnWidths, int startY, int lineOnPage, PrintPageXEventArgs e)
        {
            int x = e.ContentArea.Left;
            for (int i = 0; i < columnWidths.Length; i++)
            {
                string cellstr;
                try
                {
                    cellstr = Convert.ToString(data[row, i]);
                }
                catch (Exception)
                {
                    cellstr = "";
                }

                var rect = new RectangleF(x, startY, columnWidths[i], rowHeight);
                Color cellbackcolor;
                // Colour precedence: alternating line colours when enabled, else the column's own
                // colour unless it is transparent, else the document-wide cell colour. A
                // transparent result skips the fill.
                if (UseAlternatingColoring)
                {
                    cellbackcolor = ((lineOnPage % 2) == 0) ? EvenLineBackColor : UnevenLineBackColor;
                }
                else
                {
                    if (Columns[i].BackColor != Color.Transparent)
                    {
                        cellbackcolor = Columns[i].BackColor;
                    }
                    else
                    {
                        cellbackcolor = CellBackColor;
                    }
                }
                if (cellbackcolor != Color.Transparent)
                {
                    using (Brush b = new SolidBrush(cellbackcolor))
                    {
                        e.Graphics.FillRectangle(b, rect);
                    }
                }
                if ((CellBorderColor != Color.Transparent) && (CellBorderWidth > 0))
                {
                    using (Pen p = new Pen(CellBorderColor))
                    {
                        p.Width = CellBorderWidth;
                        e.Graphics.DrawRectangle(p, Rectangle.Round(rect));
                    }
                }
                var padding = GetCellPadding(Columns[i].CellPadding);
                // Horizontal and Vertical are the sums of left plus right and top plus bottom
                // padding, so the text area shrinks by padding on both sides.
                RectangleF textarea = new RectangleF(x + padding.Left, startY + padding.Top, columnWidths[i]-padding.Horizontal, rowHeight-padding.Vertical);
                Color cellforecolor;
                if (UseAlternatingColoring)
                {
                    cellforecolor = ((lineOnPage % 2) == 0) ? EvenLineForeColor : UnevenLineForeColor;
                }
                else
                {
                    if (Columns[i].ForeColor != Color.Transparent)
                    {
                        cellforecolor = Columns[i].ForeColor;
                    }
                    else
                    {
                        cellforecolor = CellForeColor;
                    }
                }
                var cellsf = new StringFormat(StringFormat.GenericTypographic);
                switch (Columns[i].HorizontalAlignment)
                {
                    case HorizontalAlignment.Left: cellsf.Alignment = StringAlignment.Near; break;
                    case HorizontalAlignment.Center: cellsf.Alignment = StringAlignment.Center; break;
                    case HorizontalAlignment.Right: cellsf.Alignment = StringAlignment.Far; break;
                    default: cellsf.Alignment = StringAlignment.Near; break;
                }
                switch (Columns[i].VerticalAlignment)
                {
                    case System.Windows.Forms.VisualStyles.VerticalAlignment.Top: cellsf.LineAlignment = StringAlignment.Near; break;
                    case System.Windows.Forms.VisualStyles.VerticalAlignment.Center: cellsf.LineAlignment = StringAlignment.Center; break;
                    case System.Windows.Forms.VisualStyles.VerticalAlignment.Bottom: cellsf.LineAlignment = StringAlignment.Far; break;
                    default: cellsf.LineAlignment = StringAlignment.Near; break;
                }
                Font cellfont = Columns[i].Font ?? Font;
                using (Brush tb = new SolidBrush(cellforecolor))
                {
                    e.Graphics.DrawString(cellstr, cellfont, tb, textarea, cellsf);
                }
                cellsf.Dispose();
                x += columnWidths[i];
            }
        }

        /// <summary>
        /// Adds the document-wide CellPadding to a column's padding side by side: 2 on all sides
        /// plus a column's 3 on the left gives 5 on the left and 2 elsewhere.
        /// </summary>
        private Padding GetCellPadding(Padding cPadding)
        {
            return new Padding(
                CellPadding.Left + cPadding.Left,
                CellPadding.Top + cPadding.Top,
                CellPadding.Right + cPadding.Right,
                CellPadding.Bottom + cPadding.Bottom
                );
        }
        #endregion
        #endregion
    }
}
