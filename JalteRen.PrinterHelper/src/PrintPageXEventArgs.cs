using System.Drawing;
using System.Drawing.Printing;

namespace JalteRen.PrinterHelper
{
	/// <summary>
	/// Page arguments with the area the document body fills: the template's content area, or the
	/// margin bounds.
	/// </summary>
	public class PrintPageXEventArgs : PrintPageEventArgs
	{
		public Rectangle ContentArea { get; private set; }

		public PrintPageXEventArgs(PrintPageEventArgs e, Rectangle contentArea)
			: base(e.Graphics, e.MarginBounds, e.PageBounds, e.PageSettings)
		{
			ContentArea = contentArea;
		}
	}
}
