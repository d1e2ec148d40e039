/*
 * Names four QR error-correction levels with fixed, non-sequential integer values.
 */
namespace JalteRen.PrinterHelper
{
	public enum QRErrorCorrectionLevel
	{
		L = 1,
		M = 0,
		Q = 3,
		H = 2
	}
}
