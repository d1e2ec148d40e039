/*
 * Names the eight QR mask patterns, numbered 0 to 7, for use inside this assembly.
 */
namespace JalteRen.PrinterHelper
{
	enum QRMaskPattern
	{
		PATTERN000 = 0,
		PATTERN001 = 1,
		PATTERN010 = 2,
		PATTERN011 = 3,
		PATTERN100 = 4,
		PATTERN101 = 5,
		PATTERN110 = 6,
		PATTERN111 = 7,
	}
}
