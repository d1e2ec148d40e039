/*
 * Prints a text that flows from page to page. The text is copied when a job begins. Each page
 * draws what is left into the content area, measures how many characters fit there and drops
 * those, asking for another page while any remain.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace JalteRen.PrinterHelper
{
    public class PlainTextPrintDocument:PrintDocumentX
    {
        #region internal data members
        /// <summary>
        /// The text not yet printed in the current job; Text itself is never shortened.
        /// </summary>
        string PText = "";
        #endregion
#region properties

        public string Text { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        #endregion

        #region constructor
        public PlainTextPrintDocument()
        {
            Text = "";
            Font = new Font("Times New Roman", 12f);
            ForeColor = Color.Black;
        }
        #endregion

        #region printing methods
        protected override void OnBeginPrintX(PrintXEventArgs e)
        {
            PText = Text;
        }

        protected override void OnPrintPageX(PrintPageXEventArgs e)
        {
            if (String.IsNullOrEmpty(PText))
            {
                return;
            }
            int charsonpage;
            int charsonline;
            e.Graphics.MeasureString(PText, Font, e.ContentArea.Size, StringFormat.GenericTypographic, out charsonpage, out charsonline);
            using (Brush tb = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(PText, Font, tb, e.ContentArea, StringFormat.GenericTypographic);
            }
            // For example, 5000 characters with 1800 fitting on the page leave the last 3200 for
            // the next page.
            if (charsonpage < PText.Length)
            {
                PText = PText.Substring(charsonpage);
            }
            else
            {
                PText = "";
            }
            e.HasMorePages = (PText.Length > 0);
        }
        #endregion
    }
}
