/*
 * Prints a collection of PrintObjects on a page by calling Print on each one in list order. Each
 * call gets a new PageInfo holding the current page number and document properties. The page
 * handler never sets HasMorePages, and there is no state to reset when a job begins.
 */
using System.Windows.Forms;

namespace JalteRen.PrinterHelper
{
    class PlainPrintDocument : PrintDocumentX
    {
        #region public properties
        public PrintObjectCollection PrintObjects { get; set; }
        #endregion

        #region constructor
        public PlainPrintDocument()
        {
            PrintObjects = new PrintObjectCollection() ;
        }
        #endregion

        #region overrides
        protected override void OnBeginPrintX(PrintXEventArgs e)
        {
        }

        protected override void OnPrintPageX(PrintPageXEventArgs e)
        {
            if (PrintObjects != null)
            {
                foreach (PrintObject po in PrintObjects)
                {
                    po.Print(e,new PageInfo(this.PageNumber,this.DocumentProperties));
                }
            }
        }
        #endregion
    }
}
