/*
 * Names five barcode types: EAN13, EAN8, UPCA, ISBN and Code39.
 */
namespace JalteRen.PrinterHelper
{
	public enum BarcodeType
	{
		EAN13,
		EAN8,
		UPCA,
		ISBN,
		Code39,
	}
}
