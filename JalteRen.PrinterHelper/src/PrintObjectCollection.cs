using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace JalteRen.PrinterHelper
{
    /// <summary>
    /// List of print objects that can also set a position while adding.
    /// </summary>
    public class PrintObjectCollection : List<PrintObject>
    {
        public void Add(PrintObject po, int x, int y)
        {
            po.Location = new Point(x, y);
            this.Add(po);
        }
        public void AddAtMillimeter(PrintObject po, int xmm, int ymm)
        {
            // Millimetres times 100 over 25.4 give hundredths of an inch; the result is truncated to
            // whole units before Add.
            float xHundredths = xmm * 100F / 25.4F;
            float yHundredths = ymm * 100F / 25.4F;
            Add(po, (int)xHundredths, (int)yHundredths);
        }
    }
}
