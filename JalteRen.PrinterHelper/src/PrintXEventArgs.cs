using System.Drawing.Printing;

namespace JalteRen.PrinterHelper
{
	/// <summary>
	/// Arguments of PrintDocumentX.OnBeginPrintX; Cancel is handed back to the print job.
	/// </summary>
	public class PrintXEventArgs : PrintEventArgs
	{
	}
}
