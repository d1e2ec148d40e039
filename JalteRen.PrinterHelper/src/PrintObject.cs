using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace JalteRen.PrinterHelper
{
	/// <summary>
	/// Base of all print objects: a control that draws itself on screen and, at its Location and
	/// Size, on the printed page, and that saves its settings to a template's XML.
	/// </summary>
	public abstract class PrintObject : Control
	{
		/// <summary>
		/// The document property whose value the object prints instead of its Text.
		/// </summary>
		public string PropertyName { get; set; }
		public BackgroundImageScaleMode BackgroundImageScaleMode { get; set; }

		protected PrintObject()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			BackColor = Color.Transparent;
			PropertyName = "";
		}

		protected abstract void DoPrint(Graphics g, bool printMode = false, PageInfo pi = null);
		protected abstract void SerializeLocalDataToXml(ref XmlDocument xmldoc, ref XmlElement rootElement);
		protected abstract void DeserializeLocalDataFromXml(ref XmlDocument xmldoc, ref XmlElement rootElement);

		public void Print(PrintPageEventArgs e, PageInfo pi)
		{
			DoPrint(e.Graphics, true, pi);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			DoPrint(e.Graphics, false);
		}

		/// <summary>
		/// The object's rectangle on the page when printing, in its own client coordinates on screen.
		/// </summary>
		public Rectangle DisplayRectangleX(bool printMode)
		{
			return printMode ? Bounds : ClientRectangle;
		}

		/// <summary>
		/// Fills BackColor unless it is Transparent and draws BackgroundImage as
		/// BackgroundImageScaleMode says, over area, or over DisplayRectangleX when area is null.
		/// </summary>
		protected void DrawBackground(Graphics g, bool printMode, Rectangle? area)
		{
			Rectangle rec = area ?? DisplayRectangleX(printMode);
			if (BackColor != Color.Transparent)
			{
				using (Brush b = new SolidBrush(BackColor))
				{
					g.FillRectangle(b, rec);
				}
			}
			Image im = BackgroundImage;
			if (im == null)
			{
				return;
			}
			switch (BackgroundImageScaleMode)
			{
				case BackgroundImageScaleMode.Zoom:
					g.DrawImage(im, rec);
					break;
				case BackgroundImageScaleMode.ZoomKeepAspectRatio:
					float scale = Math.Min((float)rec.Width / im.Width, (float)rec.Height / im.Height);
					float w = im.Width * scale, h = im.Height * scale;
					g.DrawImage(im, rec.X + (rec.Width - w) / 2, rec.Y + (rec.Height - h) / 2, w, h);
					break;
				default:
					g.DrawImageUnscaledAndClipped(im, rec);
					break;
			}
		}

		#region xml serialization
		/// <summary>
		/// Appends a PrintObject element with the type and shared properties, in the invariant
		/// culture, and has the subclass write its own data into it.
		/// </summary>
		public void SerializeToXml(ref XmlDocument xmldoc, ref XmlElement rootElement)
		{
			XmlElement el = xmldoc.CreateElement("", "PrintObject", "");
			el.SetAttribute("type", GetType().FullName);
			el.SetAttribute("x", Left.ToString(CultureInfo.InvariantCulture));
			el.SetAttribute("y", Top.ToString(CultureInfo.InvariantCulture));
			el.SetAttribute("width", Width.ToString(CultureInfo.InvariantCulture));
			el.SetAttribute("height", Height.ToString(CultureInfo.InvariantCulture));
			el.SetAttribute("text", Text);
			el.SetAttribute("fontName", Font.Name);
			el.SetAttribute("fontSize", Font.Size.ToString(CultureInfo.InvariantCulture));
			el.SetAttribute("fontStyle", Font.Style.ToString());
			el.SetAttribute("foreColor", ColorTranslator.ToHtml(ForeColor));
			el.SetAttribute("backColor", ColorTranslator.ToHtml(BackColor));
			el.SetAttribute("padding", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", Padding.Left, Padding.Top, Padding.Right, Padding.Bottom));
			el.SetAttribute("propertyName", PropertyName);
			el.SetAttribute("backgroundImageScaleMode", BackgroundImageScaleMode.ToString());
			SerializeLocalDataToXml(ref xmldoc, ref el);
			rootElement.AppendChild(el);
		}

		/// <summary>
		/// Returns null for an element that is not a print object of this library.
		/// </summary>
		public static PrintObject CreateFromXml(XmlDocument xmldoc, XmlElement element)
		{
			if (element.Name != "PrintObject")
			{
				return null;
			}
			Type t = typeof(PrintObject).Assembly.GetType(element.GetAttribute("type"));
			if ((t == null) || t.IsAbstract || !t.IsSubclassOf(typeof(PrintObject)))
			{
				return null;
			}
			PrintObject po = (PrintObject)Activator.CreateInstance(t);
			po.Bounds = new Rectangle(
				Convert.ToInt32(element.GetAttribute("x"), CultureInfo.InvariantCulture),
				Convert.ToInt32(element.GetAttribute("y"), CultureInfo.InvariantCulture),
				Convert.ToInt32(element.GetAttribute("width"), CultureInfo.InvariantCulture),
				Convert.ToInt32(element.GetAttribute("height"), CultureInfo.InvariantCulture));
			po.Text = element.GetAttribute("text");
			po.Font = new Font(element.GetAttribute("fontName"),
				Convert.ToSingle(element.GetAttribute("fontSize"), CultureInfo.InvariantCulture),
				(FontStyle)Enum.Parse(typeof(FontStyle), element.GetAttribute("fontStyle")));
			po.ForeColor = ColorTranslator.FromHtml(element.GetAttribute("foreColor"));
			po.BackColor = ColorTranslator.FromHtml(element.GetAttribute("backColor"));
			string[] pad = element.GetAttribute("padding").Split(',');
			po.Padding = new Padding(
				Convert.ToInt32(pad[0], CultureInfo.InvariantCulture),
				Convert.ToInt32(pad[1], CultureInfo.InvariantCulture),
				Convert.ToInt32(pad[2], CultureInfo.InvariantCulture),
				Convert.ToInt32(pad[3], CultureInfo.InvariantCulture));
			po.PropertyName = element.GetAttribute("propertyName");
			po.BackgroundImageScaleMode = (BackgroundImageScaleMode)Enum.Parse(typeof(BackgroundImageScaleMode), element.GetAttribute("backgroundImageScaleMode"));
			po.DeserializeLocalDataFromXml(ref xmldoc, ref element);
			return po;
		}
		#endregion
	}
}
