/*
 * Marks a rectangular content area on a template. On screen it draws a dashed outline in the fore
 * color. When printing it draws nothing. It adds no XML data of its own.
 */
using System.Drawing;
using System.Xml;
using System.Windows.Forms;

namespace JalteRen.PrinterHelper
{
	public class ContentAreaPrintObject : PrintObject
	{
		public ContentAreaPrintObject() : base()
		{
		}

		protected override void DoPrint(System.Drawing.Graphics g, bool printMode = false, PageInfo pi = null)
		{
			if (!printMode)
			{
				Rectangle rec = DisplayRectangleX(printMode);
				using (Pen boundsPen = new Pen(ForeColor))
				{
					boundsPen.Width = 2;
					boundsPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					// Width and height shrink by one so the outline's right and bottom edges stay
					// inside the rectangle.
					g.DrawRectangle(boundsPen, rec.X, rec.Y, rec.Width - 1, rec.Height - 1);
				}
			}
		}

		protected override void SerializeLocalDataToXml(ref XmlDocument xmldoc, ref System.Xml.XmlElement rootElement)
		{
		}

		protected override void DeserializeLocalDataFromXml(ref XmlDocument xmldoc, ref System.Xml.XmlElement rootElement)
		{
		}
	}
}
