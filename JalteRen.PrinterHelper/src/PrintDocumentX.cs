using System.Drawing;
using System.Drawing.Printing;

namespace JalteRen.PrinterHelper
{
	/// <summary>
	/// Print document that counts its pages, prints its template's objects on every page and hands
	/// the body the area left for it.
	/// </summary>
	public abstract class PrintDocumentX : PrintDocument
	{
		/// <summary>
		/// The page being printed, counted from 1.
		/// </summary>
		public int PageNumber { get; private set; }
		public DocumentProperties DocumentProperties { get; set; }
		public DocumentTemplate Template { get; set; }

		protected PrintDocumentX()
		{
			DocumentProperties = new DocumentProperties();
		}

		protected abstract void OnBeginPrintX(PrintXEventArgs e);
		protected abstract void OnPrintPageX(PrintPageXEventArgs e);

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			PageNumber = 0;
			PrintXEventArgs ex = new PrintXEventArgs();
			OnBeginPrintX(ex);
			e.Cancel = e.Cancel || ex.Cancel;
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			PageNumber++;
			Rectangle contentArea = e.MarginBounds;
			if (Template != null)
			{
				Template.Print(e, new PageInfo(PageNumber, DocumentProperties));
				if (Template.ContainsContentArea)
				{
					contentArea = Template.GetContentArea();
				}
			}
			PrintPageXEventArgs ex = new PrintPageXEventArgs(e, contentArea);
			OnPrintPageX(ex);
			e.HasMorePages = ex.HasMorePages;
			e.Cancel = e.Cancel || ex.Cancel;
		}
	}
}
