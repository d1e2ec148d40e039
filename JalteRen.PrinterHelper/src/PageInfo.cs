/*
 * Carries a page number and a set of named document properties, the values PlainPrintDocument
 * hands to each PrintObject's Print call.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalteRen.PrinterHelper
{
    public class PageInfo
    {
        public int PageNumber { get; set; }
        public Dictionary<string, string> DocumentProperties { get; set; }
        public PageInfo()
        {
            PageNumber = 0;
            DocumentProperties = new Dictionary<string, string>();
        }
        public PageInfo(int pageNo):this()
        {
            PageNumber = pageNo;
        }
        /// <summary>
        /// Keeps the given dictionary itself instead of a new one, so later changes to it are seen;
        /// a null argument stays null.
        /// </summary>
        public PageInfo(int pageNo, Dictionary<string, string> props)
        {
            this.PageNumber = pageNo;
            this.DocumentProperties = props;
        }

    }
}
