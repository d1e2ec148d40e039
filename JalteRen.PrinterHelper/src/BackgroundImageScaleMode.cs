/*
 * Names three ways to scale a background image: unscaled, zoomed, or zoomed keeping aspect ratio.
 */
namespace JalteRen.PrinterHelper
{
	public enum BackgroundImageScaleMode
	{
		Unscaled,
		Zoom,
		ZoomKeepAspectRatio,
	}
}
